/*
 * Implements a timeline-style slider. Value moves a playhead between Minimum and Maximum, the span
 * from InPoint to OutPoint is drawn as margins on a track, and warning colors appear as Value
 * nears OutPoint. OnLoaded fetches template parts and brushes, and until it has run the Handle
 * methods return early. Mouse input runs from OnMouseLeftButtonDown, which jumps to the clicked
 * spot, through OnMouseMove, where a 3-pixel threshold starts a captured drag that adds scaled
 * deltas, to StopDragging, which releases capture and clamps. User-made Value writes are bracketed
 * by m_SendValueChangedMessages so OnValueChanged can raise ValueChangedByUser for them alone,
 * while property callbacks re-run layout and colors when Value, range, in/out points or warning
 * settings change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Components.UI.Controls
{
    /// <summary>
    /// ScrubBar.xaml 的互動邏輯
    /// </summary>
    public partial class ScrubBar : UserControl
    {
        public ScrubBar()
        {
            InitializeComponent();

            // Capture gain and loss keep MouseCaptureHandler in step with this control, and the
            // mouse handlers compare its captured element with this bar to decide whether it owns
            // the current drag.
            LostMouseCapture += OnLostMouseCapture;
            GotMouseCapture += OnGotMouseCapture;

            // to ensure capture is removed from us if we go away behind a tab
            // the OnLostMouseCapture visuals dont occur but it does release so life goes on
            IsVisibleChanged += OnIsVisibleChanged;

            // With this on, clicks and drag ends clamp Value into InPoint..OutPoint; with it off
            // they may use the whole Minimum..Maximum range.
            CheckValueRange = true;
        }

        /// <summary>
        /// Raised instead of changing Value while visual updates are disabled, carrying each
        /// nonzero drag step so a listener can apply it itself.
        /// </summary>
        public event EventHandler<DeltaEventArgs> DeltaChanged;

        /// <summary>
        /// Set by StopDragging and cleared on the next OnMouseMove call, so it is true only between
        /// a drag's end and the following mouse move.
        /// </summary>
        public bool JustFinishedDragging;

        // added this for scrub bar to scrub with changes to in and out values...
        bool m_ScrubWithIOChanges = true;
        /// <summary>
        /// When true, which is the default, changing InPoint or OutPoint also moves Value to the
        /// new point.
        /// </summary>
        public void SetScrubWithIoChanges(bool set)
        {
            m_ScrubWithIOChanges = set;
        }

        /// <summary>
        /// While true, HandleValueChanged does nothing, HandleIOPointsChanged skips its layout
        /// pass, and drags raise DeltaChanged instead of changing Value.
        /// </summary>
        private bool isVisualUpdatesDisabled = false;
        /// <summary>
        /// True from StartDragging until StopDragging; read through GetIsDragging.
        /// </summary>
        private bool _IsDragging = false;

        #region Dependency Properties

        [System.ComponentModel.Category("ZennoNia")]
        [System.ComponentModel.Description("Switches bewteen horizontal and vertical slider")]
        public OrientationType Orientation
        {
            get { return (OrientationType)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        [System.ComponentModel.Category("ZennoNia")]
        [System.ComponentModel.Description("Mouse Sensitivity defaults to 1.0 for drags with mouse")]
        public double MouseSensitivity
        {
            // Multiplies the pixel delta of each drag step; 2.0 makes Value move twice as far for
            // the same mouse travel.
            get { return (double)GetValue(MouseSensitivityProperty); }
            set { SetValue(MouseSensitivityProperty, value); }
        }

        [System.ComponentModel.Category("ZennoNia")]
        [System.ComponentModel.Description("Maximum value of slider")]
        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        [System.ComponentModel.Category("ZennoNia")]
        [System.ComponentModel.Description("Minimum value of slider")]
        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        [System.ComponentModel.Category("ZennoNia")]
        [System.ComponentModel.Description("In Point of ScrubBar")]
        public double InPoint
        {
            get { return (double)GetValue(InPointProperty); }
            set { SetValue(InPointProperty, value); }
        }

        [System.ComponentModel.Category("ZennoNia")]
        [System.ComponentModel.Description("Out Point of ScrubBar")]
        public double OutPoint
        {
            get { return (double)GetValue(OutPointProperty); }
            set { SetValue(OutPointProperty, value); }
        }

        /// <summary>
        /// StartedScrubbing fires from StartDragging once capture is taken; FinishedScrubbing fires
        /// from StopDragging before the range clamp.
        /// </summary>
        public event EventHandler StartedScrubbing;
        public event EventHandler FinishedScrubbing;

        public event RoutedPropertyChangedEventHandler<double> ValueChangedByUser;

        public event RoutedPropertyChangedEventHandler<double> InChanged;
        public event RoutedPropertyChangedEventHandler<double> OutChanged;

        /// <summary>
        /// When true, OnOutChanged puts Value back to what it was before the out point changed,
        /// after OutChanged handlers have run.
        /// </summary>
        public bool PreserveValueOnOutChange { get; set; }


        [System.ComponentModel.Category("ZennoNia")]
        [System.ComponentModel.Description("Default value of slider")]
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        [System.ComponentModel.Category("ZennoNia")]
        [System.ComponentModel.Description("Should Slider be upside down/right to left?")]
        public bool Flip
        {
            // In this class only the drag reads this: a flipped bar turns rightward mouse travel
            // into a decreasing Value.
            get { return (bool)GetValue(FlipProperty); }
            set { SetValue(FlipProperty, value); }
        }

        public bool IsWarningColorOn
        {
            get
            {
                return (bool)GetValue(IsWarningColorOnProperty);
            }
            set
            {
                SetValue(IsWarningColorOnProperty, value);
            }
        }

        public bool WarningColorEnabled
        {
            get
            {
                return (bool)GetValue(WarningColorEnabledProperty);
            }
            set
            {
                SetValue(WarningColorEnabledProperty, value);
            }
        }

        public double WarningMultiplier
        {
            get
            {
                // Scales the 10 and 5 unit warning thresholds in HandleValueChanged; 2.0 turns
                // them into 20 and 10.
                return (double)GetValue(WarningMultiplierProperty);
            }
            set
            {
                SetValue(WarningMultiplierProperty, value);
            }
        }

        public bool IsInOutEnabled
        {
            get
            {
                return (bool)GetValue(IsInOutEnabledProperty);
            }
            set
            {
                SetValue(IsInOutEnabledProperty, value);
            }
        }

        public bool CheckValueRange
        {
            get; set;
        }

        public enum OrientationType
        {
            Vertical,
            Horizontal
        }

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty FlipProperty =
            DependencyProperty.Register("Flip", typeof(bool), typeof(ScrubBar),
            new PropertyMetadata(false));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(OrientationType), typeof(ScrubBar),
            new PropertyMetadata(OrientationType.Horizontal));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty MouseSensitivityProperty =
            DependencyProperty.Register("MouseSensitivity", typeof(double), typeof(ScrubBar),
            new PropertyMetadata(1.0));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(double), typeof(ScrubBar),
            new PropertyMetadata(100.0, new PropertyChangedCallback(OnMinMaxChanged)));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(double), typeof(ScrubBar),
            new PropertyMetadata(0.0, new PropertyChangedCallback(OnMinMaxChanged)));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty InPointProperty =
            DependencyProperty.Register("InPoint", typeof(double), typeof(ScrubBar),
            new PropertyMetadata(0.0, new PropertyChangedCallback(OnInChanged)));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty OutPointProperty =
            DependencyProperty.Register("OutPoint", typeof(double), typeof(ScrubBar),
            new PropertyMetadata(100.0, new PropertyChangedCallback(OnOutChanged)));

        /// <summary>
        /// Dependency Property
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(ScrubBar),
            new PropertyMetadata(0.0, new PropertyChangedCallback(OnValueChanged)));

        /// <summary>
        /// The three warning properties share OnWarningChanged, which re-runs HandleValueChanged so
        /// track and playhead colors follow the new settings at once.
        /// </summary>
        public static readonly DependencyProperty IsWarningColorOnProperty =
            DependencyProperty.Register("IsWarningColorOn", typeof(bool), typeof(ScrubBar),
            new PropertyMetadata(false, new PropertyChangedCallback(OnWarningChanged)));

        public static readonly DependencyProperty IsInOutEnabledProperty =
            DependencyProperty.Register("IsInOutEnabled", typeof(bool), typeof(ScrubBar),
            new PropertyMetadata(false));

        public static readonly DependencyProperty WarningColorEnabledProperty =
            DependencyProperty.Register("WarningColorEnabled", typeof(bool), typeof(ScrubBar),
            new PropertyMetadata(true, new PropertyChangedCallback(OnWarningChanged)));

        public static readonly DependencyProperty WarningMultiplierProperty =
            DependencyProperty.Register("WarningMultiplier", typeof(double), typeof(ScrubBar),
            new PropertyMetadata(1.0, new PropertyChangedCallback(OnWarningChanged)));

        #endregion

        #region Internals

        /// <summary>
        /// Where the last press or drag step happened, in this control's coordinates; null when no
        /// press is pending, and each drag step is measured from it.
        /// </summary>
        protected System.Windows.Point? m_mouseDownLocation = null;
        private Grid m_ActiveRegion = null;
        private FrameworkElement m_PlayRange = null;
        private FrameworkElement m_BottomTrack = null;
        private Rectangle m_PlayHead = null;

        /// <summary>
        /// Set true only around Value assignments made for the user (click, drag step, drag-end
        /// clamp); OnValueChanged raises ValueChangedByUser only while it is set.
        /// </summary>
        private bool m_SendValueChangedMessages;

        /// <summary>
        /// Background brushes for the active region at ten units left, five units left and
        /// otherwise; the playhead brushes below pair with them one for one.
        /// </summary>
        private Brush m_tenBrush;
        private Brush m_fiveBrush;
        private Brush m_normalBrush;

        private Brush m_playheadTenBrush;
        private Brush m_playheadFiveBrush;
        private Brush m_playheadNormalBrush;

        #endregion

        /// <summary>
        /// Last value sent through ValueChangedByUser; starting at -1 lets a first report of 0
        /// through, and later values within 0.001 of it are dropped.
        /// </summary>
        private double m_LastScrubbarValue = -1;

        public const double SmallestMaximum = 0;
        /// <summary>
        /// Mouse input is ignored while Maximum is at or below this value.
        /// </summary>
        public const double DisableMaximum = 0;

        /// <summary>
        /// Caches named template parts and theme brushes, then draws the initial play range; the
        /// Handle methods do nothing useful before this has run.
        /// </summary>
        public void OnLoaded(object sender, EventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            // Repeated calls return here, so parts and brushes are looked up only once.
            if (m_ActiveRegion != null)
                return;   // already loaded

            m_ActiveRegion = (Grid)Template.FindName("active_region", this);
            m_PlayRange = (FrameworkElement)Template.FindName("Play_Range", this);
            m_BottomTrack = (FrameworkElement)Template.FindName("Bottom_Track", this);
            // The playhead is looked up in TheScrubBar's template rather than in this control's
            // own template.
            m_PlayHead = (Rectangle)TheScrubBar.Template.FindName("play_head", this);

            // FindResource throws when a key is missing, so each of these brush keys must resolve
            // from this control.
            m_tenBrush = (Brush)FindResource("ScrubBar.10Seconds");
            m_fiveBrush = (Brush)FindResource("ScrubBar.5Seconds");
            m_normalBrush = (Brush)FindResource("UIThemeColorDKBrush");

            m_playheadTenBrush = (Brush)FindResource("ScrubBarPlayhead.10Seconds");
            m_playheadFiveBrush = (Brush)FindResource("ScrubBarPlayhead.5Seconds");
            m_playheadNormalBrush = (Brush)FindResource("UIThemeColorHIBrush");

            // With the flag set, HandleValueChanged returns at once and HandleIOPointsChanged sets
            // the play-range margin without forcing a layout pass.
            isVisualUpdatesDisabled = true;
            HandleValueChanged();
            HandleIOPointsChanged();

            HandleNewWidth();
            isVisualUpdatesDisabled = false;
        }

        /// <summary>
        /// A press away from the playhead jumps Value to the clicked spot; a press on the playhead
        /// only records the location so OnMouseMove can start a drag.
        /// </summary>
        public void OnMouseLeftButtonDown(Object sender, MouseEventArgs e)
        {
            if (Maximum <= DisableMaximum)
                return;

            // Recorded before the playhead test so a drag can begin from either the playhead or
            // the track.
            m_mouseDownLocation = e.GetPosition(this);

            // only process if click was inside our track
            // else allow processing to return and sub-track buttons can be clicked
            if (m_PlayHead.IsMouseOver)
                return;

            // clicked track position: compute new Value based on click position
            int playHeadWidth = (int)(m_PlayHead.ActualWidth);
            // Maps the click to a fraction of the usable width: with ActualWidth 210, a 10-pixel
            // playhead and X 110, (110 - 10) / 200 = 0.5, giving 50 for Minimum 0 and Maximum 100.
            double clickPosition = (e.GetPosition(this).X - m_PlayHead.ActualWidth) / (ActualWidth - playHeadWidth);

            double range = Maximum - Minimum;
            double newValue = Minimum + clickPosition * range;

            // OutPoint is applied first and InPoint second, so if InPoint exceeds OutPoint the
            // value ends at InPoint.
            if (CheckValueRange)
            {
                if (newValue > OutPoint)
                {
                    newValue = OutPoint;
                }
                if (newValue < InPoint)
                {
                    newValue = InPoint;
                }
            }
            
            // Bracketing the assignment marks the change as user-made so OnValueChanged raises
            // ValueChangedByUser for it.
            m_SendValueChangedMessages = true;
            Value = newValue;
            m_SendValueChangedMessages = false;
        }
        
        /// <summary>
        /// Clearing the record on any capture loss stops later move, up and leave events from
        /// treating this bar as the drag owner.
        /// </summary>
        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            // always reset the captured element
            MouseCaptureHandler.SetCapturedElement(null);
        }

        private void OnGotMouseCapture(object sender, MouseEventArgs e)
        {
            MouseCaptureHandler.SetCapturedElement(this);
        }

        /// <summary>
        /// Hiding the bar mid-drag ends the drag, so capture and the scrubbing state are released
        /// rather than left pending.
        /// </summary>
        void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // if our parent is no longer visible, like when we are on a tab that is hidden
            //  or a window which is not visible, forget about any current captured scrub bar
            if (!IsVisible && MouseCaptureHandler.GetCapturedElement() == this)
            {
                StopDragging();
            }
        }

        /// <summary>
        /// CaptureMouse raises GotMouseCapture, which records this control in MouseCaptureHandler,
        /// so the following OnMouseMove calls take the scrubbing branch.
        /// </summary>
        private void StartDragging(System.Windows.Point location)
        {
            m_mouseDownLocation = location;

            CaptureMouse();
            _IsDragging = true;

            if (StartedScrubbing != null)
                StartedScrubbing(this, EventArgs.Empty);
        }

        /// <summary>
        /// Leaving the control while it owns the drag ends the drag and marks the event handled.
        /// </summary>
        public virtual void OnMouseLeave(Object sender, MouseEventArgs e)
        {
            if (MouseCaptureHandler.GetCapturedElement() == this)
            {
                StopDragging();
                e.Handled = true;
            }
        }
        
        public void OnMouseLeftButtonUp(Object sender, MouseEventArgs e)
        {
            if (MouseCaptureHandler.GetCapturedElement() == this)
            {
                StopDragging();
            }
        }

        /// <summary>
        /// Capture is released and flags reset before FinishedScrubbing, and the range clamp runs
        /// after it, so those handlers still see the unclamped value.
        /// </summary>
        private void StopDragging()
        {
            m_mouseDownLocation = null;

            // Releasing capture raises LostMouseCapture, which clears the MouseCaptureHandler
            // record.
            ReleaseMouseCapture();

            JustFinishedDragging = true;
            _IsDragging = false;  
            
            if (FinishedScrubbing != null)
                FinishedScrubbing(this, EventArgs.Empty);

            // Only one bound can apply, and the clamp is bracketed so it is reported through
            // ValueChangedByUser like a user edit.
            if (CheckValueRange)
            {
                m_SendValueChangedMessages = true;
                if (Value > OutPoint)
                {
                    Value = OutPoint;
                }
                else if (Value < InPoint)
                {
                    Value = InPoint;
                }
                m_SendValueChangedMessages = false;
            }
        }

        public virtual void OnMouseMove(Object sender, MouseEventArgs e)
        {
            if (Maximum <= DisableMaximum)
                return;

            if (JustFinishedDragging)
            {
                JustFinishedDragging = false;
            }

            // clicked _and_ dragged
            if (MouseCaptureHandler.GetCapturedElement() == null && m_mouseDownLocation != null && e.LeftButton == MouseButtonState.Pressed)
            {
                // A drag starts only after the pointer moves more than 3 pixels on either axis
                // from the press, so small jitter during a click does not scrub.
                if ((System.Math.Abs(m_mouseDownLocation.Value.X - e.GetPosition(this).X) > 3) ||
                     System.Math.Abs(m_mouseDownLocation.Value.Y - e.GetPosition(this).Y) > 3)
                {
                    StartDragging(e.GetPosition(this));
                    return; // need to wait for mouse down/move in captured obj before real action
                }
            }

            // Scrubbing proper: this bar holds the drag, the button is still down and a reference
            // point exists.
            if ((MouseCaptureHandler.GetCapturedElement() == this) && (e.LeftButton == MouseButtonState.Pressed) && (m_mouseDownLocation != null))
            {
                double deltaPixel = 0;

                // if control or shift key is down
                bool modifierKeyDown = false;
                // Either Ctrl or Shift switches to the finer step chosen below.
                modifierKeyDown = (Keyboard.IsKeyDown(Key.LeftCtrl)
                    || Keyboard.IsKeyDown(Key.RightCtrl)
                    || Keyboard.IsKeyDown(Key.LeftShift)
                    || Keyboard.IsKeyDown(Key.RightShift));

                System.Windows.Point currentMousePosition = e.GetPosition(this);

                // dragging left or right
                deltaPixel = (currentMousePosition.X - m_mouseDownLocation.Value.X);   

                if (Flip)
                {
                    deltaPixel *= -1;
                }
   
                double convertSecondsValue = 0;
                double newValueDifference = 0;

                // get 'delta' based on maximum (range) value of scrubbar (duration)
                convertSecondsValue = deltaPixel * MouseSensitivity / base.ActualWidth;

                // Worked step: a 20-pixel move with sensitivity 1 and width 200 gives
                // convertSecondsValue 0.1; for range 100, delta30 is 3 and deltaSpecial is 1.
                double delta30 = convertSecondsValue * 30f; // new delta for smooth mouse frame dragging
                // new delta for 10 visualize sec frame dragging
                double deltaSpecial = convertSecondsValue * (Maximum - Minimum) / 10;
                
                // With a modifier the candidate with the smaller magnitude wins, ties going to
                // deltaSpecial; in the example above the step is 1.
                if (modifierKeyDown && Math.Abs(delta30) < Math.Abs(deltaSpecial))
                {
                    newValueDifference = delta30;
                }
                else if (modifierKeyDown)
                {
                    newValueDifference = deltaSpecial;
                }
                else
                {
                    // Without a modifier the fraction of width moved maps linearly onto the full
                    // range, so the example moves Value by 10.
                    newValueDifference = convertSecondsValue * (Maximum - Minimum);
                }

                // When visual updates are disabled Value stays put and the step goes to
                // DeltaChanged listeners instead, with zero steps skipped.
                if (isVisualUpdatesDisabled == false)
                {
                    m_SendValueChangedMessages = true;
                    Value += newValueDifference;
                    m_SendValueChangedMessages = false;
                }
                else
                {
                    if (DeltaChanged != null)
                    {
                        DeltaEventArgs e2 = new DeltaEventArgs();
                        e2.Delta = newValueDifference;
                        if (newValueDifference != 0)
                            DeltaChanged(this, e2);
                    }
                }

                // If the control is no longer connected to a presentation source, the drag ends
                // here.
                if (PresentationSource.FromVisual(this) == null)
                {
                    StopDragging();
                    return; // page transition happening - just bail, if return to page mouse is up, then we continue
                }

                // Resetting the reference point makes each step measure only the movement since
                // the previous move, not since the press.
                m_mouseDownLocation = e.GetPosition(this);
            }
        }

        /// <summary>
        /// Clamps Value into range, picks warning colors from the distance to OutPoint, and
        /// positions the playhead by setting its left margin.
        /// </summary>
        public void HandleValueChanged()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            if (m_ActiveRegion == null)
                return;   // not loaded

            if (isVisualUpdatesDisabled == true)
                return;

            // Assigning Value re-enters this method through OnValueChanged, so returning here
            // avoids drawing twice; a Maximum of 0.0001 or less turns off clamping in both
            // directions.
            if ((Value > Maximum) && (Maximum > 0.0001))
            {
                Value = Maximum;
                return;
            }
            else if ((Value < Minimum) && (Maximum > 0.0001))
            {
                Value = Minimum;
                return;
            }

            if (m_BottomTrack == null)
                return;   // not loaded yet
            
            // Change to brush colors
            bool isWarningActive = (IsWarningColorOn && WarningColorEnabled);
            double tenWarningTime = 10 * WarningMultiplier;
            double fiveWarningTime = 5 * WarningMultiplier;

            // With WarningMultiplier 1 and OutPoint 100, Value 93 leaves 7 and picks m_tenBrush,
            // while Value 97 leaves 3 and picks m_fiveBrush, as does any Value past OutPoint;
            // brushes are set only when the background differs.
            if (isWarningActive && OutPoint - Value <= tenWarningTime && OutPoint - Value > fiveWarningTime)
            {
                // 10 seconds left
                if (m_ActiveRegion.Background != m_tenBrush)
                {
                    m_ActiveRegion.Background = m_tenBrush;
                    m_PlayHead.Fill = m_playheadTenBrush;
                }
            }
            else if (isWarningActive && OutPoint - Value <= fiveWarningTime && OutPoint > 0)
            {
                // 5 seconds left
                if (m_ActiveRegion.Background != m_fiveBrush)
                {
                    m_ActiveRegion.Background = m_fiveBrush;
                    m_PlayHead.Fill = m_playheadFiveBrush;
                }
            } 
            else if (m_ActiveRegion.Background != m_normalBrush)
            {
                // all other conditions
                m_ActiveRegion.Background = m_normalBrush;
                m_PlayHead.Fill = m_playheadNormalBrush;
            }
            
            // The range is read straight from the dependency properties; a range of 0.0000001 or
            // less leaves the playhead at the left edge.
            double range = (double)GetValue(MaximumProperty) - (double)GetValue(MinimumProperty);

            Thickness actualMargin = m_PlayHead.Margin;
            int playHeadWidth = (int)m_PlayHead.ActualWidth;
            actualMargin.Left = 0;

            if (range > 0.0000001)
            {
                // With Value 50, a 210-pixel track, a 10-pixel playhead and range 100, the margin
                // is 50 * 200 / 100 = 100 pixels.
                actualMargin.Left = Value * (m_BottomTrack.ActualWidth - playHeadWidth) / range;
            }

            m_PlayHead.Margin = actualMargin;
        }

        /// <summary>
        /// Toggles the suppression described on isVisualUpdatesDisabled.
        /// </summary>
        public void SetVisualUpdatesDisabled(bool val)
        {
            isVisualUpdatesDisabled = val;
        }

        /// <summary>
        /// True while a captured drag is in progress.
        /// </summary>
        public bool GetIsDragging()
        {
            return _IsDragging;
        }

        /// <summary>
        /// This function sets up the margins and calls for a potential invalidate of the track
        /// </summary>
        public void HandleIOPointsChanged()
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            if (m_BottomTrack == null)
                return;   // not loaded yet

            if (m_BottomTrack.ActualWidth <= 0)
                return;  // bail for 0 width

            // Each guard leaves the existing play-range margins untouched until the track has
            // width and the range is positive.
            if (Maximum - Minimum <= 0)
                return;  // wait for max and min to be set

            // Converts the points to fractions of the range: InPoint 20 and OutPoint 80 over range
            // 100 give a left fraction of 0.2 and a right fraction of 1 - 0.8 = 0.2.
            double totalPercentFromRight = OutPoint / (Maximum - Minimum);
            double totalPercentFromLeft = InPoint / (Maximum - Minimum);

            double left = totalPercentFromLeft;
            double right = 1 - totalPercentFromRight;

            // An OutPoint of zero or less removes the right margin, so the play range reaches the
            // right end of the track.
            if (OutPoint <= 0)
            {
                right = 0;
            }

            int playHeadWidth = (int)m_PlayHead.ActualWidth;

            // Margins use the track width minus the playhead width, the same span as the playhead
            // mapping; a 210-pixel track and 10-pixel playhead give 40 pixels on each side in the
            // example.
            double calcMarginLeft = left * (m_BottomTrack.ActualWidth - playHeadWidth);
            double calcMarginRight = right * (m_BottomTrack.ActualWidth - playHeadWidth);

            m_PlayRange.Margin = new Thickness(calcMarginLeft, 0, calcMarginRight, 0);

            // Forcing arrange, measure and a synchronous layout shows the new margins at once;
            // this is skipped while visual updates are disabled.
            if (isVisualUpdatesDisabled == false)
            {
                InvalidateArrange();
                InvalidateMeasure();
                UpdateLayout();
            }
        }

        #region Callbacks

        /// <summary>
        /// Method called when you change warning color display properties
        /// </summary>
        public static void OnWarningChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ScrubBar)o).HandleValueChanged();
        }

        /// <summary>
        /// Method called when you change Max/Min values
        /// </summary>
        public static void OnMinMaxChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ScrubBar)o).HandleIOPointsChanged();
            ((ScrubBar)o).HandleNewWidth();
            ((ScrubBar)o).HandleValueChanged();
        }

        /// <summary>
        /// Method called when you change the In Point
        /// </summary>
        public static void OnInChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ScrubBar)o).HandleIOPointsChanged();
            ((ScrubBar)o).HandleNewWidth();

            // This write is not bracketed by m_SendValueChangedMessages here, so by itself it does
            // not raise ValueChangedByUser.
            if (((ScrubBar)o).m_ScrubWithIOChanges)
            {
                ((ScrubBar)o).Value = ((ScrubBar)o).InPoint;
            }

            // InChanged carries the old and new in points from the property change, not the Value.
            if (((ScrubBar)o).InChanged != null)
            {
                var args = new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue);
                ((ScrubBar)o).InChanged((ScrubBar)o, args);
            }
        }

        /// <summary>
        /// Method called when you change the Out Point
        /// </summary>
        public static void OnOutChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            // Value is saved before anything runs so PreserveValueOnOutChange can restore it at
            // the end.
            double oldValue = ((ScrubBar)o).Value;

            ((ScrubBar)o).HandleIOPointsChanged();

            // HandleValueChanged is called again afterwards because the warning colors depend on
            // OutPoint even when Value itself does not change.
            if (((ScrubBar)o).m_ScrubWithIOChanges)
            {
                ((ScrubBar)o).Value = ((ScrubBar)o).OutPoint;
            }

            ((ScrubBar)o).HandleValueChanged();
            ((ScrubBar)o).HandleNewWidth();

            // OutChanged handlers run before the restore, so with scrubbing on in/out changes they
            // observe Value sitting at the new out point.
            if (((ScrubBar)o).OutChanged != null)
            {
                var args = new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue);
                ((ScrubBar)o).OutChanged((ScrubBar)o, args);
            }

            // added for new master clip scrubbing
            if (((ScrubBar)o).PreserveValueOnOutChange)
            {
                ((ScrubBar)o).Value = oldValue;
            }
        }

        /// <summary>
        /// Method called when you change the Value
        /// </summary>
        public static void OnValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ScrubBar)o).HandleValueChanged();

            // HandleValueChanged has already clamped an out-of-range value through a nested
            // change, which reports the clamped value; this outer call then skips the out-of-range
            // one.
            if (((ScrubBar)o).ValueChangedByUser != null && (double)e.NewValue <= ((ScrubBar)o).Maximum && (double)e.NewValue >= ((ScrubBar)o).Minimum)
            {
                // Changes of 0.001 or less from the last reported value are dropped.
                if (Math.Abs((double)e.NewValue - ((ScrubBar)o).m_LastScrubbarValue) > 0.001)
                {
                    var args = new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue);
                    // Only user-bracketed changes are reported, and only they update
                    // m_LastScrubbarValue.
                    if (((ScrubBar)o).m_SendValueChangedMessages)
                    {
                        ((ScrubBar)o).ValueChangedByUser((ScrubBar)o, args);

                        ((ScrubBar)o).m_LastScrubbarValue = (double)e.NewValue;
                    }
                }
            }
        }
        #endregion

        private void HandleNewWidth()
        {

        }
        
        /// <summary>
        /// When the track is resized, the play-range margins and the playhead position are
        /// recomputed for the new width.
        /// </summary>
        private void BottomTrack_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            HandleIOPointsChanged();
            HandleValueChanged();

            HandleNewWidth();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
