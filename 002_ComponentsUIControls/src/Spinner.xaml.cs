/*
 * Spinner lets the user change a numeric Value by pressing the left button and dragging sideways,
 * showing a back or forward visual during the drag. A left-button press records the pointer
 * position. Once a move strays more than 3 units from it on either axis, the control captures the
 * mouse, and its capture handlers store it in the static MouseCaptureHandler slot, which every
 * Spinner shares. While that slot holds this control, each move adds the horizontal step since the
 * previous move to Value. Releasing the button, leaving the control or becoming hidden ends the
 * drag and releases capture, which clears the slot.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Components.UI.Controls
{
    /// <summary>
    /// Interaction logic for Spinner.xaml
    /// </summary>
    // Summary:
    //     Control that displays the adjust % of a control
    public partial class Spinner : UserControl
    {
        public static DependencyProperty MouseSensitivityProperty;
        /// <summary>
        /// Identifies the Value property.
        /// </summary>
        public static DependencyProperty ValueProperty;

        static Spinner()
        {
            // Defaults are 1.0 for MouseSensitivity and 50.0 for Value.
            var metaProps = new PropertyMetadata(1.0);
            MouseSensitivityProperty = DependencyProperty.Register("MouseSensitivity",
                typeof(double), typeof(Spinner), metaProps);

            var metaProps2 = new PropertyMetadata(50.0);
            ValueProperty = DependencyProperty.Register("Value",
                typeof(double), typeof(Spinner), metaProps2);


        }

        [System.ComponentModel.Category("ZennoNia"), System.ComponentModel.Description("Mouse Sensitivity defaults to 1.0")]
        public double MouseSensitivity
        {
            get { return (double)GetValue(MouseSensitivityProperty); }
            set { SetValue(MouseSensitivityProperty, value); }
        }

        [System.ComponentModel.Category("ZennoNia"), System.ComponentModel.Description("Default value of spinner")]
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }


        /// <summary>
        /// Null while no press is tracked. It holds the press point, and during a drag it holds the
        /// position of the last processed move.
        /// </summary>
        protected Point? m_mouseDownLocation = null;

        public Spinner()
        {
            InitializeComponent();

            // These capture handlers keep the shared MouseCaptureHandler slot in step with real
            // mouse capture.
            this.LostMouseCapture += OnLostMouseCapture;
            this.GotMouseCapture += OnGotMouseCapture;
            this.IsVisibleChanged += OnIsVisibleChanged;
        }

        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            MouseCaptureHandler.SetCapturedElement(null);
        }

        private void OnGotMouseCapture(object sender, MouseEventArgs e)
        {
            MouseCaptureHandler.SetCapturedElement(this);
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible == false)
            {
                // The drag is ended only when this control owns the slot, so hiding an idle
                // spinner leaves another spinner's drag alone.
                if (MouseCaptureHandler.GetCapturedElement() == this)
                {
                    StopDragging();
                }
            }
        }

        private void StartDragging(Point location)
        {
            // Resetting the origin to the point where the drag starts keeps the threshold movement
            // itself out of Value.
            m_mouseDownLocation = location;

            CaptureMouse();
        }

        private void StopDragging()
        {
            // These lookups and casts expect the applied template to contain elements named
            // DefaultVisual, BackVisual and ForwardVisual.
            UIElement defaultVis = (UIElement)Template.FindName("DefaultVisual", this);
            UIElement backVis = (UIElement)Template.FindName("BackVisual", this);
            UIElement forwardVis = (UIElement)Template.FindName("ForwardVisual", this);

            defaultVis.Visibility = Visibility.Visible;

            backVis.Visibility = forwardVis.Visibility = Visibility.Collapsed;

            m_mouseDownLocation = null;

            // Releasing capture raises LostMouseCapture, whose handler clears the shared slot.
            ReleaseMouseCapture();
        }

        public virtual void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (MouseCaptureHandler.GetCapturedElement() == this)
            {
                StopDragging();
                e.Handled = true;
            }
        }

        public virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only when no element holds the shared slot, the button is down and a
            // press point was recorded.
            if (MouseCaptureHandler.GetCapturedElement() == null && e.LeftButton == MouseButtonState.Pressed && m_mouseDownLocation.HasValue)
            {
                if (System.Math.Abs(m_mouseDownLocation.Value.X - e.GetPosition(this).X) > 3.0 || System.Math.Abs(m_mouseDownLocation.Value.Y - e.GetPosition(this).Y) > 3.0)
                {
                    StartDragging(e.GetPosition(this));
                    return;
                }
            }
            // This branch runs only for the active drag, after capture has put this control in the
            // slot.
            if (MouseCaptureHandler.GetCapturedElement() == this && e.LeftButton == MouseButtonState.Pressed && m_mouseDownLocation.HasValue)
            {
                // Holding Shift or Ctrl gives a ten times finer adjustment.
                bool isSlow = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift) || Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
                Point mouseLocal = e.GetPosition(this);



                double realDeltaX = mouseLocal.X - m_mouseDownLocation.Value.X;
                UIElement defaultVis = (UIElement)Template.FindName("DefaultVisual", this);
                UIElement backVis = (UIElement)Template.FindName("BackVisual", this);
                UIElement forwardVis = (UIElement)Template.FindName("ForwardVisual", this);

                // A move with no horizontal change leaves the visuals as they were.
                if (realDeltaX < 0)
                {
                    defaultVis.Visibility = Visibility.Collapsed;
                    backVis.Visibility = Visibility.Visible;
                    forwardVis.Visibility = Visibility.Collapsed;
                }
                else if (realDeltaX > 0)
                {
                    defaultVis.Visibility = Visibility.Collapsed;
                    backVis.Visibility = Visibility.Collapsed;
                    forwardVis.Visibility = Visibility.Visible;
                }


                double deltaWidth = 0;
                double val = 0;
                // The step is scaled so that 300 units of movement add 100 to Value. For example,
                // a 30-unit move right adds 30/300*100 = 10, or 1 with Shift or Ctrl held. A move
                // left subtracts by the same rule.
                deltaWidth = realDeltaX / 300;

                if (isSlow == true)
                {
                    deltaWidth /= 10;
                }

                val = deltaWidth * 100;

                Value += val;


                // The drag ends if the control is no longer connected to a presentation source.
                if (PresentationSource.FromVisual(this) == null)
                {
                    StopDragging();
                    return;
                }
                // The origin moves to the current point, so each move adds only the change since
                // the previous one.
                m_mouseDownLocation = e.GetPosition(this);
            }
        }

        public void OnMouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            // Only a press point is recorded here. Dragging waits for movement past the threshold
            // in OnMouseMove.
            m_mouseDownLocation = e.GetPosition(this);
        }

        public void OnMouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            if (MouseCaptureHandler.GetCapturedElement() == this)
            {
                StopDragging();
            }
        }

        private void TheSpinner_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }

    public static class MouseCaptureHandler
    {
        /// <summary>
        /// A single process-wide slot holds at most one element at a time, whichever capture event
        /// last wrote it.
        /// </summary>
        private static IInputElement s_capturedElement = null;

        public static void SetCapturedElement(IInputElement element)
        {
            s_capturedElement = element;
        }

        public static IInputElement GetCapturedElement()
        {
            return s_capturedElement;
        }
    }
}
