/*
 * Shows a time held in seconds as a timecode string in a WPF control, and lets the user change it
 * by dragging sideways, by typing into a popup text box, or by double-clicking to reset it.
 * Changes to Seconds, to the limits, to the multipliers and to several settings all go through
 * SecondsChangedCallBack. That callback re-clamps Seconds and limits redraws to about 15 per
 * second per control, using two static dictionaries shared by every instance. UpdateTCD then picks
 * the warning brush, sizes the progress bar and calls GenerateOutputString, which formats the text
 * for countdown, count-up or plain display and pushes it to this control and to each registered
 * slave. Slaves have IsSlave set, so their own callbacks return early and they only receive text
 * and brushes from their master. Brushes are resolved on Loaded, nothing is drawn until this
 * control or one of its slaves has loaded, and Cleanup removes the control from the shared
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Framework.UI;
using System.ComponentModel;
using System.Text;

namespace Components.UI.Controls
{
    public partial class TimeCodeDisplay : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by NotifyPropertyChanged; SecondsChangedCallBack uses it to announce
        /// DisplaySeconds, which has no dependency property that could signal its changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised from GenerateOutputString only when the computed validity differs from the stored
        /// IsTimeValid, so it fires on transitions and not on every redraw.
        /// </summary>
        public event EventHandler IsTimeValidChanged;

        /// <summary>
        /// Carries the new text. Raised when the text of this control or of any slave changed, or
        /// when UpdateTCD switched the brush and forced it.
        /// </summary>
        public event EventHandler<TimeDisplayChangedEventArgs> TimeChanged;

        /// <summary>
        /// Raised after changes the user starts: the end of a drag, a double-click reset, and text
        /// entry through SetSpeed. Assigning Seconds alone does not raise it.
        /// </summary>
        public event EventHandler TimeSetByUser;

        /// <summary>
        /// Caps redraws per control. A change within 1000 / 15 = 66 ms (integer division) of the
        /// last redraw is deferred by 1000.0 / 15 ≈ 66.7 ms instead of being drawn at once.
        /// </summary>
        private const int DisplayUpdateHz = 15;

        #region TimecodeBrush

        /// <summary>
        /// The warning band the text is drawn in. UpdateTCD and AddSlave set it, and a master
        /// copies its value onto each slave. Because it starts at None, the first UpdateTCD always
        /// assigns a real brush.
        /// </summary>
        private TimecodeBrush _TimecodeBrush = TimecodeBrush.None;
        public TimecodeBrush  TimecodeBrush
        {
            get { return _TimecodeBrush; }
            private set { _TimecodeBrush = value; }
        }        

        #endregion TimecodeBrush

        /// <summary>
        /// Set by GenerateOutputString: true when FrameRate is positive and the time is not
        /// double.MaxValue, false otherwise.
        /// </summary>
        public bool IsTimeValid
        {
            get { return (bool)GetValue(IsTimeValidProperty); }
            set { SetValue(IsTimeValidProperty, value); }
        }

        /// <summary>
        /// When true, SetSpeed maps the single letters s, m and f typed into the popup onto fixed
        /// strings before parsing.
        /// </summary>
        public bool AllowTextSpeed
        {
            get { return (bool)GetValue(AllowTextSpeedProperty); }
            set { SetValue(AllowTextSpeedProperty, value); }
        }

        /// <summary>
        /// Lookup from a Seconds value to text shown in place of the computed timecode. Keys
        /// compare by double equality, so a value must match exactly to be replaced.
        /// </summary>
        public Dictionary<double, string> TimeCodeOverrides
        {
            get { return (Dictionary<double, string>)GetValue(TimeCodeOverridesProperty); }
            set { SetValue(TimeCodeOverridesProperty, value); }
        }

        /// <summary>
        /// These fields are assigned in the static constructor, together with their change
        /// callbacks, rather than inline.
        /// </summary>
        public static DependencyProperty MouseSensitivityProperty;
        public static DependencyProperty FrameRateProperty;
        public static DependencyProperty SecondsProperty;
        public static DependencyProperty OutputStringProperty;
        public static DependencyProperty MaximumProperty;
        public static DependencyProperty MinimumProperty;
        public static DependencyProperty IsCountdownProperty;
        public static DependencyProperty CanCountdownProperty;
        public static DependencyProperty HasSliderProperty;
        public static DependencyProperty TrimWhiteSpaceProperty;
        public static DependencyProperty CanScrubProperty;
        public static DependencyProperty WarningColorEnabledProperty;
        public static DependencyProperty IsWarningColorOnProperty;
        public static DependencyProperty DisplayOnlyProperty;
        public static DependencyProperty CountsUpFromMinimumProperty;
        public static DependencyProperty AlwaysDisplaysFullTimeCodeProperty;
        public static DependencyProperty IsSlaveProperty;
        public static DependencyProperty AllowsTextEntryProperty;
        public static DependencyProperty UsePlaylistDurationProperty;
        public static DependencyProperty FlashDisplayProperty;
        public static DependencyProperty HasContextMenuProperty;
        // For a TSR TCD, this is the multiplier used to get the TOD playback time from display time
        public static DependencyProperty DisplayMultiplierProperty;
        // For a TSR TCD, this is the multiplier used to get the TOD multiplier from the user defined warning times
        public static DependencyProperty WarningMultiplierProperty;
        // brush of the currently displayed time text
        public static readonly DependencyProperty CurrentForegroundColorProperty = DependencyProperty.Register("CurrentForegroundColor", typeof(Brush), typeof(TimeCodeDisplay),
            new UIPropertyMetadata(new SolidColorBrush(Color.FromRgb(0xE7, 0xE7, 0xE7)), new PropertyChangedCallback(CurrentForegroundColorChanged)));

        /// <summary>
        /// Defaults to false, so a control that has not yet produced text counts as invalid.
        /// </summary>
        public static readonly DependencyProperty IsTimeValidProperty = DependencyProperty.Register("IsTimeValid", typeof(bool), typeof(TimeCodeDisplay), new PropertyMetadata(false));

        public static readonly DependencyProperty AllowTextSpeedProperty = DependencyProperty.Register("AllowTextSpeed", typeof(bool), typeof(TimeCodeDisplay), new UIPropertyMetadata(false));

        public static readonly DependencyProperty TimeCodeOverridesProperty = DependencyProperty.Register("TimeCodeOverrides", typeof(Dictionary<double, string>),
            typeof(TimeCodeDisplay), new UIPropertyMetadata(new Dictionary<double, string>()));

        public static readonly DependencyProperty FSizeProperty = DependencyProperty.Register("FSize", typeof(int), typeof(TimeCodeDisplay), new UIPropertyMetadata(11));

        /// <summary>
        /// Raises PropertyChanged for plain CLR properties; the null check skips the call when no
        /// handler is attached.
        /// </summary>
        protected void NotifyPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Registers the remaining dependency properties. Maximum, Minimum, Seconds and both
        /// multipliers route changes to SecondsChangedCallBack, and Seconds is also coerced into
        /// the calculated limits. IsCountdown, WarningColorEnabled, UsePlaylistDuration and
        /// IsWarningColorOn go through OnSettingsChanged to the same redraw. FrameRate defaults to
        /// -1, which GenerateOutputString treats as having no valid time until a positive rate is
        /// set.
        /// </summary>
        static TimeCodeDisplay()
        {
            // Maximum defaults to double.MaxValue, so until a caller sets it the slider fraction
            // Seconds / CalculatedMaximum stays near zero.
            PropertyMetadata maxData = new PropertyMetadata(double.MaxValue, new PropertyChangedCallback(SecondsChangedCallBack));
            MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(TimeCodeDisplay), maxData);

            PropertyMetadata minData = new PropertyMetadata(0.0, new PropertyChangedCallback(SecondsChangedCallBack));
            MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(TimeCodeDisplay), minData);

            PropertyMetadata sensMetadata = new PropertyMetadata(5.0);
            MouseSensitivityProperty = DependencyProperty.Register("MouseSensitivity", typeof(double), typeof(TimeCodeDisplay), sensMetadata);

            PropertyMetadata frmaeRate = new PropertyMetadata(-1.0, new PropertyChangedCallback(FrameRateChangedCallBack));
            FrameRateProperty = DependencyProperty.Register("FrameRate", typeof(double), typeof(TimeCodeDisplay), frmaeRate);

            // The coerce callback runs on every set of Seconds, and SecondsChangedCallBack runs it
            // again when a limit or multiplier changes.
            PropertyMetadata secondsData = new PropertyMetadata(0.0, new PropertyChangedCallback(SecondsChangedCallBack), new CoerceValueCallback(CoerceSeconds));
            SecondsProperty = DependencyProperty.Register("Seconds", typeof(double), typeof(TimeCodeDisplay), secondsData);

            PropertyMetadata outputData = new PropertyMetadata(String.Empty);
            OutputStringProperty = DependencyProperty.Register("OutputString", typeof(string), typeof(TimeCodeDisplay), outputData);

            PropertyMetadata isCowntdownData = new PropertyMetadata(true, new PropertyChangedCallback(OnSettingsChanged));
            IsCountdownProperty = DependencyProperty.Register("IsCountdown", typeof(bool), typeof(TimeCodeDisplay), isCowntdownData);

            PropertyMetadata enableSound = new PropertyMetadata(true, OnSettingsChanged);
            WarningColorEnabledProperty = DependencyProperty.Register("WarningColorEnabled", typeof(bool), typeof(TimeCodeDisplay), enableSound);

            PropertyMetadata usePlatListMD = new PropertyMetadata(true, OnSettingsChanged);
            UsePlaylistDurationProperty = DependencyProperty.Register("UsePlaylistDuration", typeof(bool), typeof(TimeCodeDisplay), usePlatListMD);

            PropertyMetadata hasSlider = new PropertyMetadata(true);
            HasSliderProperty = DependencyProperty.Register("HasSlider", typeof(bool), typeof(TimeCodeDisplay), hasSlider);

            PropertyMetadata trimWhiteSpace = new PropertyMetadata(false);
            TrimWhiteSpaceProperty = DependencyProperty.Register("TrimWhiteSpace", typeof(bool), typeof(TimeCodeDisplay), trimWhiteSpace);

            PropertyMetadata canScrub = new PropertyMetadata(true);
            CanScrubProperty = DependencyProperty.Register("CanScrub", typeof(bool), typeof(TimeCodeDisplay), canScrub);

            PropertyMetadata canCountDown = new PropertyMetadata(false);
            CanCountdownProperty = DependencyProperty.Register("CanCountdown", typeof(bool), typeof(TimeCodeDisplay), canCountDown);

            PropertyMetadata displayOnly = new PropertyMetadata(false);
            DisplayOnlyProperty = DependencyProperty.Register("DisplayOnly", typeof(bool), typeof(TimeCodeDisplay), displayOnly);

            PropertyMetadata isWarningOn = new PropertyMetadata(false, new PropertyChangedCallback(OnSettingsChanged));
            IsWarningColorOnProperty = DependencyProperty.Register("IsWarningColorOn", typeof(bool), typeof(TimeCodeDisplay), isWarningOn);

            PropertyMetadata countsUpFromMinimum = new PropertyMetadata(false);
            CountsUpFromMinimumProperty = DependencyProperty.Register("CountsUpFromMinimum", typeof(bool), typeof(TimeCodeDisplay), countsUpFromMinimum);

            PropertyMetadata alwaysDisplaysFullTimecode = new PropertyMetadata(true);
            AlwaysDisplaysFullTimeCodeProperty = DependencyProperty.Register("AlwaysDisplaysFullTimeCode", typeof(bool), typeof(TimeCodeDisplay), alwaysDisplaysFullTimecode);

            PropertyMetadata isSlave = new PropertyMetadata(false);
            IsSlaveProperty = DependencyProperty.Register("IsSlave", typeof(bool), typeof(TimeCodeDisplay), isSlave);

            PropertyMetadata allowsTextEntry = new PropertyMetadata(true);
            AllowsTextEntryProperty = DependencyProperty.Register("AllowsTextEntry", typeof(bool), typeof(TimeCodeDisplay), allowsTextEntry);

            PropertyMetadata flashMetadata = new PropertyMetadata(false, new PropertyChangedCallback(FlashChangedCallBack));
            FlashDisplayProperty = DependencyProperty.Register("FlashDisplay", typeof(bool), typeof(TimeCodeDisplay), flashMetadata);

            PropertyMetadata hasContextMenu = new PropertyMetadata(false);
            HasContextMenuProperty = DependencyProperty.Register("HasContextMenu", typeof(bool), typeof(TimeCodeDisplay), hasContextMenu);

            PropertyMetadata displayMultiplierData = new PropertyMetadata(1.0, new PropertyChangedCallback(SecondsChangedCallBack));
            DisplayMultiplierProperty = DependencyProperty.Register("DisplayMultiplier", typeof(double), typeof(TimeCodeDisplay), displayMultiplierData);

            PropertyMetadata warningMultiplierData = new PropertyMetadata(1.0, new PropertyChangedCallback(SecondsChangedCallBack));
            WarningMultiplierProperty = DependencyProperty.Register("WarningMultiplier", typeof(double), typeof(TimeCodeDisplay), warningMultiplierData);
        }
        /// <summary>
        /// UsePlaylistDuration is copied from the shared static default before InitializeComponent.
        /// In the designer, the event hooks and the pulse storyboard lookup are skipped.
        /// UpdateFlashState later starts and stops the storyboard found here among resources
        /// reachable from TheStaticTextBox.
        /// </summary>
        public TimeCodeDisplay()
        {
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                UsePlaylistDuration = TimeCodeDisplay.ms_DoAllUsePlaylistDuration;
            }
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // These capture hooks keep the shared MouseCaptureHandler in step with this
                // control, and the drag code reads that record.
                LostMouseCapture += new MouseEventHandler(OnLostMouseCapture);
                GotMouseCapture += new MouseEventHandler(OnGotMouseCapture);
                IsVisibleChanged += new DependencyPropertyChangedEventHandler(OnIsVisibleChanged);
                FlashStoryboard = this.TheStaticTextBox.TryFindResource("TimeCodeDisplay_Pulse_Storyboard") as Storyboard;
            }
        }
        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Should this only be used for display?  Prevents control from greying out when not HitTestVisible")]
        public bool DisplayOnly
        {
            get { return (bool)GetValue(DisplayOnlyProperty); }
            set { SetValue(DisplayOnlyProperty, value); }
        }

        #region clamping

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Minimum value of timecode in seconds")]
        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Maximum value of timecode in seconds")]
        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        #endregion 

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Mouse Sensitivity normally between 1.0 and 10.0")]
        public double MouseSensitivity
        {
            get { return (double)GetValue(MouseSensitivityProperty); }
            set { SetValue(MouseSensitivityProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Set the FrameRate to convert to the proper timecode")]
        public double FrameRate
        {
            get { return (double)GetValue(FrameRateProperty); }
            set { SetValue(FrameRateProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Set the current time in seconds.")]
        public double Seconds
        {
            get { return (double)GetValue(SecondsProperty); }
            set { SetValue(SecondsProperty, value); }
        }

        /// <summary>
        /// readonly multiplied result of Seconds
        /// </summary>
        public double DisplaySeconds
        {
            // Seconds is kept in internal units; this is the value shown. For example, Seconds 30
            // with DisplayMultiplier 2 gives 60. Its change is signalled through PropertyChanged
            // at the end of SecondsChangedCallBack.
            get { return DisplayMultiplier * (Double)GetValue(SecondsProperty); }
        }

        /// <summary>
        ///  calculates maximum using display time instead of Seconds.  used in all internal calcualtions
        /// </summary>
        public double CalculatedMaximum
        {
            get
            {
                // Maximum is given in display time and divided back into Seconds units: Maximum
                // 120 with DisplayMultiplier 2 gives 60. A zero multiplier falls back to the raw
                // Maximum, avoiding a division by zero.
                if (DisplayMultiplier != 0)
                {
                    return Maximum / DisplayMultiplier;
                }
                else
                {
                    return Maximum;
                }
            }
        }

        /// <summary>
        ///  calculates Minimum using display time instead of Seconds.  used in all internal calcualtions
        /// </summary>
        public double CalculatedMinimum
        {
            get
            {
                // Same conversion as CalculatedMaximum: Minimum 10 with multiplier 2 gives 5.
                if (DisplayMultiplier != 0)
                {
                    return Minimum / DisplayMultiplier;
                }
                else
                {
                    return Minimum;
                }
            }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Time Displayed.")]
        public string OutputString
        {
            // Written only by SetText, which compares first, so bindings see a change only when
            // the text actually differs.
            get { return (string)GetValue(OutputStringProperty); }
            set { SetValue(OutputStringProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Should this have a textslider?")]
        public bool HasSlider
        {
            get { return (bool)GetValue(HasSliderProperty); }
            set { SetValue(HasSliderProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Is whitespace trimmed to center the text?")]
        public bool TrimWhiteSpace
        {
            get { return (bool)GetValue(TrimWhiteSpaceProperty); }
            set { SetValue(TrimWhiteSpaceProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Should this scrub-a-dub?")]
        public bool CanScrub
        {
            get { return (bool)GetValue(CanScrubProperty); }
            set { SetValue(CanScrubProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Can the user right click this control to make it countdown?")]
        public bool CanCountdown
        {
            get { return (bool)GetValue(CanCountdownProperty); }
            set { SetValue(CanCountdownProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Should we start counting up at 0:00 from the minimum?")]
        public bool CountsUpFromMinimum
        {
            // When not counting down, the display shows Seconds minus CalculatedMinimum, so
            // Minimum itself reads as zero. SetSpeed adds the minimum back to typed text.
            get { return (bool)GetValue(CountsUpFromMinimumProperty); }
            set { SetValue(CountsUpFromMinimumProperty, value); }
        }

        public bool AlwaysDisplaysFullTimeCode
        {
            get { return (bool)GetValue(AlwaysDisplaysFullTimeCodeProperty); }
            set { SetValue(AlwaysDisplaysFullTimeCodeProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Is this TimecodeDisplay a Slave of another?  If true, will ignore SecondsChanged")]
        public bool IsSlave
        {
            // Set by AddSlave and cleared by RemoveSlave or ClearSlaves. While it is true,
            // SecondsChangedCallBack returns right after coercion and GenerateOutputString returns
            // at once, so the text comes only from the master's SetText calls.
            get { return (bool)GetValue(IsSlaveProperty); }
            set { SetValue(IsSlaveProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Does this TimecodeDisplay allow entering timecode with the keyboard?")]
        public bool AllowsTextEntry
        {
            get { return (bool)GetValue(AllowsTextEntryProperty); }
            set { SetValue(AllowsTextEntryProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Is the time display flashing? If true, flashing animation is turned on.")]
        public bool FlashDisplay
        {
            get { return (bool)GetValue(FlashDisplayProperty); }
            set { SetValue(FlashDisplayProperty, value); }
        }

        [CategoryAttribute("ZennoNia")]
        [DescriptionAttribute("Linking font size")]
        public int FSize
        {
            get { return (int)GetValue(FSizeProperty); }
            set { SetValue(FSizeProperty, value); }
        }

        public bool HasContextMenu
        {
            get { return (bool)GetValue(HasContextMenuProperty); }
            set { SetValue(HasContextMenuProperty, value); }
        }

        /// <summary>
        /// Takes effect only together with CanCountdown; GenerateOutputString and SetSpeed both
        /// test IsCountdown &amp;&amp; CanCountdown.
        /// </summary>
        public bool IsCountdown
        {
            get { return (bool)GetValue(IsCountdownProperty); }
            set { SetValue(IsCountdownProperty, value); }
        }

        /// <summary>
        /// Warning brushes apply only when this and WarningColorEnabled are both true; see
        /// UpdateTCD.
        /// </summary>
        public bool IsWarningColorOn
        {
            get { return (bool)GetValue(IsWarningColorOnProperty); }
            set { SetValue(IsWarningColorOnProperty, value);}
        }

        public bool UsePlaylistDuration
        {
            get { return (bool)GetValue(UsePlaylistDurationProperty); }
            set { SetValue(UsePlaylistDurationProperty, value); }
        }

        public bool WarningColorEnabled
        {
            get { return (bool)GetValue(WarningColorEnabledProperty); }
            set { SetValue(WarningColorEnabledProperty, value); }
        }

        /// <summary>
        /// Its change callback copies the brush onto TheStaticTextBox. UpdateTCD and AddSlave
        /// assign it.
        /// </summary>
        public Brush CurrentForegroundColor
        {
            get { return (Brush)GetValue(CurrentForegroundColorProperty); }
            set { SetValue(CurrentForegroundColorProperty, value); }
        }

        public double DisplayMultiplier
        {
            get { return (double)GetValue(DisplayMultiplierProperty); }
            set { SetValue(DisplayMultiplierProperty, value); }
        }

        public double WarningMultiplier
        {
            get { return (double)GetValue(WarningMultiplierProperty); }
            set { SetValue(WarningMultiplierProperty, value); }
        }
        /// <summary>
        /// True between StartDragging and StopDragging, that is, once the pointer has moved past
        /// the 3-pixel threshold and capture was taken.
        /// </summary>
        public bool GetIsDragging()
        {
            return m_isDragging;
        }

        public void ForceUpdate()
        {
            // Reuses the throttled redraw path with empty event args, which the callback never
            // reads. A forced update can therefore still be deferred by up to one update period.
            SecondsChangedCallBack(this, new DependencyPropertyChangedEventArgs());
        }

        /// <summary>
        /// The sentinel double.MinValue means no default yet. The first SecondsChangedCallBack
        /// stores the Seconds it sees, and a double-click restores it.
        /// </summary>
        double m_DefaultValue = Double.MinValue;        
        /// <summary>
        /// Set on the first Loaded and cleared by Cleanup; UpdateTCD draws nothing unless this
        /// control or one of its slaves has it set.
        /// </summary>
        bool m_Loaded = false;
        Storyboard FlashStoryboard;
        /// <summary>
        /// Resolved from resources on the first Loaded and released by Cleanup. UpdateTCD hands the
        /// matching brush to this control and to its slaves.
        /// </summary>
        Brush m_tenBrush;
        Brush m_fiveBrush;
        Brush m_normalBrush;

        void UpdateFlashState()
        {
            if (FlashDisplay)
            {
                // Begins as controllable, so that Stop can later halt the animation on this
                // control.
                FlashStoryboard.Begin(this, true);
            }
            else
            {
                FlashStoryboard.Stop(this);
            }
        }
        static void FlashChangedCallBack(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Reacts to FlashDisplay changes by starting or stopping the pulse animation.
            TimeCodeDisplay tcd = (TimeCodeDisplay)sender;
            tcd.UpdateFlashState();
        }
        
        /// <summary>
        /// Anything that wants us to make a valid string should come through here
        /// </summary>
        /// <param name="seconds"></param>
        /// <param name="forceChange"></param>
        void GenerateOutputString(double seconds, bool forceChange)
        {
            // Builds the text for a Seconds value and hands it to this control and to every slave.
            // Countdown example: CalculatedMaximum 60, seconds 45, DisplayMultiplier 1 gives 15
            // seconds formatted, then prefixed with "-".
            String newOutputString = "";
            // genreate output string                        
            bool isCountingDown = IsCountdown && CanCountdown;

            // Slaves never format. The return comes before the validity update, so a slave's
            // IsTimeValid is not changed here.
            if (IsSlave)
            {
                return;
            }

            bool isTimeValid = false;
            // The time is valid only for a positive FrameRate (the default -1 is not) and a time
            // other than double.MaxValue. Otherwise the text is empty and IsTimeValid becomes
            // false.
            if (FrameRate > 0 && seconds != double.MaxValue)
            {
                // An override takes priority over countdown and count-up. Its text is used as is,
                // apart from the trim and minus sign applied below.
                if (TimeCodeOverrides != null && TimeCodeOverrides.Count > 0 && TimeCodeOverrides.ContainsKey(seconds))
                {
                    newOutputString = TimeCodeOverrides[seconds];
                    isTimeValid = true;
                }
                else
                {
                    double secondsToUse = 0;
                    // Countdown shows the time left to CalculatedMaximum. Count-up shows the time
                    // since CalculatedMinimum: with minimum 10 and seconds 25 it shows 15.
                    if (isCountingDown)
                    {
                        secondsToUse = CalculatedMaximum - seconds;
                    }
                    else if (CountsUpFromMinimum)
                    {
                        secondsToUse = (seconds - CalculatedMinimum);
                    }
                    else
                    {
                        secondsToUse = seconds;
                    }
                    // calculate output string
                    // add display multiplier, any conversions applied in string are in display time
                    secondsToUse *= DisplayMultiplier;
                    // The differences are taken in Seconds units before multiplying. So with
                    // multiplier 2, CalculatedMaximum 60 and seconds 45, the countdown formats 30
                    // display seconds at FrameRate through TimeCodeUtilities.
                    newOutputString = new StringBuilder(TimeCodeUtilities.TrimTimeString(TimeCodeUtilities.ConvertSecondsToString(secondsToUse, FrameRate))).ToString();
                    isTimeValid = true;
                }
            }
            else
            {
                newOutputString = "";
            }

            // Compares before assigning, so IsTimeValidChanged fires only on a real transition.
            if (isTimeValid != IsTimeValid)
            {
                IsTimeValid = isTimeValid;

                if (IsTimeValidChanged != null)
                {
                    IsTimeValidChanged(this, EventArgs.Empty);
                }
            }

            // A countdown that reads zero gets no minus sign. A string such as "00:00:00" stays
            // unsigned, while any nonzero digit gets the "-" prefix.
            newOutputString = newOutputString.Trim();
            if (isCountingDown && !IsZero(newOutputString))
            {
                newOutputString = "-" + newOutputString;
            }

            // The non-short-circuit | makes every slave's SetText run even after one has reported
            // a change. The event fires if any text changed, or if the caller forces it; UpdateTCD
            // forces it on a brush change.
            bool flag = SetText(newOutputString);
            foreach (TimeCodeDisplay slave in m_SlaveList)
            {
                flag = slave.SetText(newOutputString) | flag;
            }
            if (flag || forceChange)
            {
                if (TimeChanged != null)
                {
                    TimeDisplayChangedEventArgs args = new TimeDisplayChangedEventArgs(newOutputString);
                    TimeChanged(this, args);
                }
            }
        }

        bool IsZero(string newOutputString)
        {
            // Returns true for a non-empty string made only of '0', spaces, ':', '.' and ';', such
            // as "00:00;00". An empty string gives false, and a digit such as '5' gives false.
            StringBuilder sb = new StringBuilder(newOutputString);
            if (sb.Length < 1)
            {
                return false;
            }
            int i = 0;
            while (i < sb.Length)
            {
                char ch = sb[i];
                if (ch == '0' || ch == ' ' || ch == ':' || ch == '.' || ch == ';')
                {
                    i++;
                    continue;
                }
                else
                {
                    int ascii = Convert.ToInt32(ch);
                    if (ascii > 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #region Callbacks
        static object CoerceSeconds(DependencyObject d, object value)
        {
            // Clamps to CalculatedMinimum..CalculatedMaximum. The minimum is applied last, so it
            // wins if the limits cross: with min 10, max 5 and value 7, the result is first 5 and
            // then 10.
            TimeCodeDisplay tcd = (TimeCodeDisplay)d;
            double newValue = (double)value;

            if (newValue > tcd.CalculatedMaximum)
            {
                newValue = tcd.CalculatedMaximum;
            }
            if (newValue < tcd.CalculatedMinimum)
            {
                newValue = tcd.CalculatedMinimum;
            }
            return newValue;
        }
        // time of the last display update of each TCD
        static Dictionary<TimeCodeDisplay, DateTime> _LastUpdates = new Dictionary<TimeCodeDisplay, DateTime>();
        // pending deferred display update of each TCD
        static Dictionary<TimeCodeDisplay, Framework.UI.DeferredAction> _DeferredUpdates = new Dictionary<TimeCodeDisplay, Framework.UI.DeferredAction>();
        static void SecondsChangedCallBack(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // This is the shared entry point for changes to Seconds, the limits, the multipliers
            // and the settings, and for ForceUpdate. It re-coerces Seconds first, so a lowered
            // Maximum pulls the current value inside it, then throttles UpdateTCD per control.
            TimeCodeDisplay tcd = (TimeCodeDisplay)sender;
            tcd.CoerceValue(SecondsProperty);
            // The first call captures the double-click default; Seconds has already been coerced,
            // so the default is within the limits in force at that moment.
            if (tcd.m_DefaultValue == double.MinValue)
            {
                tcd.m_DefaultValue = tcd.Seconds;
            }

            // Slaves return before the throttle and before the DisplaySeconds notification.
            if (tcd.IsSlave) // will be called from outside
            {
                return;
            }
            double timeSinceUpdateMillis;
            DateTime now = DateTime.Now;
            var sendUpdateNow = false;
            // if the TCD is one we haven't seen yet, send the update immediately; if we have seen it,
            // send it now when enough time has passed since the last update, otherwise defer it
            if (_LastUpdates.ContainsKey(tcd))
            {
                // Example: last redraw at t = 0. A change at t = 30 ms is deferred, while one at t
                // = 80 ms exceeds 66 ms and draws at once.
                timeSinceUpdateMillis = now.Subtract(_LastUpdates[tcd]).TotalMilliseconds;
                if (timeSinceUpdateMillis > (1000 / TimeCodeDisplay.DisplayUpdateHz))
                {
                    sendUpdateNow = true;
                }
                else
                {
                    // One deferred action per control is created when first needed and then
                    // reused. Its body runs UpdateTCD through InvokeIfNecessary and records its
                    // own time, so later changes are measured from it.
                    if (!_DeferredUpdates.ContainsKey(tcd))
                        _DeferredUpdates[tcd] = DeferredAction.Create(
                            new Action(delegate()
                            {
                                Framework.UI.NetUtilities.InvokeIfNecessary(
                                    () =>
                                    {
                                        TimeCodeDisplay.UpdateTCD(tcd);
                                        _LastUpdates[tcd] = DateTime.Now;
                                    }
                                );
                            }), null
                    );
                    // Each throttled change calls Defer again with one period of 1000.0 / 15 ≈
                    // 66.7 ms.
                    _DeferredUpdates[tcd].Defer(TimeSpan.FromMilliseconds(1000.0 / TimeCodeDisplay.DisplayUpdateHz));

                }
            }
            else
            {
                sendUpdateNow = true;
            }

            if (sendUpdateNow)
            {
                // An immediate redraw stops any pending deferred one, so the same state is not
                // drawn twice in quick succession.
                TimeCodeDisplay.UpdateTCD(tcd);
                _LastUpdates[tcd] = now;
                if (_DeferredUpdates.ContainsKey(tcd) && _DeferredUpdates[tcd].IsCurrentlyDeferring())
                {
                    _DeferredUpdates[tcd].Stop();
                }
            }

            // Raised on every non-slave call, whether deferred or not, so DisplaySeconds bindings
            // read the new value at once.
            tcd.NotifyPropertyChanged("DisplaySeconds");
        }

        static void CurrentForegroundColorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            TimeCodeDisplay tcd = (TimeCodeDisplay)sender;
            // Keeps the visible text's brush in step with CurrentForegroundColor, including when a
            // master assigns it to a slave.
            tcd.TheStaticTextBox.Foreground = tcd.CurrentForegroundColor;
        }
        #endregion Callbacks

        bool IsThisOrAnySlaveLoaded()
        {
            // Recurses through slaves, so a loaded display anywhere below this one in the slave
            // chain is enough to allow drawing.
            if (m_Loaded)
            {
                return true;
            }
            foreach (TimeCodeDisplay slave in m_SlaveList)
            {
                if (slave.IsThisOrAnySlaveLoaded())
                {
                    return true;
                }
            }
            return false;
        }
        static void UpdateTCD(TimeCodeDisplay tcd)
        {
            // Redraws a non-slave control: it chooses the warning band, copies the brush to
            // slaves, sizes the progress bar and regenerates the text. Remaining time is
            // CalculatedMaximum - Seconds, compared against bands of 10 and 5 times
            // WarningMultiplier. With multiplier 1, 8 s left uses the ten brush, and 5 s or less
            // uses the five brush.
            if (!tcd.IsThisOrAnySlaveLoaded())
            {
                return;
            }

            bool needToChangeTextBrush = tcd.IsWarningColorOn && tcd.WarningColorEnabled;
            double tenSecsWarning = 10 * tcd.WarningMultiplier;
            double fiveSecsWarning = 5 * tcd.WarningMultiplier;
            bool needToRaiseSecondsPropertyChangedEvent = false;
            if (needToChangeTextBrush && (tcd.CalculatedMaximum - tcd.Seconds <= tenSecsWarning && tcd.CalculatedMaximum - tcd.Seconds > fiveSecsWarning))
            {
                // The brush is reassigned only on a band change or when the current brush is null.
                // That change is passed to GenerateOutputString to force TimeChanged even if the
                // text is unchanged.
                if (tcd.TimecodeBrush != TimecodeBrush.TenBrush || (tcd.CurrentForegroundColor == null))
                {
                    tcd.TimecodeBrush = TimecodeBrush.TenBrush;
                    tcd.CurrentForegroundColor = tcd.m_tenBrush;
                    foreach (TimeCodeDisplay slave in tcd.m_SlaveList)
                    {
                        slave.CurrentForegroundColor = tcd.m_tenBrush;
                        slave.TimecodeBrush = TimecodeBrush.TenBrush;
                    }
                    needToRaiseSecondsPropertyChangedEvent = true;
                }
            }
            else if (needToChangeTextBrush && (tcd.CalculatedMaximum - tcd.Seconds <= fiveSecsWarning))
            {
                if (tcd.TimecodeBrush != TimecodeBrush.FiveBrush || (tcd.CurrentForegroundColor == null))
                {
                    tcd.TimecodeBrush = TimecodeBrush.FiveBrush;
                    tcd.CurrentForegroundColor = tcd.m_fiveBrush;
                    foreach (TimeCodeDisplay slave in tcd.m_SlaveList)
                    {
                        slave.CurrentForegroundColor = tcd.m_fiveBrush;
                        slave.TimecodeBrush = TimecodeBrush.FiveBrush;
                    }
                    needToRaiseSecondsPropertyChangedEvent = true;
                }
            }

            else
            {
                if (tcd.TimecodeBrush != TimecodeBrush.NormalBrush || (tcd.CurrentForegroundColor == null))
                {
                    tcd.TimecodeBrush = TimecodeBrush.NormalBrush;
                    tcd.CurrentForegroundColor = tcd.m_normalBrush;
                    foreach (TimeCodeDisplay slave in tcd.m_SlaveList)
                    {
                        slave.CurrentForegroundColor = tcd.m_normalBrush;
                        slave.TimecodeBrush = TimecodeBrush.NormalBrush;
                    }
                    needToRaiseSecondsPropertyChangedEvent = true;
                }
            }

            if (tcd.HasSlider)
            {
                // if maximum is not set or seconds is not set
                if (tcd.CalculatedMaximum <= 0 || tcd.Seconds < 0)
                {
                    tcd.rectangle2.Width = 0.0;
                }
                else if (tcd.Seconds > tcd.CalculatedMaximum && tcd.CalculatedMaximum >= 0)
                {
                    tcd.rectangle2.Width = tcd.rectangle1.ActualWidth;
                }
                else
                {
                    // rectangle2 is the filled part, scaled against rectangle1's actual width:
                    // Seconds 30 of CalculatedMaximum 120 on a 200-pixel track gives 50 pixels.
                    tcd.rectangle2.Width = (tcd.rectangle1.ActualWidth) * ((double)tcd.Seconds / (double)tcd.CalculatedMaximum);
                }
            }            

            tcd.GenerateOutputString(tcd.Seconds, needToRaiseSecondsPropertyChangedEvent);

            // Every redraw closes the text-entry popup, including redraws caused by Seconds
            // changing while the user is typing.
            if (tcd.ThePopup.IsOpen)
            {
                tcd.ThePopup.IsOpen = false;
            }
            
        }
    
        static void FrameRateChangedCallBack(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // A FrameRate change reformats the text through ForceUpdate, which takes the same
            // throttled path.
            TimeCodeDisplay tcd = (TimeCodeDisplay)sender;
            tcd.ForceUpdate();
        }
        #region popup stuff

        public TextBlock GetTextBox()
        {
            return TheStaticTextBox;
        }

        public void OnMouseEnter(object sender, MouseEventArgs e)
        {
            // The cursor shows what a left press will do: a horizontal resize cursor for
            // scrubbing, or an I-beam when only typing is possible. Disabled or display-only
            // controls clear it.
            if (!IsHitTestVisible || DisplayOnly)
            {
                Cursor = null;
                return;
            }

            if (CanScrub)
            {
                Cursor = Cursors.SizeWE;
            }
            else if (AllowsTextEntry)
            {
                Cursor = Cursors.IBeam;
            }
        }

        /// <summary>
        /// When the user double clicks reset the TCD to the default value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (DisplayOnly || !AllowsTextEntry)
            {
                return;
            }

            // Seconds goes through coercion, so the stored default is clamped to the current
            // limits. If no default was captured yet, double.MinValue is raised to
            // CalculatedMinimum.
            Seconds = m_DefaultValue;
            
            // Only raise the event when the user initiates a seconds change
            if (TimeSetByUser != null)
            {
                TimeSetByUser(this, new EventArgs());
            }
        }

        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            // Clears the shared record whenever capture is lost, by whatever means.
            MouseCaptureHandler.SetCapturedElement(null);
        }

        private void OnGotMouseCapture(object sender, MouseEventArgs e)
        {
            // Capture taken while the popup is open is not recorded, so OnMouseMove and
            // OnMouseLeftButtonUp do not treat it as a drag.
            if (!this.ThePopup.IsOpen)
            {
                MouseCaptureHandler.SetCapturedElement(this);
            }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible && MouseCaptureHandler.GetCapturedElement() == this)
            {
                // panels like vdwlt close when the user right-clicks on them, which can steal mouse capture
                // from the TimecodeDisplay causing Seconds to increment when it shouldn't, which in turn 
                // causes unexpected things to happen on the server side, including in some cases unexpected
                // jumps between cuts
                StopDragging();
            }
        }

        private void StartDragging(Point location)
        {
            // The location becomes the reference for the next move delta. CaptureMouse triggers
            // the GotMouseCapture handler, which records this control, so the second branch of
            // OnMouseMove takes over.
            this.m_mouseDownLocation = location;

            CaptureMouse();

            this.m_isDragging = true;

        }
       
        /// <summary>
        /// Restores the idle visual and drops the stored location so OnMouseMove stops stepping. It
        /// then releases capture, which clears the shared record through OnLostMouseCapture, and
        /// reports the drag as a user change.
        /// </summary>
        private void StopDragging()
        {
            ((FrameworkElement)this.FindName("DefaultVisual")).Visibility = System.Windows.Visibility.Visible;
            ((FrameworkElement)this.FindName("BackVisual")).Visibility = System.Windows.Visibility.Hidden;
            ((FrameworkElement)this.FindName("ForwardVisual")).Visibility = System.Windows.Visibility.Hidden;

            this.m_mouseDownLocation = null;

            ReleaseMouseCapture();

            this.m_isDragging = false;

            // Raised however the drag ended (button up, mouse leave or the control becoming
            // hidden), so listeners see the final dragged value.
            if (TimeSetByUser != null)
            {
                TimeSetByUser(this, new EventArgs());
            }
        }

        public virtual void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving while this control holds the recorded capture ends the drag and marks the
            // event handled.
            if (MouseCaptureHandler.GetCapturedElement() == this)
            {
                StopDragging();
                e.Handled = true;
            }
        }

        public void OnMouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            if (DisplayOnly)
            {
                return;
            }
            
            // A release after a drag ends it. A click with no drag, so no recorded capture, opens
            // the popup for typing, unless Shift is held or typing is turned off.
            if (MouseCaptureHandler.GetCapturedElement() == this)
            {
                
                StopDragging();
            }
            else if (AllowsTextEntry && !ThePopup.IsOpen && !(Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)))
            {
                ThePopup.IsOpen = true;
                TheTextBox.Focus();  
            }
        }

        #endregion popup stuff

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Brushes and slider visibility are set up only on the first load, but every load
            // forces a redraw, so the text reflects changes made while the control was unloaded.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            if (!m_Loaded)
            {
                m_tenBrush = (Brush)FindResource("10SecsLeftBrush");
                m_fiveBrush = (Brush)FindResource("5SecsLeftBrush");
                m_normalBrush = (Brush)FindResource("NormalTimecodeBrush");

                // With no slider, the fill is zeroed and the track made transparent; UpdateTCD
                // also skips resizing when HasSlider is false.
                if (!HasSlider)
                {
                    rectangle2.Width = 0;
                    rectangle1.Opacity = 0;
                }

                m_Loaded = true;
            }
            ForceUpdate();

        }

        public void Cleanup()
        {
            // Removes this control's entries from the static throttle dictionaries, stopping any
            // pending deferred redraw. It clears the loaded flag so UpdateTCD skips the control
            // until the next Loaded restores the brushes.
            m_tenBrush = null;
            m_fiveBrush = null;
            m_normalBrush = null;
            m_Loaded = false;
            _LastUpdates.Remove(this);
            if (_DeferredUpdates.ContainsKey(this))
            {
                _DeferredUpdates[this].Stop();
                _DeferredUpdates.Remove(this);
            }
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Cleanup runs only when the control is detached from its parent; an unload with a
            // parent still set keeps the throttle state.
            if (this.Parent == null)
            {
                Cleanup();
            }
        }

        public void OnMouseButtonDown(object sender, MouseEventArgs e)
        {
            if (DisplayOnly)
            {
                // just display the time
                return;
            }

            // A left press is ignored when scrubbing is off, so no location is stored and no drag
            // can begin.
            if (e.LeftButton == MouseButtonState.Pressed && !CanScrub)
            {
                return;
            }

            // The middle button only flips the static ms_AreAllCountingDown flag shared by all
            // displays. Other buttons store the press point that the drag threshold measures from.
            if (e.MiddleButton == MouseButtonState.Pressed)
            {
                TimeCodeDisplay.ms_AreAllCountingDown = !TimeCodeDisplay.ms_AreAllCountingDown;
                e.Handled = true;
            }
            else
            {
                this.m_mouseDownLocation = e.GetPosition(this);
            }

            e.Handled = true;
        }

        /// <summary>
        /// User is using the mouse to move the time
        /// </summary>
        public virtual void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Phase one: nothing is captured, the left button is held and a press was recorded.
            // Moving more than 3 pixels on either axis starts a drag, unless the popup's text box
            // is showing.
            if (MouseCaptureHandler.GetCapturedElement() == null && MouseButtonState.Pressed == e.LeftButton && m_mouseDownLocation.HasValue)
            {
                if (3.0 < Math.Abs(m_mouseDownLocation.Value.X - e.GetPosition(this).X)
                    || 3.0 < Math.Abs(m_mouseDownLocation.Value.Y - e.GetPosition(this).Y))
                {
                    if (CanScrub && !this.TheTextBox.IsVisible)
                    {
                        StartDragging(e.GetPosition(this));
                        return;
                    }
                }
            }

            // Phase two: each move steps Seconds by the horizontal distance since the previous
            // move; the arrow visuals show the direction.
            if ((MouseCaptureHandler.GetCapturedElement() == this) && (MouseButtonState.Pressed == e.LeftButton) && this.m_mouseDownLocation.HasValue)
            {
                bool oneframe = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl) || Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
                Point mouseCurrentLocation = e.GetPosition(this);

                double xdifference = mouseCurrentLocation.X - this.m_mouseDownLocation.Value.X;

                if (xdifference < 0)
                {
                    ((FrameworkElement)this.FindName("DefaultVisual")).Visibility = System.Windows.Visibility.Hidden;
                    ((FrameworkElement)this.FindName("BackVisual")).Visibility = System.Windows.Visibility.Visible;
                    ((FrameworkElement)this.FindName("ForwardVisual")).Visibility = System.Windows.Visibility.Hidden;
                }
                else if(xdifference > 0)
                {
                    ((FrameworkElement)this.FindName("DefaultVisual")).Visibility = System.Windows.Visibility.Hidden;
                    ((FrameworkElement)this.FindName("BackVisual")).Visibility = System.Windows.Visibility.Hidden;
                    ((FrameworkElement)this.FindName("ForwardVisual")).Visibility = System.Windows.Visibility.Visible;
                }

                double frameIncrement = 0;
                double secondsIncrement = 0;

                // Example: width 100, sensitivity 5 and 30 pixels to the right give 30 * 5 / (100
                // * 5 * 60) = 0.005, which times 100 is 0.5 s. With Ctrl or Shift held, the step
                // is 0.05 s.
                frameIncrement = xdifference * MouseSensitivity / (this.ActualWidth * 5 * 60);
                if (oneframe)
                {
                    // finer changes
                    frameIncrement /= 10;
                }


                secondsIncrement = frameIncrement * 100;
                // The sum is rounded to the nearest frame: at 25 fps, 10.51 s becomes
                // (long)(262.75 + 0.5) / 25 = 263 / 25 = 10.52 s.
                double newSeconds = Seconds + secondsIncrement;

                // round this to the closest frame
                // since we're dragging
                newSeconds = (long)(newSeconds * FrameRate + 0.5) / FrameRate;

                // Clamped here as well as by coercion; the maximum check is skipped when
                // CalculatedMaximum is negative.
                if (newSeconds < CalculatedMinimum)
                {
                    newSeconds = CalculatedMinimum;
                }

                if ((newSeconds > CalculatedMaximum) && (CalculatedMaximum >= 0))
                {
                    newSeconds = CalculatedMaximum;
                }
                Seconds = newSeconds;

                // If the control has left its presentation source during the set, the drag is
                // ended instead of continuing.
                if (PresentationSource.FromVisual(this) == null)
                {
                    StopDragging();
                    return;
                }
                // The reference point moves on each step, so the increment depends on each move's
                // distance, not on the total distance from the press.
                this.m_mouseDownLocation = e.GetPosition(this);
            }
        }

        private void ThePopup_Opened(object sender, EventArgs e)
        {
            // Selects everything so typing replaces it, and keeps the text for Escape to restore.
            this.TheTextBox.SelectAll();
            m_EscapeString = this.TheTextBox.Text;
        }

        private void ThePopup_Closed(object sender, EventArgs e)
        {
        }
        
        private void TheTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter, Return, Escape and Tab all close the popup; only Escape restores the saved
            // text first.
            if (e.Key == Key.Enter || e.Key == Key.Escape || e.Key == Key.Return || e.Key == Key.Tab)
            {
                if(e.Key == Key.Escape)
                    this.TheTextBox.Text = m_EscapeString;

                ThePopup.IsOpen = false;
            }
        }

        private void TheTextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            String result = ((TextBox)sender).Text;

            // Empty input restores the saved text and returns without closing the popup; any other
            // text is applied through SetSpeed.
            if (result.Length <= 0)
            {
                this.TheTextBox.Text = m_EscapeString;
                return;
            }

            result = SetSpeed(result);

            e.Handled = true;
            ThePopup.IsOpen = false;
        }


        public string SetSpeed(String str)
        {
            // Applies typed text as a new Seconds value by undoing GenerateOutputString's steps in
            // reverse: parse, divide by DisplayMultiplier, undo countdown or count-up, then clamp.
            // Example: counting down with CalculatedMaximum 60 and multiplier 1, "-10" loses its
            // sign, and if it parses to 10 the result is 50. Returns the input after the letter
            // and sign rewrites.
            if (AllowTextSpeed)
            {
                if (str.ToLower() == "s")
                {
                    str = "2.00";
                }
                else if (str.ToLower() == "m")
                {
                    str = "1.00";
                }
                else if (str.ToLower() == "f")
                {
                    str = "0.15";
                }
            }

            if (IsCountdown && CanCountdown)
            {
                // Countdown text is shown with a leading minus, so minus signs are removed before
                // parsing.
                str = str.Replace("-", "");
            }

            // The current Seconds is passed to the parser along with FrameRate.
            double timecodeToSet = TimeCodeUtilities.ConvertStringToSeconds(str, FrameRate, Seconds);

            // divide by the multiplier, since our display time is actually time of day, and we need to 
            // convert it to time relative to the start of the artist
            if (DisplayMultiplier > 0)
            {
                timecodeToSet /= DisplayMultiplier;
            }

            if (IsCountdown && CanCountdown)
            {
                timecodeToSet = CalculatedMaximum - timecodeToSet;
            }
            else if (CountsUpFromMinimum)
            {
                timecodeToSet += CalculatedMinimum;
            }

            if (timecodeToSet < CalculatedMinimum)
            {
                timecodeToSet = CalculatedMinimum;
            }

            if ((timecodeToSet > CalculatedMaximum) && (CalculatedMaximum >= 0))
            {
                timecodeToSet = CalculatedMaximum;
            }

            // Setting an equal value raises no change callback, so ForceUpdate redraws to replace
            // whatever the user typed with the formatted text.
            if (Seconds == timecodeToSet)
            {
                this.ForceUpdate();
            }
            else
            {
                Seconds = timecodeToSet;
            }

            if (this.TimeSetByUser != null)
            {
                this.TimeSetByUser(this, new EventArgs());
            }
            return str;
        }

        static void OnSettingsChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Lets display-setting changes reuse the throttled Seconds redraw path.
            TimeCodeDisplay.SecondsChangedCallBack(sender as TimeCodeDisplay, new DependencyPropertyChangedEventArgs());
        }

        public void OnVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // SetText writes to the text boxes only while the control is visible, so text
            // generated while hidden is pushed here when visibility returns.
            if ((e.NewValue as bool?) == true)
                SetText(this.OutputString);
        }

        private void OnMenuOpen(object sender, ContextMenuEventArgs e)
        {
            // don't bother showing the context menu when
            // (1) there is a slider
            // (2) when hit testing is disabled (usually the indicator is disabled so we don't want to show it)
            // (3) when there are no items inside the context menu
            // (4) when you set 'HasContextMenu' to false
            bool shouldDisable = this.HasSlider || !this.IsHitTestVisible || this.TheContextMenu.Items.Count == 0 || !HasContextMenu;
            // Disabling rather than cancelling leaves the menu attached but inert whenever any of
            // these conditions holds.
            TheContextMenu.IsEnabled = !shouldDisable;
        }

        /// <summary>
        /// Displays that mirror this one, filled by AddSlave. Each receives its text from
        /// GenerateOutputString and its brushes from UpdateTCD.
        /// </summary>
        List<TimeCodeDisplay> m_SlaveList = new List<TimeCodeDisplay>();

        public void AddSlave(TimeCodeDisplay slaveToAdd)
        {
            // IsSlave is set even when the display is already listed, but it is not added twice.
            // The forced update then pushes the current text to the new slave.
            slaveToAdd.IsSlave = true;
            if (!m_SlaveList.Contains(slaveToAdd))
            {
                m_SlaveList.Add(slaveToAdd);
                slaveToAdd.CurrentForegroundColor = CurrentForegroundColor;
                slaveToAdd.TimecodeBrush = TimecodeBrush;
            }

            ForceUpdate();
        }

        public void RemoveSlave(TimeCodeDisplay slaveToRemove)
        {
            // A null argument is ignored; a display not in the list still loses its slave flag.
            if (slaveToRemove != null)
            {
                slaveToRemove.IsSlave = false;
                if (m_SlaveList.Contains(slaveToRemove))
                {
                    m_SlaveList.Remove(slaveToRemove);
                }
            }
        }

        public void ClearSlaves(TimeCodeDisplay slaveToAdd)
        {
            // Takes every listed display out of slave mode, so each formats its own text again,
            // then empties the list.
            foreach (TimeCodeDisplay slave in m_SlaveList)
            {
                slave.IsSlave = false;
            }
            m_SlaveList.Clear();
        }

        String m_EscapeString;

        public bool SetText(String text)
        {
            // Updates OutputString only when the text differs, and reports whether it did. While
            // the control is visible, it also writes the static text; the edit box text and the
            // popup size are written only when that text box is showing.
            bool textChanged = OutputString != text;
            if (textChanged)
            {
                OutputString = text;
            }

            if (IsVisible)
            {
                TheStaticTextBox.Text = text;
                if (TheTextBox.IsVisible)
                {
                    TheTextBox.Text = text;
                    ThePopup.Width = ActualWidth;
                    ThePopup.Height = ActualHeight;
                }
            }
            return textChanged;
        }

        #region Mouse Stuff
        /// <summary>
        /// The press point, then the last drag point; null when no press is pending.
        /// </summary>
        private Point? m_mouseDownLocation;
        private bool m_isDragging;
        #endregion

        /// <summary>
        /// Flipped by the middle button on any display, since it is static.
        /// </summary>
        private static bool ms_AreAllCountingDown = true;
        /// <summary>
        /// Default that the constructor copies into each new control's UsePlaylistDuration.
        /// </summary>
        private static bool ms_DoAllUsePlaylistDuration = true;
    }

    
}
