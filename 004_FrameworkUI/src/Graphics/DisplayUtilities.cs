/*
 * Shows a window so that it opens centred on the primary display when its owner overlaps that
 * display, and centred on the owner otherwise. The owner's position is scaled by
 * Display.PrimaryDpi / 100 to compare it with the primary mode's pixel bounds.
 */
using System.Windows;
using System.Windows.Interop;
using SWF = System.Windows.Forms;

namespace Framework.UI.Graphics
{
    public class DisplayUtilities
    {
        public static void OpenWindowOnPrimaryMonitor(Window windowToOpen, Window owner)
        {
            bool ownerChecked = false;
            windowToOpen.Owner = owner;
            DisplayMode primaryDisplayMode = null;

            if (DisplayManager.PrimaryDisplay != null)
            {
                primaryDisplayMode = DisplayManager.PrimaryDisplay.CurrentDisplayMode;
            }
            if ((primaryDisplayMode != null) && (owner != null))
            {
                // Check the location of the owner
                var dpi = Display.PrimaryDpi / 100.0;
                // The owner's window units are multiplied by the DPI factor to get pixels. With
                // PrimaryDpi 150, an owner at Left 100 becomes 150 pixels.
                var rect = new System.Drawing.Rectangle((int)(owner.Left * dpi), (int)(owner.Top * dpi), (int)(owner.ActualWidth * dpi), (int)(owner.ActualHeight * dpi));

                // Any overlap with the primary bounds counts, so an owner only partly on the
                // primary display still gets the primary-centred placement.
                if (primaryDisplayMode.Bounds.IntersectsWith(rect))
                {
                    ownerChecked = true;
                }
                else
                {
                    windowToOpen.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
            }
            else
            {
                windowToOpen.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            if (ownerChecked)
            {
                // The position is set in Loaded because ActualWidth and ActualHeight are known
                // only once the window has been laid out after Show.
                windowToOpen.Loaded += delegate (object s, RoutedEventArgs e)
                {
                    windowToOpen.Activate();
                    windowToOpen.Focus();
                    windowToOpen.WindowStartupLocation = WindowStartupLocation.Manual;

                    var dpi = Display.PrimaryDpi / 100.0;
                    // The pixel bounds are divided by the factor to get back to window units
                    // before centring.
                    var left = primaryDisplayMode.Left / dpi;
                    var top = primaryDisplayMode.Top / dpi;
                    var width = primaryDisplayMode.Width / dpi;
                    var height = primaryDisplayMode.Height / dpi;
                    var windowWidth = windowToOpen.ActualWidth;
                    var windowHeight = windowToOpen.ActualHeight;

                    windowToOpen.Left = (left + (width / 2)) - (windowWidth / 2);
                    windowToOpen.Top = (top + (height / 2)) - (windowHeight / 2);
                }; 
            }
            windowToOpen.Show();
        }
    }
}
