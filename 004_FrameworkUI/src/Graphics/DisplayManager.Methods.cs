using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Interop;

namespace Framework.UI.Graphics
{
    // A singleton class that holds representations for all available displays (monitors), separated into
    // those that are currently visible and those that are not
    public sealed class DisplayManager
    {
        /// <summary>
        /// Guards the two display counters; the display lists and the primary and secondary
        /// displays use the semaphores below instead.
        /// </summary>
        private static readonly object                  SyncObject                  = new object();
        private static bool                             _IsInitializing             = false;
        /// <summary>
        /// Tick count of the last external display change, or zero when no refresh is pending; the
        /// Run loop polls it.
        /// </summary>
        private static long                             _ExternalTriggeredUpdateAt  = 0;
        private static int                              _ActiveDisplayCount         = 0;
        private static int                              _AttachedDisplayCount       = 0;
        private static Display                          _PrimaryDisplay             = null;
        private static Display                          _SecondaryDisplay           = null;
        private static List<Display>                    _ActiveDisplays             = new List<Display>();
        private static List<Display>                    _AttachedDisplays           = new List<Display>();
        /// <summary>
        /// Semaphores rather than locks, so a wait and a release may come from different threads;
        /// each allows one holder at a time.
        /// </summary>
        private static Semaphore                        _DisplayChangeLock          = new Semaphore(1, 1);
        private static Semaphore                        _ChangePrimaryDisplayLock   = new Semaphore(1, 1);
        private static Semaphore                        _ChangeSecondaryDisplayLock = new Semaphore(1, 1);

        public static event EventHandler<EventArgs>     DisplaySettingChanged       = null;

        static DisplayManager()
        {
            // Runs once when the class is first touched, with no expected case displays, so the
            // first access enumerates monitors and starts the watcher thread.
            Initialize(false);
        }

        private DisplayManager()
        {
        }

        public static bool IsInitialized { get; private set; } = false;

        public static int ActiveDisplayCount
        {
            get
            {
                int    count = 0;
                lock (SyncObject)
                    count = _ActiveDisplayCount;
                return count;
            }

            private set
            {
                lock (SyncObject)
                    _ActiveDisplayCount = value;
            }
        }

        public static int AttachedDisplayCount
        {
            get
            {
                int    count = 0;
                lock (SyncObject)
                    count = _AttachedDisplayCount;
                return count;
            }

            private set
            {
                lock (SyncObject)
                    _AttachedDisplayCount = value;
            }
        }

        /// <summary>
        /// A system-designated primary display that will share driver-rendered (via Direct3D or OpenGL)
        /// contents with a case display.  Run-modes can exist of Case-only, Personal-Case (multi-view), 
        /// or Personal-only, and in some of those cases, there is no PrimaryDisplay at all.
        /// </summary>
        public static Display PrimaryDisplay
        {
            get
            {
                Display    primaryDisplay = null;
                // Only guards the reference swap; callers get the shared instance, which
                // UpdateDisplays later overwrites in place through CopyFrom.
                _ChangePrimaryDisplayLock.WaitOne();
                primaryDisplay = _PrimaryDisplay;
                _ChangePrimaryDisplayLock.Release();
                return primaryDisplay;
            }

            private set
            {
                _ChangePrimaryDisplayLock.WaitOne();
                _PrimaryDisplay = value;
                _ChangePrimaryDisplayLock.Release();
            }
        }

        /// <summary>
        /// A secondary display that will share driver-rendered (via Direct3D or OpenGL) contents with another
        /// connected display.  SecondaryDisplay cannot be set explicity, but can be set indirectly by calling 
        /// SwapPrimary when another display is selected as the PrimaryDisplay by the system.
        /// </summary>
        public static Display SecondaryDisplay
        {
            get
            {
                Display    secondaryDisplay = null;
                _ChangeSecondaryDisplayLock.WaitOne();
                secondaryDisplay = _SecondaryDisplay;
                _ChangeSecondaryDisplayLock.Release();
                return secondaryDisplay;
            }

            private set
            {
                _ChangeSecondaryDisplayLock.WaitOne();
                _SecondaryDisplay = value;
                _ChangeSecondaryDisplayLock.Release();
            }
        }

        /// <summary>
        /// Enumerates a list of all active display (monitor) representations.
        /// </summary>
        public static ReadOnlyCollection<Display>   ActiveDisplays
        {
            get
            {
                // A copy of the list is wrapped, so later additions by UpdateDisplays do not
                // show through the returned collection.
                _DisplayChangeLock.WaitOne();
                    ReadOnlyCollection<Display>    activeDisplays = new List<Display>(_ActiveDisplays).AsReadOnly();
                _DisplayChangeLock.Release();
                return activeDisplays;
            }
        }

        /// <summary>
        /// Enumerates a list of all active AND visible display representations.
        /// </summary>
        public static ReadOnlyCollection<Display>   AttachedDisplays
        {
            get
            {
                _DisplayChangeLock.WaitOne();
                    ReadOnlyCollection<Display>     attachedDisplays = new List<Display>(_AttachedDisplays).AsReadOnly();
                _DisplayChangeLock.Release();
                return attachedDisplays;
            }
        }

        /// <summary>
        /// Enumerates a list of all active AND visible display representations that itself is not designated
        /// as the PrimaryDisplay or a CaseDisplay.
        /// </summary>
        public static ReadOnlyCollection<Display>   MultiviewDisplays
        {
            get
            {
                // Empty whenever PrimaryDisplay is null; otherwise every attached display that is
                // neither primary nor a case display, in list order.
                List<Display> multiDisplays = new List<Display>();
                if (PrimaryDisplay != null)
                {
                    // Reads _ActiveDisplays without taking _DisplayChangeLock, which keeps it
                    // callable from inside UpdateDisplays while that lock is held.
                    var list = _ActiveDisplays.Where(d => d.IsAttached && !d.IsPrimaryDisplay && !d.IsCaseDisplay());
                    foreach (Display display in list)
                        multiDisplays.Add(display);
                }

                return new ReadOnlyCollection<Display>(multiDisplays);
            }
        }

        /// <summary>
        /// Provides a rectangle representing the whole desktop bounds of all displays visibly active.
        /// </summary>
        public static System.Drawing.Rectangle DesktopRect
        {
            get
            {
                System.Drawing.Rectangle    deskRect = new System.Drawing.Rectangle();
                // int.MaxValue marks an edge not yet set; if no display matches, the result is a
                // rectangle at int.MaxValue with zero width and height.
                int left = int.MaxValue, right = int.MaxValue, top = int.MaxValue, bottom = int.MaxValue;

                // Only displays on the same adapter as the primary and not used as a case display
                // count towards the desktop bounds.
                foreach (var display in _ActiveDisplays.Where(d => !d.IsCaseDisplay() && string.Equals(PrimaryDisplay.AdapterName, d.AdapterName)))
                {
                    if (left == int.MaxValue || display.CurrentDisplayMode.Left < left)
                        left = display.CurrentDisplayMode.Left;
                    if (top == int.MaxValue || display.CurrentDisplayMode.Top < top)
                        top = display.CurrentDisplayMode.Top;
                    if (right == int.MaxValue || display.CurrentDisplayMode.Right > right)
                        right = display.CurrentDisplayMode.Right;
                    if (bottom == int.MaxValue || display.CurrentDisplayMode.Bottom > bottom)
                        bottom = display.CurrentDisplayMode.Bottom;
                }

                deskRect.X = left;
                deskRect.Y = top;
                deskRect.Width = right - left;
                deskRect.Height = bottom - top;

                return deskRect;
            }
        }

        // This method is automatically invoked from this class's static initializer class.
        // Re-invoking this method manually is allowed.
        // Display 'changes' triggered by Windows means are processed after roughly 1.5 seconds.
        public static void Initialize(int numExpectedCaseDisplays)
        {
            if (IsInitialized)
                UpdateDisplays(numExpectedCaseDisplays);
            else
                Initialize(false, numExpectedCaseDisplays);
        }

        /// <summary>
        /// Returns at once when already initialised or initialising, unless overrideInit is set; an
        /// override starts another watcher thread.
        /// </summary>
        public static void Initialize(bool overrideInit = false, int numExpectedCaseDisplays = 0)
        {
            if (IsInitialized || _IsInitializing)
            {
                if (overrideInit == false)
                    return;
            }

            // Set before UpdateDisplays so the guard above turns away a re-entrant call made
            // during the first enumeration.
            _IsInitializing = true;
            // Assume no PrimaryDisplay as there is a chance that running in a pure studio mode on a system containing two available Nvidia adapters
            PrimaryDisplay = Display.Empty();
            SecondaryDisplay = Display.Empty();

            // Get updated display list
            UpdateDisplays(numExpectedCaseDisplays);

            // Force SystemEvents loop to be in own thread (needs to form a message-based - not just a window event - scenario)
            Thread displayUpdateRequestLoopThread = new Thread(Run)
            {
                IsBackground = true,
                Priority = ThreadPriority.Lowest,
                Name = "Components.UI.DisplayManager"
            };
            // The thread never exits on its own, so every overridden Initialize leaves one more
            // polling loop running.
            displayUpdateRequestLoopThread.Start();

            IsInitialized = true;
            _IsInitializing = false;
        }

        /// <summary>
        /// Swaps the primary display.  This will result in a re-assignment of the value of the SecondaryDisplay to
        /// the value of the PrimaryDisplay prior to this method being called.  The PrimaryDisplay will be assigned
        /// the current iValue of SecondaryDisplay acccordingly, and the coordinates of all (other) visible displays
        /// will also have their coordinates translated just as the displays are swapped.
        /// </summary>
        public static void SwapPrimary()
        {
            // Both a primary and a secondary must be attached; otherwise nothing changes.
            if (PrimaryDisplay.IsAttached == false || SecondaryDisplay.IsAttached == false)
                return;

            DevMode primaryDeviceMode = DevMode.Empty;
            ReadOnlyCollection<Display> displays = ActiveDisplays;
            DevMode secondaryDeviceMode = SecondaryDisplay.CurrentDisplayMode.DevMode;
            // The secondary's current mode is copied so the new primary keeps its resolution but
            // moves to the origin.
            primaryDeviceMode.Copy(ref secondaryDeviceMode);

            // The old secondary's position becomes the shift for all other displays, so the layout
            // moves as one. Example: secondary at (1920,0) puts the old primary at (-1920,0).
            int offsetX = secondaryDeviceMode.dmPositionX;
            int offsetY = secondaryDeviceMode.dmPositionY;

            foreach (Display display in displays)
            {
                if (display.DisplayName != primaryDeviceMode.dmDeviceName)
                {
                    DevMode deviceMode = DevMode.Empty;
                    DevMode mode = display.CurrentDisplayMode.DevMode;
                    deviceMode.Copy(ref mode);
                    deviceMode.dmPositionX -= offsetX;
                    deviceMode.dmPositionY -= offsetY;

                    primaryDeviceMode.dmPositionX = 0;
                    primaryDeviceMode.dmPositionY = 0;

                    // Ensure primary monitor gets to the front
                    User32.ChangeDisplaySettingsEx(primaryDeviceMode.dmDeviceName, ref primaryDeviceMode, IntPtr.Zero, (uint)(DisplayChangeOptions.SetPrimary | DisplayChangeOptions.Update | DisplayChangeOptions.NoReset), IntPtr.Zero);
                    // Apply the translated position of the other monitor
                    User32.ChangeDisplaySettingsEx(display.DisplayName, ref deviceMode, IntPtr.Zero, (uint)(DisplayChangeOptions.Update | DisplayChangeOptions.Reset), IntPtr.Zero);
                }
            }

            // Manually update display information, as DisplayChange event will not fire after primary swap...
            UpdateDisplays(0);
            // Stamping the time also makes the Run loop refresh again about 1.5 seconds later and
            // raise DisplaySettingChanged.
            _ExternalTriggeredUpdateAt = DateTime.Now.Ticks;
        }

        /// <summary>
        /// Updates the list of available displays.  Displays are not created or destroyed, but properties
        /// are can be updated.
        /// </summary>
        /// <param name="numExpectedCaseDisplays">The number of case displays expected to be connected.  Set to zero
        /// to force no timeout in acquiring case display.</param>
        public static bool UpdateDisplays(int numExpectedCaseDisplays = 0)
        {
            // Held for the whole method, including the case display probe that may wait several
            // seconds, so readers of ActiveDisplays block meanwhile.
            _DisplayChangeLock.WaitOne();

            Display nullDisplay = Display.Empty();
            // Clears the shared primary and secondary in place, so existing references see the
            // empty state until a new choice is copied in.
            PrimaryDisplay.CopyFrom(ref nullDisplay);
            SecondaryDisplay.CopyFrom(ref nullDisplay);

            // Device indices run until EnumDisplayDevices returns false; displays already known
            // are updated rather than recreated, so references stay valid.
            for (int i = 0;; ++i)
            {
                DisplayDeviceParams ddParams = DisplayDeviceParams.Empty;

                if (User32.EnumDisplayDevices(null, i, ref ddParams, 0) == false)
                    break;

                Display display = _ActiveDisplays.Where(display => display.DisplayName == ddParams.DeviceName).FirstOrDefault();

                if (display == null)
                {
                    display = Display.Create(ddParams.DeviceName);

                    // Display.Create may return null; such devices are skipped.
                    if (display != null)
                    {
                        _ActiveDisplays.Add(display);

                        if (display.IsAttached)
                            _AttachedDisplays.Add(display);
                    }
                }
                else
                {
                    display.Update();

                    // The UpdateDisplay() call may have caused the current mode to go null (e.g. monitor off), so make sure it's removed or added (depending on its null state)
                    // from the attached displays list.
                    if (display.IsAttached == false)
                        _AttachedDisplays.Remove(display);
                    else if (_AttachedDisplays.Contains(display) == false)
                        _AttachedDisplays.Add(display);
                }
            }


            // A cheap first pass with no waiting, so the slow probe below runs only if no case
            // display was found.
            for (int i = 0; i < _AttachedDisplays.Count(); i++)
            {
                _AttachedDisplays[i].DetectIsCaseDisplay(false);
            }


            // A case display typically is undetected by windows prior to Framework.Engine beginning to send control data
            // to TCWS_C, so query at this point (if the numExpectedCaseDisplays > 0) to see if that is still the state.
            // Once called at this point, calling it again will wait for 5 seconds and eventually timeout.  A false will return
            // at the end of that timeout, at which point it should be assumed there isn't a case display aand the pure-random
            // nature of not detecting a case display must be repeated again.
            if (numExpectedCaseDisplays > 0)
            {
                if (!_AttachedDisplays.Where(disp => disp.IsCaseDisplay()).Any())
                {
                    foreach (var display in _AttachedDisplays)
                    {
                        // Stops at the first display that reports itself as a case display; only
                        // one is looked for.
                        bool wasDetected = display.DetectIsCaseDisplay(true); // This may wait up to 5 seconds
                        if (wasDetected)
                            break;
                    }
                }
            }


            foreach (Display display in _ActiveDisplays)
            {
                // A system primary on an adapter name beginning with nvidia or intel is taken as
                // is; a system primary that is a case display loses its primary flag.
                if (display.IsPrimaryDisplay == true)
                {
                    if (((display.AdapterName != null && display.AdapterName.StartsWith("nvidia", StringComparison.OrdinalIgnoreCase)) ||
                         (display.AdapterName != null && display.AdapterName.StartsWith("intel", StringComparison.OrdinalIgnoreCase))))
                    {
                        Display disp1 = display;
                        PrimaryDisplay.CopyFrom(ref disp1);
                        break;
                    }
                    else if (display.IsCaseDisplay())
                    {
                        display.IsPrimaryDisplay = false;
                    }
                }
            }

            // No system primary was accepted, so the attached displays are searched with nvidia
            // preferred over intel, then any other adapter.
            if (PrimaryDisplay.IsAttached == false)
            {
                var adaptersSortedByPriority = new string[] { "nvidia", "intel", "" };

                for (int j = 0; j < adaptersSortedByPriority.Length && PrimaryDisplay.IsAttached == false; ++j)
                {
                    var targetDisplayName = adaptersSortedByPriority[j];

                    foreach (var display in _AttachedDisplays)
                    {
                        // Only an attached non-case display whose adapter name begins with the
                        // current vendor is accepted, following the vendor order.
                        if (display.AdapterName != null && (display.AdapterName.ToLower().StartsWith(targetDisplayName) && display.IsCaseDisplay() == false))
                        {
                            display.IsPrimaryDisplay = true;
                            Display disp1 = display;
                            PrimaryDisplay.CopyFrom(ref disp1);
                            break;
                        }
                    }
                }
            }

            // Secondary becomes the first multiview display; with none it stays empty from the
            // reset above.
            if (MultiviewDisplays.Count > 0)
            {
                Display firstActiveDisplay = MultiviewDisplays.First();
                SecondaryDisplay.CopyFrom(ref firstActiveDisplay);
            }

            // Counts change only when at least one display is known, so a failed enumeration keeps
            // the old counts.
            var updated = (_ActiveDisplays.Count > 0 || _AttachedDisplays.Count() > 0);

            if (updated)
            {
                ActiveDisplayCount = _ActiveDisplays.Count;
                AttachedDisplayCount = _AttachedDisplays.Count;
            }

            _DisplayChangeLock.Release();

            return updated;

        }

        public enum PanelPlacement
        {
            BottomOfTarget,
            RightOfTarget
        }

        public static void CheckResolutionAndShowWarning(System.Windows.Window owner, float? minXRes, float? minYRes, float? maxXRes, float? maxYRes, string productType = "")
        {
            bool allowUnder = false;
            // For these product types the too-high resolution warning is suppressed; the too-low
            // warning still shows.
            if (productType == "TCMini4K" || productType == "TCMiniS_SW" || productType == "TCMiniS_Sub_SW" || productType == "TCMINIX" || productType == "TCMINIGO")
                allowUnder = true;

            bool showMinWarning = false;
            bool showMaxWarning = false;

            for (int currDisplayNum = 0; currDisplayNum < AttachedDisplayCount; currDisplayNum++)
            {
                Display curDisplay = AttachedDisplays[currDisplayNum];

                if (curDisplay.IsPrimaryDisplay && !curDisplay.IsCaseDisplay())
                {
                    // GetDPI is treated as a percentage, so 150 gives 1.5. Example: 2560 wide at
                    // 150% is 1706.7 logical pixels, checked against minXRes.
                    float dpi = (curDisplay.GetDPI() / 100f);

                    if (minXRes != null && minYRes != null)
                    {
                        // The minimum check scales by DPI; the maximum check below uses raw
                        // pixels.
                        if (curDisplay.CurrentDisplayMode.Width / dpi < minXRes.Value || curDisplay.CurrentDisplayMode.Height / dpi < minYRes.Value)
                            showMinWarning = true;
                    }

                    if (maxXRes != null && maxYRes != null)
                    {
                        if (curDisplay.CurrentDisplayMode.Width > maxXRes.Value || curDisplay.CurrentDisplayMode.Height > maxYRes.Value)
                            showMaxWarning = true;
                    }

                }
            }

            // Both branches set Owner to the application's main window, whatever owner is passed
            // in.
            if (owner == null)
            {
                if (showMinWarning)
                {
                    ResolutionErrorMessage layout = new ResolutionErrorMessage(productType, string.Format("Your screen's resolution is too low, or your DPI is set too high. \n" +
                        "The resolution minimum width at 100% DPI is {0}. \nThe resolution minimum height at 100% DPI is {1}.", minXRes.Value, minYRes.Value))
                    { Owner = Application.Current.MainWindow, ShowInTaskbar = false, ShowActivated = true };
                    layout.ShowDialog();
                }
                else if (showMaxWarning && !allowUnder)
                {
                    ResolutionErrorMessage layout = new ResolutionErrorMessage(productType, string.Format("Running your GPU at high resolutions may impact performance. \nFor best results, the user interface requires " +
                        "a minimum resolution of 1600 x 900, and no more than 1920 x 1200 pixels."))
                    { Owner = Application.Current.MainWindow, ShowInTaskbar = false, ShowActivated = true };
                    layout.ShowDialog();
                }
            }
            else
            {
                if (showMinWarning)
                {
                    ResolutionErrorMessage layout = new ResolutionErrorMessage(productType, string.Format("Your screen's resolution is too low, or your DPI is set too high.  \n" +
                        "The resolution minimum width at 100% DPI is {0}. \nThe resolution minimum height at 100% DPI is {1}.", minXRes.Value, minYRes.Value))
                    { Owner = Application.Current.MainWindow, ShowInTaskbar = false, ShowActivated = true };
                    layout.ShowDialog();
                }
                else if (showMaxWarning && !allowUnder)
                {
                    ResolutionErrorMessage layout = new ResolutionErrorMessage(productType, string.Format("Running your GPU at high resolutions may impact performance. \nFor best results, the user interface " +
                        "requires a minimum resolution of 1600 x 900, and no more than 1920 x 1200 pixels."))
                    { Owner = Application.Current.MainWindow, ShowInTaskbar = false, ShowActivated = true };
                    layout.ShowDialog();

                }

            }
        }

        /// <summary>
        /// Returns PrimaryDisplay when no active display holds the monitor's centre or when any
        /// call throws.
        /// </summary>
        public static Display GetDisplayFromHandle(IntPtr handle)
        {
            try
            {
                // grab the position of the window
                MONITORINFO monitorInfo = MONITORINFO.Emtpy;

                // Get the monitor that captains the window
                IntPtr monitor = User32.MonitorFromWindow(handle, MonitorOptions.MONITOR_DEFAULTTONEAREST);

                // Get monitor information (we need this because we gotta check
                // the 'display device name', not just the monitor, as the
                // specification allows 'invisible' monitors
                User32.GetMonitorInfo(monitor, ref monitorInfo);

                var displays = ActiveDisplays;

                // The centre of the monitor picks the display, so touching edges of neighbouring
                // displays do not matter.
                System.Drawing.Point midPoint = new System.Drawing.Point(monitorInfo.Monitor.Left + monitorInfo.Monitor.Width / 2, monitorInfo.Monitor.Top + monitorInfo.Monitor.Height / 2);

                foreach (Display display in displays)
                {
                    if (display.CurrentDisplayMode.Bounds.Contains(midPoint))
                        return display;
                }
            }
            catch { }

            return PrimaryDisplay; //Default to primary if no better answer.
        }

        public static Display GetDisplayFromWindow(Window wind)
        {
            Display win = null;
            // The Forms screen is matched by its top-left corner alone; with no match the first
            // active display is used, and an empty list throws.
            var screen = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(wind).Handle);
            _DisplayChangeLock.WaitOne();

            foreach (Display display in _ActiveDisplays)
            {
                if (screen.Bounds.Left == display.CurrentDisplayMode.Bounds.Left && screen.Bounds.Top == display.CurrentDisplayMode.Bounds.Top)
                {
                    win = display;
                    break;
                }
            }
            _DisplayChangeLock.Release();

            if (win == null)
            {
                // Runs after the lock is released.
                win = _ActiveDisplays.First();
            }

            return win;
        }

        public static Display GetDisplayFromPoint(System.Drawing.Point point)
        {
            Display retModel = null;
            _DisplayChangeLock.WaitOne();
            foreach (Display display in _ActiveDisplays)
            {
                // The first display whose bounds contain the point wins; a point outside all of
                // them falls back to the first active display.
                if (display.CurrentDisplayMode.Bounds.Contains(point))
                    retModel = display;

                if (retModel != null)
                    break;
            }

            _DisplayChangeLock.Release();

            if (retModel == null)
            {
                retModel = _ActiveDisplays.First();
            }

            return retModel;
        }

        public static Display GetDisplayFromPoint(System.Windows.Point point)
        {
            // Fractions are truncated towards zero, so -0.5 maps to 0 and may land on a display
            // next to the intended one.
            return GetDisplayFromPoint(new System.Drawing.Point((int)point.X, (int)point.Y));
        }

        public static System.Windows.Point GetPlacementPointForPanel(FrameworkElement target, FrameworkElement panel, PanelPlacement panelPlacement = PanelPlacement.BottomOfTarget)
        {
            // The mouse position is the fallback when there is no main window or the target is not
            // inside it.
            System.Windows.Point pos = new System.Windows.Point( System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y );
            // Measuring with unlimited space fills DesiredSize, which the edge checks below depend
            // on.
            panel.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));

            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                Window mainWin = Application.Current.MainWindow;

                if (WpfUtilities.FindVisualParent<Window>(target) == mainWin)
                    pos = target.TransformToAncestor(mainWin).Transform(new System.Windows.Point(0.0, 0.0));
                else
                    pos = mainWin.PointFromScreen(pos);
                
                var display = GetDisplayFromPoint(mainWin.PointToScreen(new System.Windows.Point(pos.X, pos.Y)));
                
                if (display == null)
                    display = PrimaryDisplay; //In the absence of a better answer, default to primary display.

                var rightEdge = (display.CurrentDisplayMode.Left + display.CurrentDisplayMode.Width);
                var bottomEdge = (display.CurrentDisplayMode.Top + display.CurrentDisplayMode.Height);
                var leftEdge = display.CurrentDisplayMode.Left;
                var topEdge = display.CurrentDisplayMode.Top;
                var newX = pos.X + (Application.Current.MainWindow.Left) + (panelPlacement == PanelPlacement.RightOfTarget ? target.ActualWidth : 0);
                var newY = pos.Y + (Application.Current.MainWindow.Top) + (panelPlacement == PanelPlacement.RightOfTarget ? 0 : target.ActualHeight);

                // An overflow in the chosen direction moves the panel to the left of the target if
                // it fits there, otherwise onto its right edge, aligned with its top.
                if ( panelPlacement == PanelPlacement.BottomOfTarget && (newY + panel.DesiredSize.Height) > bottomEdge ||
                     panelPlacement == PanelPlacement.RightOfTarget && (newX + panel.DesiredSize.Width) > rightEdge)
                {
                    // Check left - position left edge of panel at left edge of display
                    if (pos.X + (Application.Current.MainWindow.Left) - panel.DesiredSize.Width >= leftEdge)
                    {
                        // Something will fit on the left, so let's just show it there instead of clipping
                        newX = pos.X + (Application.Current.MainWindow.Left) - panel.DesiredSize.Width;
                    }
                    else
                    {
                        // Nothing will fit anywhere, so let's show it over the target
                        newX = pos.X + (Application.Current.MainWindow.Left) + target.ActualWidth;
                    }
                    newY = pos.Y + (Application.Current.MainWindow.Top);
                }

                // adjust the x back on screen.
                newX = Math.Min(rightEdge - panel.DesiredSize.Width, newX);
                newY = Math.Min(bottomEdge - panel.DesiredSize.Height, newY);
                
                // adjust the x and y back on the same monitor.
                newX = Math.Max(leftEdge, newX);
                newY = Math.Max(topEdge, newY);

                pos = new System.Windows.Point(newX, newY);
            }
            
            return pos;
        }


        #region Private methods

        private static void Run()
        {
            // Subscribed on this thread; handlers only stamp a time, and the loop waits until
            // changes stop for 1.5 seconds before refreshing.
            SystemEvents.DisplaySettingsChanged += OnSystemDisplaySettingsChanged;
            long internalUpdateAt = 0;

            try
            {
                while (true)
                {
                    long externalUpdateAt = _ExternalTriggeredUpdateAt;

                    if (externalUpdateAt > 0)
                    {
                        // Each newer stamp restarts the 1.5 second wait, so a burst of changes
                        // leads to a single refresh.
                        if (internalUpdateAt != externalUpdateAt)
                            internalUpdateAt = externalUpdateAt;

                        if (DateTime.Now.Ticks - internalUpdateAt >= TimeSpan.TicksPerSecond * 1.5) // 1.5 seconds elapsed
                        {
                            UpdateDisplays();
                            // Cleared only after the refresh; a change arriving during
                            // UpdateDisplays is overwritten and lost.
                            _ExternalTriggeredUpdateAt = 0;

                            if (DisplaySettingChanged != null && Application.Current != null)
                            { 
                                // Handle threading issues
                                System.Windows.Threading.Dispatcher dispatcher = Application.Current.Dispatcher;
                                // Subscribers are always called on the WPF dispatcher thread.
                                if (dispatcher.CheckAccess())
                                    DisplaySettingChanged(null, EventArgs.Empty);
                                else
                                    dispatcher.Invoke(DisplaySettingChanged, null, EventArgs.Empty);
                            }
                        }
                    }

                    Thread.Sleep(100);
                }
            }
            catch (Exception)
            {

            }

            SystemEvents.DisplaySettingsChanged -= OnSystemDisplaySettingsChanged;
        }
        private static void OnSystemDisplaySettingsChanged(object sender, EventArgs e)
        {
            _ExternalTriggeredUpdateAt = DateTime.Now.Ticks;
        }

        #endregion

    }
}
