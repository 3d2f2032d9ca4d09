using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Framework.UI
{
    /// <summary>
    /// Callbacks, keyed by their owner, that run when a popup opens or closes.
    /// </summary>
    public static class PopupHelper
    {
        public static readonly Dictionary<int, Action<Popup>> ListOfActions2PerformWhenIsOpened = new();

        public static readonly Dictionary<int, Action<Popup, bool>> ListOfActions2PerformWhenIsClosed = new();

        /// <summary>
        /// Makes the popup report its opening and closing to the registered callbacks.
        /// </summary>
        public static void Track(Popup popup)
        {
            popup.Opened += (sender, args) => { foreach (var action in ListOfActions2PerformWhenIsOpened.Values) action(popup); };
            popup.Closed += (sender, args) => { foreach (var action in ListOfActions2PerformWhenIsClosed.Values) action(popup, popup.IsMouseOver); };
        }
    }

    /// <summary>
    /// A transparent title-bar strip that moves the popup holding it when dragged.
    /// </summary>
    public class PopupDragger : Thumb
    {
        public PopupDragger()
        {
            Opacity = 0;
            DragDelta += (sender, args) =>
            {
                DependencyObject element = this;
                while (element != null && element is not Popup)
                {
                    element = LogicalTreeHelper.GetParent(element) ?? System.Windows.Media.VisualTreeHelper.GetParent(element);
                }

                if (element is Popup popup)
                {
                    popup.HorizontalOffset += args.HorizontalChange;
                    popup.VerticalOffset += args.VerticalChange;
                }
            };
        }
    }
}
