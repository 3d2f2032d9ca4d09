/*
 * Adds an attached bool property, Attach, to a ContextMenu. Any change to the property opens the
 * menu hidden so that its visual tree exists, climbs to the topmost visual, and turns off
 * AllowsTransparency on the Popup that hosts it. The menu is then closed and made visible again.
 */
using Framework.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Application.TORRALIX.Router
{
    public static class ContextMenuHelper
    {
        /// <summary>
        /// The callback runs on every change of value, including true to false, and never reads the
        /// new value.
        /// </summary>
        public static readonly DependencyProperty AttachProperty =
                DependencyProperty.RegisterAttached("Attach",
                        typeof(bool),
                        typeof(ContextMenuHelper),
                        new UIPropertyMetadata(false, OnAttachChanged));

        public static bool GetAttach(DependencyObject obj)
        {
            return (bool)obj.GetValue(AttachProperty);
        }

        public static void SetAttach(DependencyObject obj, bool value)
        {
            obj.SetValue(AttachProperty, value);
        }

        public static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // If d is not a ContextMenu, menu is null and the call does nothing.
            RemoveAllowsTransparencyFromContextMenu(d as ContextMenu);
        }

        public static void RemoveAllowsTransparencyFromContextMenu(ContextMenu menu)
        {
            if(menu != null)
            {
                // The menu is opened while hidden so that its popup and visual parents get built
                // without flashing on screen.
                menu.Visibility = Visibility.Hidden;
                menu.IsOpen = true;
            }

            Visual visual = menu;
            FrameworkElement rootElement = null;

            // After the loop, rootElement holds the topmost visual cast to FrameworkElement, or
            // null if that top visual is not one.
            while (visual != null)
            {
                rootElement = visual as FrameworkElement;
                visual = VisualTreeHelper.GetParent(visual) as Visual;
            }

            System.Windows.Controls.Primitives.Popup parentPopup = null;
            if (rootElement != null) parentPopup = rootElement.Parent as System.Windows.Controls.Primitives.Popup;
            // Only the Popup that is the root element's logical parent is changed, and only if it
            // has transparency on.
            if (parentPopup != null && parentPopup.AllowsTransparency) parentPopup.AllowsTransparency = false;

            if(menu != null) 
            {
                // The menu is closed again and visibility restored so it shows normally the next
                // time it opens.
                menu.IsOpen = false;
                NetUtilities.InvokeIfNecessary(()=> { menu.Visibility = Visibility.Visible; });
            }
        }
    }
}
