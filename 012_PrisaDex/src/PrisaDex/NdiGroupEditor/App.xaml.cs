using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Framework.UI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Application.TORRALIX.Common;

namespace PrisaDex.NdiGroupEditor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Name of the product as given on the command line with '-product theProduct'
        /// </summary>
        private static string m_ProductName = "";

        public string ProductName => m_ProductName;

        /// <summary>
        /// The comparison ignores case. Only these five names load the NEO brushes in OnStartup.
        /// </summary>
        public bool isVizProduct()
        {
            return
                String.Equals(ProductName, "Vectar", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ProductName, "Verdi", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ProductName, "vPCR_SW", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ProductName, "SELROTO_SDI_IO", StringComparison.OrdinalIgnoreCase) ||
                String.Equals(ProductName, "SELROTO_2110_IO", StringComparison.OrdinalIgnoreCase);
        }



        /// <summary>
        /// Event object used to ensure only a single instance of the app will run
        /// </summary>
        static EventWaitHandle m_runOnceEventHandle;

        /// <summary>
        /// used in constructor to shutdown or not if another instance is found
        /// </summary>
        static bool m_hasToShutdown = false;

        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Runs before any App instance is built, so m_hasToShutdown is already set when the
        /// constructor reads it. If this fails, the flag stays false and this instance starts.
        /// </summary>
        static App()
        {
            try
            {
                // create an event object
                bool createdNew;
                // Every process using this name shares one event, so only the first instance gets
                // createdNew true. The static field keeps the handle open for the life of the
                // process.
                m_runOnceEventHandle = new EventWaitHandle(true, EventResetMode.AutoReset,
                    $"WELLEDEX.Application.Network.NdiGroupEditor", out createdNew);

                //if an event handle already existed we know another instance of this
                //app is running, so we give the handle to the other application
                //so it becomes the foreground app and signals the system that curious users
                //are pressing multiple time on an app icon take the focus to the running app
                if (!createdNew)
                {
                    m_hasToShutdown = true;

                    var exePath = System.Reflection.Assembly.GetEntryAssembly()?.Location;

                    if (exePath != null)
                    {
                        // The current process has the same executable name, so it is left out by
                        // Id. If no other process remains, nothing is brought to the front.
                        var processes =
                            Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exePath))
                                .Where(x => x.Id != Process.GetCurrentProcess().Id);

                        if (processes.Any())
                        {
                            // MainWindowHandle is zero if the other instance has no main window
                            // yet.
                            SetForegroundWindow(processes.First().MainWindowHandle);
                        }
                    }
                }
            }
            catch
            {
                // something went wrong
            }
        }

        public App()
        {
            // Add unhandled exception handler to catch critical failures
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // Check if app is enabled
            var isEnabled =
                Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\NDI\Permissions", "app.accessmanager", 1) as int? ?? 1;

            // A missing value, or one that is not an int, counts as enabled. Only an int other
            // than 1 disables the app.
            if (isEnabled != 1)
            {
                MessageBox.Show("This application is disabled.\n\nPlease contact your administrator.");
                Shutdown();

                return;
            }

            // This is checked after the disabled check, so a disabled app shows its message even
            // when another instance is running.
            if (m_hasToShutdown)
            {
                System.Windows.Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// The network dialog's named elements hand themselves to the model as they load.
        /// </summary>
        private void NetworkModelElement_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is FrameworkElement element && element.DataContext is Network.NetworkModel model)
            {
                model.LoadedCommand.Execute(element);
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Shown for any exception that reaches the AppDomain, including exceptions from non-UI
            // threads.
            MessageBox.Show(e.ExceptionObject.ToString(), "Fatal Exception", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        protected override void OnStartup(StartupEventArgs args)
        {
            base.OnStartup(args);

            Framework.UI.UnifiedDisplayManager.LaunchConfig.DisableUdm = true;    // ironic way to turn on dark theme!

            // Parse command line
            var mode = "unknown";    // assume NDI
            var index = -1;

            // If -product appears more than once, the last one wins. A trailing -product leaves
            // index past the end, and mode stays "unknown".
            for (int i = 0; i < args.Args.Count(); i++)
            {
                if (String.Equals(args.Args[i], "-product", StringComparison.OrdinalIgnoreCase))
                {
                    index = i+1;
                }
            }

            if ((index > 0) && (index < args.Args.Count()))
            {
                mode = args.Args[index];
            }

            // Set the product name so that it can be displayed in the UI and logged
            m_ProductName = mode;

            // Any other name, including "unknown", gets the NDI brushes.
            if (isVizProduct())
            {
                System.Windows.Application.Current.Resources.MergedDictionaries.Add(LoadComponent(new Uri("/Components.UI.Styles;Component/NEO/Brushes-Shared.xaml" , UriKind.Relative)) as ResourceDictionary);
            }
            else
            {
                System.Windows.Application.Current.Resources.MergedDictionaries.Add(LoadComponent(new Uri("/Components.UI.Styles;Component/NDI/Brushes-Shared.xaml" , UriKind.Relative)) as ResourceDictionary);
            }

            // Constructing NDIApplication intializes the static _Host used by LauchWindow below
            if (m_ProductName.Equals("unknown", StringComparison.InvariantCultureIgnoreCase))
            {
                // we need this for ndi but not selroto
                base.Exit += Application_Exit;
                // The host is built, and the exit and dispatcher handlers attached, only when no
                // product was given or it is literally "unknown".
                NDIApplication.AppOid = OpenTelemetryAppOid.AccessManager;
                NDIApplication.Build();
                Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;    // only for NDI products...ignore exceptions for selroto errors
            }
        }

        /// <summary>
        /// Attached only after NDIApplication.Build(), so _Host exists here. e.Handled is left
        /// unset, so the exception still follows WPF's default handling.
        /// </summary>
        private void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Log unhandled exceptions
            NDIApplication._Host.Services.GetRequiredService<ILogger<App>>()
                .LogCritical(e.Exception, $"An unhandled exception occurred: {e.Exception.Message}");
        }

        /// <summary>
        /// The using disposes _Host once StopAsync has completed.
        /// </summary>
        private void Application_Exit(object? sender, ExitEventArgs e)
        {
            using (NDIApplication._Host)
            {
                // Wait for the host to stop before exiting the application
                Task.Run(() => NDIApplication._Host.StopAsync()).GetAwaiter().GetResult();
            }
        }
    }
}
