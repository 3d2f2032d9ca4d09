using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Framework.UI.Graphics
{

    /// <summary>
    /// OpenFileDialog lives on the active display instead of on the Primary Display in multiview mode.
    /// This class corrects the issue by creating a Window (a host for the dialog) that renders off of
    /// the primary display, yet the dialog is rendered on top using the same .ShowDialog call.
    /// </summary>
    public static class DialogManager
    {
        /// <summary>
        /// Extension to Microsoft.Win32.FileDialog that corrects the issue of the dialog rendering on the
        /// foreground instead of displayed above wherever the program's UI appears.
        /// </summary>
        public static bool? ShowDialogEx<T>(this T FileDialog, Uri iconUri = null) where T : Microsoft.Win32.FileDialog
        {
            // Fixed size of the host window, used to centre it on the primary display.
            float DialogHeight = 720f;
            float DialogWidth  = 1280f;

            // Starts far off screen and hidden so it does not flash at a default spot before
            // Loaded moves it.
            Window DialogHost = new System.Windows.Window
            {
                MaxHeight = DialogHeight,
                MaxWidth = DialogWidth,
                WindowStartupLocation = WindowStartupLocation.Manual,
                WindowStyle = WindowStyle.None,
                ResizeMode = ResizeMode.NoResize,
                Visibility = Visibility.Hidden,
                ShowInTaskbar = false,
                Left = -15000d,
                Owner = Application.Current.MainWindow
            };

            // Setup the icon if provided
            if (iconUri != null)
            {
                var icon = new BitmapImage(iconUri);
                DialogHost.Icon = icon;
            }

            DialogHost.Loaded += (obj, sender) =>
            {
                if (DisplayManager.PrimaryDisplay != null)
                {
                    DisplayMode disp = DisplayManager.PrimaryDisplay.CurrentDisplayMode;

                    if (disp != null)
                    {
                        // PrimaryDpi is a percentage; dividing converts device pixels into WPF
                        // units.
                        var dpi = Display.PrimaryDpi / 100.0f;

                        // Center the dialog manually
                        float left = disp.Left / dpi;
                        float top = disp.Top / dpi;
                        float width = disp.Width / dpi;
                        float height = disp.Height / dpi;
                        
                        DialogHost.Left = left + (width / 2f) - (DialogWidth/2f);
                        DialogHost.Top = top + (height / 2f) - (DialogHeight / 2f);
                    }
                }
            };

            DialogHost.Show();
            try
            {
                // The host is the dialog owner, so the dialog opens on the host's display.
                return FileDialog.ShowDialog(DialogHost);
            }
            finally
            {
                DialogHost.Close();
            }
        }
    }
}
