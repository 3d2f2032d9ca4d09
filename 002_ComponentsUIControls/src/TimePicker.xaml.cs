using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Globalization;
using System.ComponentModel;
using Framework.UI;

namespace Components.UI.Controls
{
	/// <summary>
	/// A class to keep track of displays that belong to a time widget.
	/// </summary>
	public class DisplayTimePair
	{
		/// <summary>
		/// Holds a display together with the time value it was given; both can be replaced after
		/// construction.
		/// </summary>
		public TimeCodeDisplay Display { get; set; }
		public Double Time { get; set; }

		public DisplayTimePair(TimeCodeDisplay display, Double time)
		{
			Display = display;
			Time = time;
		}
	}
	/// <summary>
	/// Carries the new time as text; the parameterless constructor leaves NewTime null until it is
	/// set.
	/// </summary>
	public class TimeDisplayChangedEventArgs : EventArgs
	{
		String m_NewTime;

		public TimeDisplayChangedEventArgs(String newTimeString)
		{
			m_NewTime = newTimeString;
		}

		public TimeDisplayChangedEventArgs()
		{
			m_NewTime = null;
		}

		public string NewTime
		{
			get
			{
				return m_NewTime;
			}
			set
			{
				m_NewTime = value;
			}
		}
	}
	/// <summary>
	/// a composite control which allows you to enter and display time in either hh/mm or hh:mm:ss fashion
	/// </summary>
	public partial class TimePicker : UserControl
	{
		public event EventHandler TimeSetByUser;
		public event EventHandler TimeChanged;

		[Category("ZennoNia"),
		Description("Minimum Time")]
		public TimeSpan Minimum
		{
			get { return (TimeSpan)GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}

		[Category("ZennoNia"),
		Description("Maximum Time")]
		public TimeSpan Maximum
		{
			get { return (TimeSpan)GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}

		[Category("ZennoNia"),
		Description("Time value of this control")]
		public TimeSpan Time
		{
			get { return (TimeSpan)GetValue(TimeProperty); }
			set { SetValue(TimeProperty, value); }
		}

		[Category("ZennoNia"),
		Description("Mouse Sensitivity normally between 1.0 and 10.0")]
		public Double MouseSensitivity
		{
			get { return (Double)GetValue(MouseSensitivityProperty); }
			set { SetValue(MouseSensitivityProperty, value); }
		}

		[Category("ZennoNia"),
		Description("Should Slider wrap to other side")]
		public Boolean Wrap
		{
			get { return (Boolean)GetValue(WrapProperty); }
			set { SetValue(WrapProperty, value); }
		}

		[Category("ZennoNia"),
		Description("The visible string")]
		public String OutputString
		{
			get { return (String)GetValue(OutputStringProperty); }
			set { SetValue(OutputStringProperty, value); }
		}

		public static DependencyProperty TimeProperty;
		public static DependencyProperty OutputStringProperty;

		public static DependencyProperty MaximumProperty;
		public static DependencyProperty MinimumProperty;
		public static DependencyProperty MouseSensitivityProperty;
		public static DependencyProperty WrapProperty;
		
		private String m_EscapeString = "";
		private Point? m_mouseDownLocation;
		private bool m_isDragging = false;
		private bool m_Loaded = false;
		private double m_DragMovementMomentum = 0;
        private TimeSpan m_DefaultValue = TimeSpan.FromHours(12);

		public TimePicker()
		{
			InitializeComponent();
            
            LostMouseCapture +=new MouseEventHandler(OnLostMouseCapture);
            GotMouseCapture += new MouseEventHandler(OnGotMouseCapture);
            IsVisibleChanged +=new DependencyPropertyChangedEventHandler(OnIsVisibleChanged);

            
		}

		/// <summary>
		/// Min, Max and Time share one callback, so changing any of them re-clamps Time and
		/// regenerates the visible string.
		/// </summary>
		static TimePicker()
		{
			PropertyMetadata MaxMetaData = new PropertyMetadata(new TimeSpan(23, 59, 59), TimeChangedCallBack);
			MaximumProperty = DependencyProperty.Register("Maximum", typeof(TimeSpan), typeof(TimePicker), MaxMetaData);

			PropertyMetadata MinMetaData = new PropertyMetadata(new TimeSpan(0, 0, 00), TimeChangedCallBack);
			MinimumProperty = DependencyProperty.Register("Minimum", typeof(TimeSpan), typeof(TimePicker), MinMetaData);

			PropertyMetadata TimeData = new PropertyMetadata(new TimeSpan(0, 0, 0), TimeChangedCallBack);
			TimeProperty = DependencyProperty.Register("Time", typeof(TimeSpan), typeof(TimePicker), TimeData);

			PropertyMetadata outputStringData = new PropertyMetadata("--:--", null);
			OutputStringProperty = DependencyProperty.Register("OutputString", typeof(String), typeof(TimePicker), outputStringData);

			PropertyMetadata mouseSensitivityData = new PropertyMetadata(100.0, null);
			MouseSensitivityProperty = DependencyProperty.Register("MouseSensitivity", typeof(Double), typeof(TimePicker), mouseSensitivityData);

			PropertyMetadata wrapData = new PropertyMetadata(false, null);
			WrapProperty = DependencyProperty.Register("Wrap", typeof(Boolean), typeof(TimePicker), wrapData);
		}

		private static void TimeChangedCallBack(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			TimePicker timePicker = (TimePicker)sender;

			// When Minimum passes a non-negative Maximum, Maximum is reset to 23:59:59; that set
			// re-enters this callback, so returning here avoids working with stale bounds.
			if (timePicker.Minimum > timePicker.Maximum)
			{
				// if we try to set min to greater than max, change the max to be max.
                if (timePicker.Maximum >= new TimeSpan(0))
                {
                    timePicker.Maximum = new TimeSpan(23, 59, 59);
                    return;
                }
			}

            // Setting Time re-enters this callback with the clamped value, which then produces the
            // output string; returning stops a second, out-of-range string being built.
            if (timePicker.Time < timePicker.Minimum)
            {
                timePicker.Time = timePicker.Minimum;
                return;
            }

			// make sure that the numbers are in range.
			if (timePicker.Time > timePicker.Maximum)
			{
                // A negative Maximum switches the upper clamp off, so Time may grow without bound.
                if (timePicker.Maximum >= new TimeSpan(0))
                {
                    timePicker.Time = timePicker.Maximum;
                    return;
                }
			}

            timePicker.GenerateOutputString(timePicker.Time);
		}

		public bool GetIsDragging()
		{
			return m_isDragging;
		}

		private void TheTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			string userInput = textBox.Text;
			if (userInput.Length < 0)
			{
				TheTextBox.Text = m_EscapeString;
				return;
			}
			// The typed text is clamped with the same rules as the callback, including skipping
			// the upper bound when Maximum is negative.
			TimeSpan userSetTime = TimeUtilities.ConvertStringToTimeSpan(userInput);

			// make sure it's in range.
			if (userSetTime < Minimum)
			{
				userSetTime = Minimum;
			}
			if (userSetTime > Maximum && Maximum >= new TimeSpan(0))
			{
				userSetTime = Maximum;
			}
			// If the user input is the same as the current value, the time changed callback will never fire. Force an update.
			if (Time == userSetTime)
				ForceUpdate();
			else 
				Time = userSetTime;

			// Raised after every text commit, even when the value did not change.
			if (TimeSetByUser != null)
			{
				TimeSetByUser(this, new EventArgs());
			}

			// Leaving edit mode last means the text box still holds the committed value while the
			// time is being set.
			e.Handled = true;
		
			ExitTextbox();
		}

		private void TheTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Exit textbox mode on escape, enter, or return
			if (e.Key == Key.Enter || e.Key == Key.Escape || e.Key == Key.Return || e.Key == Key.Tab)
			{
				// if we hit escape, revert the value
				if (e.Key == Key.Escape)
				{
					TheTextBox.Text = m_EscapeString;
				}
				ExitTextbox();
			}
		}
		#region editing events

		/// <summary>
		/// Releasing the button ends a drag if one is active; otherwise a click without a drag
		/// opens the text entry box.
		/// </summary>
		public void OnMouseLeftButtonUp(object sender, MouseEventArgs e)
		{
			// Don't handle drags if the text entry box is visible and the mouse is over it
			if ((TheTextBoxGrid.Visibility == Visibility.Visible) && TheTextBoxGrid.IsMouseOver == true)
			{
				return;
			}

			// Were we dragging a value?
			if (Object.ReferenceEquals(MouseCaptureHandler.GetCapturedElement(), this) == true)
			{
				StopDragging();

				// Are we going back to display mode?
				ExitTextbox();

				e.Handled = true;
				return;
			}

			// If we don't have the mouse and the mouse was released on us, enter editing mode.
			if (!Object.ReferenceEquals(this, Mouse.Captured))
            {
                EnterTextbox();
            }
            else
            {
                Point clickPoint = e.GetPosition(this);
                if (clickPoint.X < 0 || clickPoint.Y < 0 ||
                    clickPoint.X >= ActualWidth || clickPoint.Y >= ActualHeight)
                {
                    ExitTextbox();
                }
            }
        }

        public void OnMouseEnter(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.SizeWE;
        }

        /// <summary>
        /// A double click resets to twelve hours rather than to Minimum, and reports the change as
        /// user-made.
        /// </summary>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Time = m_DefaultValue;
            if (TimeSetByUser != null)
            {
                TimeSetByUser(this, new EventArgs());
            }
        }

        /// <summary>
        /// Runs on left mouse button down - notes where the pointer started so that when we move, we know how far out distance has traveled
        /// </summary>
        public void OnMouseButtonDown(object sender, MouseEventArgs e)
		{
			// Don't handle drags if the text entry box is visible and the mouse is over it
			if ((TheTextBoxGrid.Visibility == Visibility.Visible) && TheTextBoxGrid.IsMouseOver == true)
			{
				return;
			}

			// The moment of the mouse down gets used as the beginning point for the dragging.
			// Help the user a little bit by avoiding the case of you barely moving the mouse left before it jumps left.
            m_mouseDownLocation = e.GetPosition(this);

            e.Handled = true;
		}

        /// <summary>
        /// Keeps MouseCaptureHandler in step with WPF capture, so the move handler's "nobody
        /// captured" test stays accurate after capture is taken away.
        /// </summary>
        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            // This is how we know the mouse has been taken away from this slider
            // For example, if the mouse is lifted one or more slider's will update their disabled state.

            MouseCaptureHandler.SetCapturedElement(null);
        }

        private void OnGotMouseCapture(object sender, MouseEventArgs e)
        {
            MouseCaptureHandler.SetCapturedElement(this);
        }

        /// <summary>
        /// Ending the drag also releases capture, so the hidden control stops holding the mouse.
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // If the control gets hidden while it is capturing the mouse we must release the mouse
            // otherwise the other controls will not respond to the mouse.

            if (IsVisible == false && Object.ReferenceEquals(MouseCaptureHandler.GetCapturedElement(), this))
            {
                StopDragging();
            }
        }

        private void StartDragging(System.Windows.Point location)
        {
            m_mouseDownLocation = location;
            CaptureMouse();
            m_isDragging = true;
        }

        /// <summary>
        /// Every drag end, including leaving the control or hiding it, raises TimeSetByUser and
        /// clears carried-over momentum.
        /// </summary>
        private void StopDragging()
        {
            m_mouseDownLocation = null;
            m_DragMovementMomentum = 0;
            ReleaseMouseCapture();
            m_isDragging = false;
			if (TimeSetByUser != null)
			{
				TimeSetByUser(this, new EventArgs());
			}
        }

		public virtual void OnMouseLeave(object sender, MouseEventArgs e)
		{
			if (Object.ReferenceEquals(MouseCaptureHandler.GetCapturedElement(), this))
			{
				StopDragging();
				e.Handled = true;
			}
		}

		private void ExitTextbox()
		{
			ReleaseMouseCapture();
			TheTextBox.IsHitTestVisible = false;
			TheTextBoxGrid.Visibility = Visibility.Collapsed;
		}
		/// <summary>
		/// The current text is stored before editing so Escape can put it back.
		/// </summary>
		private void EnterTextbox()
		{
			TheTextBoxGrid.Visibility = Visibility.Visible;
			TheTextBox.Focus();
			TheTextBox.SelectAll();
			TheTextBox.IsHitTestVisible = true;
			m_EscapeString = TheTextBox.Text;
		}
		/// <summary>
		/// Runs when the mouse is actually moved.  Captures the mouse only after the pointer has moved a threshold from where the mouse button was pressed.
		/// </summary>
		public virtual void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Don't handle drags if the text entry box is visible and the mouse is over it
			if ((TheTextBoxGrid.Visibility == Visibility.Visible) && TheTextBoxGrid.IsMouseOver == true)
			{
				return;
			}

			// Note: order is important here.

			// Are we waiting to find out if the user is trying to drag?
			if (MouseCaptureHandler.GetCapturedElement() == null
				&& MouseButtonState.Pressed == e.LeftButton
				&& m_mouseDownLocation != null)
			{
				// have we moved far enough away from where the mouse button was pressed down?
				if (3 < Math.Abs(m_mouseDownLocation.Value.X - e.GetPosition(this).X) ||
					3 < Math.Abs(m_mouseDownLocation.Value.Y - e.GetPosition(this).Y))
				{
					StartDragging(e.GetPosition(this));
					return;
				}
			}

			// Were we dragging the value?
			if (Object.ReferenceEquals(MouseCaptureHandler.GetCapturedElement(), this)
				&& MouseButtonState.Pressed == e.LeftButton
				&& m_mouseDownLocation != null)
			{
				// should we take momentum into account (normally moves one minute at a time, but while using momentum it can incrimate more granularly)
				Boolean useMomentum = 
                    Keyboard.IsKeyDown(Key.Left) ||
                    Keyboard.IsKeyDown(Key.Right) ||
                    Keyboard.IsKeyDown(Key.Up) ||
                    Keyboard.IsKeyDown(Key.Down);

				Point mouseLocation = e.GetPosition(this);
				// Only horizontal movement changes the value; vertical movement counts toward the
				// drag threshold only.
				double amountMovedInPixels = mouseLocation.X - m_mouseDownLocation.Value.X;

				// arbitrary division (good for this control)
				double amountToMoveInMinutes = 0;

				// accumulate movement (in case we decided to use momentum)
				double movementInMinutes = 0;
				// Example: width 100, sensitivity 100 and a 30 pixel move give 30*100/(100*300) =
				// 0.1, which times 100 is 10 minutes.
				amountToMoveInMinutes = amountMovedInPixels * MouseSensitivity / (ActualWidth  * 5 * 60);

				if (useMomentum == true)
				{
					// Holding an arrow key divides the step by ten and skips rounding, so the drag
					// moves in fractional minutes.
					amountToMoveInMinutes /= 10;
				}

				movementInMinutes = (amountToMoveInMinutes * 100.0);

				// Without arrow keys, whole minutes are applied and the rounding remainder carries
				// into the next move, so slow drags still add up. Example: 0.4 then 0.4 gives 0,
				// then 1 with -0.2 left over.
				if (useMomentum == false)
				{
					movementInMinutes += m_DragMovementMomentum;
					m_DragMovementMomentum = movementInMinutes - (int)Math.Round(movementInMinutes);
					movementInMinutes = (int)Math.Round(movementInMinutes);
				}

				// set the time through Minimum & Maximum properties.
				TimeSpan newTime = Time + TimeSpan.FromMinutes(movementInMinutes);

				// clamp
				if (newTime < Minimum)
				{
					newTime = Minimum;
				}
				if (newTime > Maximum && Maximum >= new TimeSpan(0))
				{
					newTime = Maximum;
				}
                Time = newTime;

				// If the control disappears while we are dragging then we should stop dragging.
				// We test for this by checking the control's presentation source.
				if (PresentationSource.FromVisual(this) == null)
				{
					StopDragging();
				}
				else
				{
					// note the mouse position for the next round
					m_mouseDownLocation = e.GetPosition(this);
				}

            }
        }
        #endregion

		/// <summary>
		/// Builds the first output string once; skipped in the designer, where the culture lookup
		/// and the events are not wanted.
		/// </summary>
		void OnLoaded(object sender, RoutedEventArgs e)
		{
			if (!m_Loaded)
			{
				if (DesignerProperties.GetIsInDesignMode(this))
					return;
				
				ForceUpdate();
				
				m_Loaded = true;
			}
		}

		private void GenerateOutputString(TimeSpan timeSpan)
		{
			// The string follows the current thread culture's long time pattern, so ForceUpdate
			// must be called again after the culture changes.
			CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
            OutputString = TimeUtilities.ConvertTimeToString(timeSpan, cultureInfo.DateTimeFormat.LongTimePattern);
			TheTextBox.Text = OutputString;
			// Raised on every regeneration, including ForceUpdate calls where the value did not
			// change.
			if (TimeChanged != null)
			{
                TimeChanged(this, new EventArgs());
            }
		}

		// This method forces a callback to make the output string.
		// This must be called when the display culture needs to be updated.
		public void ForceUpdate()
		{
            // Because we are binding to 'this', we are guaranteed that the sender of the callback will
            // be us; no way to double check that choice, but it makes life much easier.
            TimeChangedCallBack(this, new DependencyPropertyChangedEventArgs());
        }
    }

}
