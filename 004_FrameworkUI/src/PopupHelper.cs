using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Framework.UI
{
    /// <summary>
    /// Callbacks, keyed by their owner, kept for when a popup opens or closes.
    /// </summary>
    public static class PopupHelper
    {
        public static readonly Dictionary<int, Action<Popup>> ListOfActions2PerformWhenIsOpened = new();

        public static readonly Dictionary<int, Action<Popup, bool>> ListOfActions2PerformWhenIsClosed = new();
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
