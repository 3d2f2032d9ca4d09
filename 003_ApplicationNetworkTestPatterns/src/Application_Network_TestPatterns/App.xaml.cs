/*
 * Builds the shared application host at startup, logs unhandled UI-thread exceptions through it,
 * and stops and disposes it on exit.
 */
using System.Windows;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Application.TORRALIX.Common;

namespace Application_Network_TestPatterns
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        public App() { }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            NDIApplication.AppOid = OpenTelemetryAppOid.TestPatterns;
            // The app oid is set first so that it is in place when Build runs.
            NDIApplication.Build();

            // Subscribed after Build, so the handler can resolve its logger from the host.
            Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
        }

        private void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Only logs; e.Handled is left unchanged, so WPF's default handling of the exception
            // still runs.
            NDIApplication._Host.Services.GetRequiredService<ILogger<App>>().LogCritical(e.Exception, $"An unhandled exception occurred: {e.Exception.Message}");
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            using (NDIApplication._Host)
            {
                // Task.Run keeps StopAsync off the UI synchronization context, so blocking here
                // cannot deadlock, and disposal follows once stopping completes.
                Task.Run(() => NDIApplication._Host.StopAsync()).GetAwaiter().GetResult();
            }
        }
    }
}
