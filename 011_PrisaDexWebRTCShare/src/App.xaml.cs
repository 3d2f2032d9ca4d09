using System;
using System.Windows;

namespace PrisaDex.WebRTCShare
{
    public partial class App : Application
    {
        /// <summary>
        /// The window of the program that asked for this one (the /parent argument); zero when none.
        /// </summary>
        public static IntPtr PARENT_HWND = IntPtr.Zero;

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            var arguments = StartArguments.Parse(e.Args);
            PARENT_HWND = arguments.ParentWindow;
            new MainWindow(arguments.Url, arguments.ChannelName, arguments.IsIncoming, arguments.Time, arguments.Notification).Show();
        }
    }
}
