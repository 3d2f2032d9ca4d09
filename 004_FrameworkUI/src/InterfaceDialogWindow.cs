/*
 * Base window that takes its parent as owner and, once loaded, centers itself on the primary
 * display through DisplayManager.
 */
using System.Windows;
using Framework.UI.UnifiedDisplayManager;

namespace Framework.UI
{
    public abstract class InterfaceDialogWindow : Window
    {
        public InterfaceDialogWindow(Window parent)
        {
            Owner = parent;
            Loaded += InterfaceWindow_Loaded;

        }

        void InterfaceWindow_Loaded(object sender, RoutedEventArgs e)
        {
            DisplayManager.CenterWindowOnPrimaryDisplay(this);
        }
    }
}
