using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Components.UI.Controls
{
    /// <summary>
    /// Static SliderHelper class. Employs dependency properties for setting MoveToPointOnDrag property. If set to true, and the left mouse button is
    /// down while moving the mouse over it, the location of the cursor will move to the location of the mouse.
    /// </summary>
    public class SliderHelper : DependencyObject
    {
        // Static get for the MoveToPoint dependency property
        public static bool GetMoveToPointOnDrag(DependencyObject obj)
        {
            return (bool)obj.GetValue(MoveToPointOnDragProperty);
        }

        // Static set for the MoveToPoint dependency property
        public static void SetMoveToPointOnDrag(DependencyObject obj, bool value)
        {
            obj.SetValue(MoveToPointOnDragProperty, value);
        }

        // MoveToPoint dependency property. This grabs the slider and puts in move to point support since the slider does not have it by default.
        public static readonly DependencyProperty MoveToPointOnDragProperty =
            DependencyProperty.RegisterAttached("MoveToPointOnDrag", typeof(bool), typeof(SliderHelper), new PropertyMetadata
            (
               (System.Windows.DependencyObject obj, System.Windows.DependencyPropertyChangedEventArgs changeEvent) =>
               {
                   // Only meant for Slider; attaching it to anything else throws on this cast.
                   Slider slider = (Slider)obj;

                   if ((bool)changeEvent.NewValue)
                   {
                       // While the left button is held, each move replays a left-button press at
                       // the pointer, so the slider acts as if clicked at every position it
                       // passes. Capturing the mouse keeps moves arriving when the pointer leaves
                       // the slider.
                       slider.MouseMove += (object obj2, MouseEventArgs mouseEvent) =>
                       {
                           if (mouseEvent.LeftButton == MouseButtonState.Pressed)
                           {
                               slider.Cursor = System.Windows.Input.Cursors.None;
                               slider.CaptureMouse();
                               slider.RaiseEvent(new MouseButtonEventArgs(mouseEvent.MouseDevice, mouseEvent.Timestamp, MouseButton.Left)
                               {
                                   RoutedEvent = Slider.PreviewMouseLeftButtonDownEvent,
                                   Source = mouseEvent.Source
                               });
                           }
                       };

                       // Releasing the button ends the capture and shows the resize cursor again.
                       slider.MouseLeftButtonUp += (object obj3, MouseButtonEventArgs mouseEvent) =>
                       {
                           slider.ReleaseMouseCapture();
                           slider.Cursor = System.Windows.Input.Cursors.SizeWE;
                       };
                   }
               }
            )
        );
    }
}
