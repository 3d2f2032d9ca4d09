/*
 * Runs the WPF application lifetime. Startup sets the app id, builds the shared NDIApplication
 * host, hooks a logger for unhandled dispatcher exceptions and shows a main window given the
 * command-line arguments. Exit disposes that window, then stops and disposes the host. Dispose,
 * whether called directly or from the finalizer, only disposes the main window if one exists.
 */
using System.Linq;
using System.Windows;
using Application.TORRALIX.Common;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ReactiveUI;

namespace Application.TORRALIX.Router;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : System.Windows.Application, IDisposable
{
	private MainWindow? _mainWindow;

	~App()
	{
		Dispose(false);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing)
	{
		_mainWindow?.Dispose();
	}

	private void Application_Startup(object sender, StartupEventArgs e)
	{
		NDIApplication.AppOid = OpenTelemetryAppOid.Router;
		NDIApplication.Build();

		Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;

		_mainWindow = new MainWindow(e.Args.ToList<string>());
		try
		{
			_mainWindow.Show();
		}
		catch (InvalidOperationException)
		{
			// Clearing the field stops a later Dispose from disposing a window that failed to
			// show.
			_mainWindow = null;
			Shutdown();
		}
	}

	private void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
	{
		NDIApplication._Host.Services
			.GetRequiredService<ILogger<App>>()
			.LogCritical(e.Exception, $"An unhandled exception occurred: {e.Exception.Message}");
	}

	private void Application_Exit(object sender, ExitEventArgs e)
	{
		// Releases the destinations' routings.
		Dispose();

		using (NDIApplication._Host)
		{
			// StopAsync runs on a pool thread while this thread blocks until it finishes. The
			// using block then disposes the host.
			Task.Run(() => NDIApplication._Host.StopAsync()).GetAwaiter().GetResult();
		}
	}
}
