/*
 * Starts the WPF desktop UI as a single instance and refuses to run while the background bridge
 * service is running. It then configures and builds the shared host, registers windows and view
 * models, and shows either a logging window loaded from a JSON file or the main window. The static
 * constructor runs the instance check before any startup handler. A second launch signals a named
 * event so the first instance restores its main window, then exits. Command-line flags are read
 * before the logging filter can consult them, and the main window is resolved only after the host
 * has started.
 */
using Application.TORRALIX.Bridge.Common.Logging;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.UI.Views;
using Application.TORRALIX.Common;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
namespace Application.TORRALIX.Bridge.UI;

public partial class App : System.Windows.Application
{
    // Single Instance mutex
    private static Mutex _instanceMutex = null!;

    /// <summary>
    /// Stays null until normal startup finishes, and stays null for the whole run on the JSON
    /// import path.
    /// </summary>
    public static MainWindow? _MainWindow { get; private set; }

    public static LoggingWindow? _LoggingWindowWindow { get; private set; }

    /// <summary>
    /// Set when any argument, lowercased, contains ".json"; for example "C:\Data\Run.JSON" matches.
    /// </summary>
    private bool m_importJson = false;

    private bool m_useVerboseLog = false;

    private bool m_showLoggingWindow = false;

    static App()
    {
        // ProcessCheck runs synchronously up to its first await, so the mutex check and any exit
        // happen inside this constructor, while the wait loop continues on a pool thread.
        ProcessCheck();
        // Force it to run mode
        Splat.ModeDetector.OverrideModeDetector(Splat.ModeDetection.Mode.Run);
    }

    private static async void ProcessCheck()
    {
        const string uniqueEventName = "ApplicationNDIBridgeUI";

        var eventWaitHandle = new EventWaitHandle(
            false,
            EventResetMode.AutoReset,
            uniqueEventName);

        bool createdNew;
        // The Global\\ prefix puts the name in the machine-wide namespace, so a launch in another
        // session also finds the existing mutex.
        _instanceMutex = new Mutex(true, "Global\\NDIBridge", out createdNew);
        if (!createdNew)
        {
            // Wakes the first instance's wait loop before this process ends.
            eventWaitHandle.Set();
            Environment.Exit(0);
        }

        // The loop has no exit condition; with AutoReset, each Set releases one WaitOne, so every
        // later launch produces exactly one activation.
        await Task.Run(() =>
        {
            // Wait for the event signal
            while (eventWaitHandle.WaitOne())
            {
                // When we get the signal, activate the main window on the UI thread
                Current.Dispatcher.BeginInvoke(() =>
                {
                    // A signal can arrive before the main window exists or when only the logging
                    // window was opened.
                    if (_MainWindow == null)
                    {
                        return;
                    }
                    // Restores a minimized window before Show and Activate so that it actually
                    // surfaces.
                    _MainWindow!.WindowState = WindowState.Normal;
                    _MainWindow.Show();
                    _MainWindow.Activate();
                    _MainWindow.Focus();
                });
            }
        });
    }

    private static bool CheckIsServiceRunning()
    {
        try
        {
            // Get reference of the SCM
            var sc = new ServiceController("NDI Bridge Service");
            // Any status other than Stopped, including StartPending or StopPending, counts as
            // running.
            return sc.Status != ServiceControllerStatus.Stopped;
        }
        catch
        {
            // A missing service or an access failure is treated as not running.
            return false;

        }
    }

    protected async void Application_Startup(object sender, StartupEventArgs e)
    {
        // ReactiveUI.WPF is not served: its main-thread scheduler is set to this dispatcher here,
        // before any window's view model runs.
        RxApp.MainThreadScheduler = new System.Reactive.Concurrency.SynchronizationContextScheduler(SynchronizationContext.Current!);

        // Runs before any host configuration, so the process exits here without building anything.
        if (CheckIsServiceRunning())
        {
            var warningWindow = new ServiceWarningWindow();
            warningWindow.ShowDialog();
            Environment.Exit(0);
        }

        // A lazy query, re-enumerated by each Any call below; Contains matching means "/logfile"
        // also sets the log flag.
        var strippedArgs = e.Args.Select(x => x.ToLowerInvariant());

        m_useVerboseLog = strippedArgs.Any(x => x.Contains("/verbose"));

        m_showLoggingWindow = strippedArgs.Any(x => x.Contains("/log"));

        m_importJson = strippedArgs.Any(x => x.Contains(".json"));

        // Logging and help-launcher setup must be added to the builder before Build runs.
        PreFlight();

        NDIApplication._HostBuilder!.ConfigureServices((context, services) =>
        {
            services.AddSingleton(LogSink._Instance);
            services.AddSingleton(new LaunchArgumentsService(e.Args));
            // The windows and view models the program fetches from the host.
            services.AddSingleton<MainWindow>();
            services.AddSingleton<ViewModels.MainWindowViewModel>();
            services.AddSingleton<Common.ViewModels.HostViewModel>();
            services.AddSingleton<Common.ViewModels.ConnectionViewModel>();
            services.AddSingleton<Common.ViewModels.LocalViewModel>();
            // Transient registrations give a new instance on every resolve, so these windows and
            // dialogs can be opened again after they close.
            services.AddTransient<LoggingWindow>();
            services.AddTransient<ViewModels.LoggingWindowViewModel>();
            services.AddTransient<SystemStatsWindow>();
            services.AddTransient<ViewModels.SystemStatsViewModel>();
            services.AddTransient<ConfirmationDialog>();
            services.AddTransient<ViewModels.ConfirmationDialogViewModel>();
            services.AddTransient<HXEncoderSettingsDialog>();
            services.AddTransient<Common.ViewModels.HXEncoderSettingsViewModel>();
            services.AddTransient<CompatibilityCheckDialog>();
            services.AddTransient<Common.ViewModels.CompatibilityCheckViewModel>();
            services.AddTransient<Common.ViewModels.ConnectionTestViewModel>();

        });

        NDIApplication.AppOid = OpenTelemetryAppOid.BridgeDesktop;

        // Build 
        NDIApplication.Build();

        // Catch Unhandle Exceptions
        Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;

        if (m_importJson)
        {
            // The path is the first argument in lowercased form; if no file exists there, startup
            // falls through to the main-window path.
            string arg_pathToJson = strippedArgs.FirstOrDefault()!;
            if (File.Exists(arg_pathToJson))
            {
                await NDIApplication._Host!.StartAsync();
                var fileStream = File.OpenRead(arg_pathToJson);

                _LoggingWindowWindow = NDIApplication._Host!.Services.GetService<LoggingWindow>()!;
                _LoggingWindowWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                _LoggingWindowWindow.Show();

                bool init = await _LoggingWindowWindow.TryLoadJsonAsync(fileStream);
                
                // On failure the host is stopped and the process ends; on success the method
                // returns, leaving the logging window as the only UI.
                if (init == false)
                {
                    await NDIApplication._Host!.StopAsync();
                    Environment.Exit(0);
                }
                return;          
            }

        }

        if (m_showLoggingWindow)
        {
            // On this path the window is resolved before the host starts.
            _LoggingWindowWindow = NDIApplication._Host!.Services.GetService<LoggingWindow>()!;
            _LoggingWindowWindow.Show();
        }

        // Start the host
        await NDIApplication._Host!.StartAsync();

        _MainWindow = NDIApplication._Host!.Services.GetService<MainWindow>()!;
        // Places the mutex in the main window's Disposables, tying its release to whatever
        // disposes that collection.
        _MainWindow.Disposables.Add(_instanceMutex);
        _MainWindow.Show();

    }

    private void PreFlight()
    {
        // Configure services for app
        NDIApplication._HostBuilder!.ConfigureServices((context, services) =>
        {

        });

        // Configure logging
        NDIApplication._HostBuilder!.ConfigureLogging(context =>
        {
            // Configure logging
            context.AddEventLog(config =>
            {
                config.SourceName = "NDI Bridge";
                config.Filter = (key, level) =>
                {

                    // The closure reads the field each time an entry is logged; with verbose every
                    // level passes, otherwise only Warning, Error and Critical.
                    return m_useVerboseLog
                    ? true
                    : level == LogLevel.Error
                    || level == LogLevel.Critical
                    || level == LogLevel.Warning;

                };

            });
            // Also routes entries to the in-process log sink, which this event-log filter does not
            // restrict.
            context.AddProvider(new LogSinkProvider());
            context.Configure(config => { });

        });

        NDIApplication.AddHelpLauncherService("/NDIBridgeLearnButton");
    }

    /// <summary>
    /// Leaves e.Handled unchanged, so WPF's default handling still follows the log entry.
    /// </summary>
    private static void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
    {
        // Log it
        NDIApplication._Host!.Services.GetRequiredService<ILogger<App>>()!.LogCritical(
            e.Exception,
            $"An unhandled exception occurred: {e.Exception.Message}");
    }

    /// <summary>
    /// StopAsync runs through Task.Run so the blocking wait does not capture the UI synchronization
    /// context; the using block then disposes the host.
    /// </summary>
    private void Application_Exit(object sender, ExitEventArgs e)
    {
        // On exit kill host
        using (NDIApplication._Host)
        {
            // Stop the host
            Task.Run(() => NDIApplication._Host!.StopAsync()).GetAwaiter().GetResult();
        }


    }





}
