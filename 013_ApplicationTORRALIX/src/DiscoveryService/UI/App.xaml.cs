/*
 * Starts the discovery UI as a single instance and hosts its window, view models and logging in
 * the shared NDIApplication host. The static constructor runs the named-event check first, which
 * either ends a second launch or starts a background wait that brings the window forward whenever
 * another launch signals. Startup registers services and Event Log logging on the host builder
 * before it builds and starts the host, then resolves and shows the main window. Exit stops and
 * disposes that host.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using ReactiveUI;
using Application.TORRALIX.Common;

namespace Application.TORRALIX.DiscoveryService.UI;

public partial class App : System.Windows.Application
{
   private readonly bool m_useVerboseLog;

   public static MainWindow AppMainWindow { get; private set; }

   /// <summary>
   /// Runs from the static constructor, so a named event is waited on before any window exists; a
   /// later launch signals the same name, which brings this window back to the front, and exits.
   /// </summary>
   private static async void ProcessCheck()
   {
      string eventName = "ApplicationNDIDiscovery";
      
      // AutoReset means each Set releases one WaitOne and then the event clears, so one later
      // launch gives one restore. createdNew is false when another process already owns the name.
      var eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, eventName, out bool createdNew);
      if (!createdNew)
      {
         eventWaitHandle.Set();
         Environment.Exit(0);
      }

      // ProcessCheck is async void, so the constructor only runs on to here; the duplicate check
      // and exit finish before the constructor returns.
      await Task.Run(() =>
      {
         // Loops on a thread-pool thread for the life of the process.
         while (eventWaitHandle.WaitOne())
         {
            // The window belongs to the UI thread, so the restore is queued on its dispatcher.
            Current.Dispatcher.BeginInvoke(() =>
            {
               // A signal can arrive before Application_Startup has set the window.
               if (AppMainWindow == null)
               {
                  return;
               }
               AppMainWindow.WindowState = WindowState.Normal;
               AppMainWindow.Show();
               AppMainWindow.Activate();
               AppMainWindow.Focus();
            });
         }
      });
   }

   static App()
   {
      ProcessCheck();

      // Sets Splat's detected mode to Run instead of leaving it to Splat's own detection.
      Splat.ModeDetector.OverrideModeDetector(Splat.ModeDetection.Mode.Run);
   }

   protected async void Application_Startup(object sender, StartupEventArgs e)
   {
      // Must run before Build, because it adds services and logging to HostBuilder.
      PreFlight();

      // ReactiveUI.WPF is not served: its main-thread scheduler is set to this dispatcher here.
      RxApp.MainThreadScheduler = new System.Reactive.Concurrency.SynchronizationContextScheduler(SynchronizationContext.Current!);
      NDIApplication.AppOid = OpenTelemetryAppOid.DiscoveryServer;
      NDIApplication.Build();

      // Added after Build because the handler takes its logger from the host's services.
      Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;

      await NDIApplication.Host.StartAsync();

      // GetService gives null if MainWindow is not registered, so Show is skipped then.
      AppMainWindow = NDIApplication.Host.Services.GetService<MainWindow>();
      AppMainWindow?.Show();
   }

   private void PreFlight()
   {
      NDIApplication.HostBuilder.ConfigureServices((context, services) =>
      {
         services.AddSingleton<MainWindow>();
         services.AddSingleton<ViewModels.MainWindowViewModel>();
         services.AddSingleton<ViewModels.DiscoverySettingsViewModel>();
      });

      NDIApplication.HostBuilder.ConfigureLogging(context =>
      {
         context.AddEventLog(config =>
         {
            config.SourceName = "NDI Discovery";
            // Verbose passes every level; otherwise only Warning, Error and Critical pass, so
            // Information is dropped.
            config.Filter = (_, level) =>
            {
               if(m_useVerboseLog)
                  return true;

               switch (level)
               {
                  case LogLevel.Warning:
                  case LogLevel.Error:
                  case LogLevel.Critical:
                     return true;
               }

               return false;
            };
         });
      });

      NDIApplication.AddHelpLauncherService("/NDIDiscoveryLearnButton");
   }

   private static void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
   {
      // Handled is not set, so WPF keeps its default handling after this is logged.
      NDIApplication.Host.Services.GetRequiredService<ILogger<App>>().LogCritical(e.Exception, "An unhandled exception occurred: {ExceptionMessage}", e.Exception.Message);
   }

   private void Application_Exit(object sender, ExitEventArgs e)
   {
      using var host = NDIApplication.Host;
      // Task.Run keeps StopAsync's continuations off the UI context while this thread blocks on
      // the result. The host is disposed once the method ends.
      Task.Run(() => NDIApplication.Host.StopAsync()).GetAwaiter().GetResult();
   }
}
