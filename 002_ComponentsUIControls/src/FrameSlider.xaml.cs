using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Windows.Input;

namespace Components.UI.Controls
{
    public partial class FrameSlider : UserControl
    {
        // Value dependency property specifies the Frame we are on. This will change the display of the time code as well to show this.
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int), typeof(FrameSlider),
            new UIPropertyMetadata(0, ValueChangedCallback));

        // CurrentTime dependency property specifies what time we are at. This is set based on the Value property as well as the frame rate
        // that is set.
        public static readonly DependencyProperty CurrentTimeProperty =
            DependencyProperty.Register("CurrentTime", typeof(double), typeof(FrameSlider),
            new UIPropertyMetadata(0.0));

        // Minimum dependency property specifies the minimum Frame that a user can select.
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(int), typeof(FrameSlider),
            new UIPropertyMetadata(0, MinMaxChangedCallback));

        // MinTime dependency property specifies the minimum time that is set based on the Minimum property and the frame rate that is set.
        public static readonly DependencyProperty MinTimeProperty =
            DependencyProperty.Register("MinTime", typeof(double), typeof(FrameSlider),
            new UIPropertyMetadata(0.0));

        // Maximum dependency property specifies the maximum Frame that a user can select.
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(int), typeof(FrameSlider),
            new UIPropertyMetadata(0, MinMaxChangedCallback));

        // MaxTime dependency property specifies the maximum time that is set based on the Maximum property and the frame rate that is set.
        public static readonly DependencyProperty MaxTimeProperty =
            DependencyProperty.Register("MaxTime", typeof(double), typeof(FrameSlider),
            new UIPropertyMetadata(0.0));

        // UseCutFrame dependency property controls whether to display Frame or Time on the time code displays on either side of the 
        // scrub bar.
        public static readonly DependencyProperty UseCutFrameProperty =
            DependencyProperty.Register("UseCutFrame", typeof(bool), typeof(FrameSlider),
            new UIPropertyMetadata(false));

        // CutPoint dependency property allows the user to set the cutpoint in a binding.
        public static readonly DependencyProperty CutPointProperty =
            DependencyProperty.Register("CutPoint", typeof(int), typeof(FrameSlider),
            new UIPropertyMetadata(0));

        // FrameRate dependency property specifies the frame rate that the timeline is running at. This allows timecode to display in different formats.
        public static readonly DependencyProperty FrameRateProperty =
            DependencyProperty.Register("FrameRate", typeof(double), typeof(FrameSlider),
            new UIPropertyMetadata(29.97, FrameRateChangedCallback));

        public int Value { get => (int)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double CurrentTime { get => (double)GetValue(CurrentTimeProperty); set => SetValue(CurrentTimeProperty, value); }
        public int Minimum { get => (int)GetValue(MinimumProperty); set => SetValue(MinimumProperty, value); }
        public double MinTime { get => (double)GetValue(MinTimeProperty); set => SetValue(MinTimeProperty, value); }
        public int Maximum { get => (int)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
        public double MaxTime { get => (double)GetValue(MaxTimeProperty); set => SetValue(MaxTimeProperty, value); }
        public bool UseCutFrame { get => (bool)GetValue(UseCutFrameProperty); set => SetValue(UseCutFrameProperty, value); }
        public int CutPoint { get => (int)GetValue(CutPointProperty); set => SetValue(CutPointProperty, value); }
        public double FrameRate { get => (double)GetValue(FrameRateProperty); set => SetValue(FrameRateProperty, value); }

        // Point that gets the location of the mouse before then cursor is hidden.
        private System.Drawing.Point mousepoint = new System.Drawing.Point(0, 0);

        public FrameSlider()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CurrentTime is Value in seconds. Value is an int and FrameRate a double, so fractions
        /// are kept: 300 frames at 29.97 gives about 10.01. A FrameRate of zero falls back to 29.97
        /// instead of dividing by zero.
        /// </summary>
        private static void ValueChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameSlider Sender = (sender as FrameSlider);
            if (Sender != null)
            {
                if (Sender.FrameRate != 0)
                    Sender.CurrentTime = Sender.Value / Sender.FrameRate;
                else
                    Sender.CurrentTime = (Sender.Value / 29.97);
            }
        }

        // Callback function for when our Minimum or Maximum Frames are changed.
        // We need to update the MinTime and MaxTime in this case based on the new Minimum and Maximum, respectively.
        private static void MinMaxChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameSlider Sender = (sender as FrameSlider);
            if (Sender != null)
            {
                if (Sender.FrameRate != 0)
                {
                    // Both ends are recomputed whichever one changed. At 29.97, a Maximum of 900
                    // gives a MaxTime of about 30.03.
                    Sender.MinTime = Sender.Minimum / Sender.FrameRate;
                    Sender.MaxTime = Sender.Maximum / Sender.FrameRate;
                }
                else
                {
                    Sender.MinTime = Sender.Minimum / 29.97;
                    Sender.MaxTime = Sender.Maximum / 29.97;
                }
            }
        }

        // Callback function for FrameRate changed. This recalculates Min and Max time, and Current time if the frame rate changes.
        private static void FrameRateChangedCallback(object sender, DependencyPropertyChangedEventArgs e)
        {
            FrameSlider Sender = (sender as FrameSlider);
            if (Sender != null)
            {
                // Zero is treated as 29.97 here too, so all three times use the same rate as the
                // other callbacks.
                if (Sender.FrameRate != 0)
                {
                    Sender.CurrentTime = Sender.Value / Sender.FrameRate;
                    Sender.MinTime = Sender.Minimum / Sender.FrameRate;
                    Sender.MaxTime = Sender.Maximum / Sender.FrameRate;
                }
                else
                {
                    Sender.CurrentTime = (Sender.Value / 29.97);
                    Sender.MinTime = Sender.Minimum / 29.97;
                    Sender.MaxTime = Sender.Maximum / 29.97;
                }
            }
        }

        /// <summary>
        /// Wired to PreviewMouseDown on the whole control, so it runs before the slider sees the
        /// press, and for any mouse button.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameSlider Sender = (sender as FrameSlider);
            if (Sender != null)
            {
                // Hide the cursor whenever mouse down is hit. This allows for a smoother movement along the slider.
                Sender.Cursor = System.Windows.Input.Cursors.None;
                // Store the mouse point so the cursor can be put back on the same row when the button is released
                Sender.mousepoint = System.Windows.Forms.Cursor.Position;
            }
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            FrameSlider Sender = (sender as FrameSlider);
            if (Sender != null)
            {
                // Stop the cursors movement so it stays in the spot where it lets off of the slider.
                System.Drawing.Point pt = System.Windows.Forms.Cursor.Position;
                // Only the row is restored; X keeps the position where the drag ended. Both points
                // are Windows Forms screen coordinates in pixels.
                pt.Y = Sender.mousepoint.Y;
                System.Windows.Forms.Cursor.Position = pt;
                // Show the cursor again
                Sender.Cursor = System.Windows.Input.Cursors.SizeWE;
            }
        }
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            FrameSlider Sender = (sender as FrameSlider);
            if (Sender != null)
            {
                // Unless both the left and the right buttons are down, we want to change the mouse to the east-west cursor because it is over a slider.
                if (e.LeftButton != MouseButtonState.Pressed || e.RightButton != MouseButtonState.Pressed)
                    Sender.Cursor = System.Windows.Input.Cursors.SizeWE;
            }
        }
    }
}
