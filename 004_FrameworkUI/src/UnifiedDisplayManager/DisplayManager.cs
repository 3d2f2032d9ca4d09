using System.Linq;
using Framework.UI.Graphics;
using Framework.UI.UnifiedDisplayManager.Structures;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using Point = System.Windows.Point;

namespace Framework.UI.UnifiedDisplayManager;

/// <summary>
/// Static facade over the attached screens. Every query returns empty results or null when
/// CanUseUdm is false, except the members that call check(), which throw instead.
/// </summary>
public static class DisplayManager
{
    /// <summary>
    /// Constant representing the displays release ID in the registry
    /// </summary>
    private const string _RELEASE_ID = "ReleaseId";

    /// <summary>
    /// Constant representing the registry key for custom DPI checks
    /// </summary>
    private const string _WIN_8_DPI_SCAL = "Win8DpiScaling";

    /// <summary>
    /// Contant representing the key of the custom DPI values
    /// </summary>
    private const string _C_DPI_KEY = @"Control Panel\Desktop";
    
    /// <summary>
    /// Constant representing windows current version key in the registry
    /// </summary>
    private const string _CURRENT_VERSION = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";

    /// <summary>
    /// boolean indicating if UnifiedDisplayManager is compatable with the current windows version.
    /// This field is only for internal use, code using this library should use the CanUseUdm field.
    /// In the event where this is true but CanUseUdm is false then custom DPI settings are being used.
    /// </summary>
    private static bool isCompatableWithCurrentWindowsVersion;

    /// <summary>
    /// The displays that are available
    /// </summary>
    private static readonly List<Display> displays;


    [DllImport("gdi32.dll")]
    static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
    

    /// <summary>
    /// Public static event used when the display hardware has changed
    /// </summary>
    public static event EventHandler DisplaySettingsChanged;



    /// <summary>
    /// Readonly boolean determining if UnifiedDisplayManager can be used on the current machine
    /// </summary>
    public static bool CanUseUdm => isCompatableWithCurrentWindowsVersion && !LaunchConfig.DisableUdm;

    /// <summary>
    /// Gets all available displays available to use.
    /// </summary>
    /// <returns>A list of Display objects. If empty, either no displays were detected or UDM is not layer able to be used on the machine.</returns>
    public static ReadOnlyCollection<Display> GetAllDisplays
    {
        get
        {
            // Wraps the live list rather than copying it, so a later display change shows through
            // an already returned collection.
            if (CanUseUdm)
                return new ReadOnlyCollection<Display>(displays);
            return new ReadOnlyCollection<Display>(new List<Display>());
        }
    }


    /// <summary>
    /// Gets all active displays available to use
    /// </summary>
    /// <returns>A list of Display objects. If empty, either no displays were detected or UDM is not layer able to be used on the machine.</returns>
    public static ReadOnlyCollection<Display> GetActiveDisplays
    {
        get
        {
            // Filtered on each call, so two reads can differ if a display change arrives between
            // them.
            if (CanUseUdm)
                return new ReadOnlyCollection<Display>(displays.OfType<Display>().Where(x => x.Active).ToList());
            return new ReadOnlyCollection<Display>(new List<Display>());
        }
    }

    /// <summary>
    /// Gets the primary display as designated by Windows.
    /// </summary>
    /// <exception cref="Exception">If UnifiedDisplayManager cannot be used.</exception>
    public static Display GetPrimaryDisplay
    {
        get
        {
            check();
            // SingleOrDefault throws if more than one active display claims to be primary.
            Display disp = GetActiveDisplays.SingleOrDefault(x => x.IsPrimary);
            if (disp != null) return disp;
            // Falls back to the only active display when none is flagged primary. With two or more
            // unflagged displays there is no safe pick, so the result is null.
            if (GetActiveDisplays.Count == 1) return GetActiveDisplays[0];
            return null;
        }
    }

    /// <summary>
    /// Static constructor
    /// </summary>
    static DisplayManager()
    {
        displays = new List<Display>();
        // Subscribed before any early return, so DisplaySettingsChanged is still raised to
        // listeners when the manager is disabled.
        SystemEvents.DisplaySettingsChanged += systemEvents_DisplaySettingsChanged;
        if (LaunchConfig.DisableUdm)
        {
            return;
        }

        using (var key = Registry.LocalMachine.OpenSubKey(_CURRENT_VERSION, writable: false))
        {
            double releaseId = 0;
            // A missing key, a missing value or a value that does not parse all count as too old.
            // For example, a ReleaseId of 1511 fails the 1607 minimum.
            if ((key == null || key.GetValue(_RELEASE_ID) == null ||
                 !double.TryParse(key.GetValue(_RELEASE_ID).ToString(), out releaseId) || releaseId < 1607))
            {
                isCompatableWithCurrentWindowsVersion = false;
                return;
            }
        }

        try
        {
            // Any failure in the DPI prompt is swallowed so the type initializer cannot fail. A
            // throwing static constructor would make the whole class unusable for the process.
            customDPICheck();
        }
        catch (Exception)
        {
        }

        // Read after the prompt. A faulted DisplayDetails disables the manager for everyone
        // through LaunchConfig, and the displays list is left empty.
        if (DisplayDetails.Faulted)
        {
            LaunchConfig.DisableUdm = true;
            return;
        }

        foreach (var scrn in System.Windows.Forms.Screen.AllScreens)
        {
            displays.Add(new Display(scrn));
        }

        // Set last, so CanUseUdm only turns true once the displays list is filled.
        isCompatableWithCurrentWindowsVersion = true;
    }

    /// <summary>
    /// Static method that checks if the current windows version is either creators update or later
    /// </summary>
    /// <returns>True if windows version is creators update or later</returns>
    public static bool IsCreatorsUpdateOrLater()
    {
        var key = Registry.LocalMachine.OpenSubKey(_CURRENT_VERSION, writable: false);
        if (key == null)
        {
            return false;
        }

        try
        {
            double releaseId;
            // The threshold here is 1809, stricter than the 1607 used by the constructor. A null
            // value makes ToString throw, which the catch below turns into false.
            if (double.TryParse(key.GetValue(_RELEASE_ID).ToString(), out releaseId) && releaseId >= 1809)
            {
                return true;
            }
        }
        catch
        {
            // ignored
        }

        return false;
    }

    /// <summary>
    /// Gets a display associated with the given point
    /// </summary>
    /// <param name="point">A point representing any point within a screen relative to origin</param>
    /// <returns>A Display object, or if UnifiedDisplayManager cannot be used null</returns>
    public static Display GetDisplayFromPoint(Point point)
    {
        System.Windows.Forms.Screen scrn = System.Windows.Forms.Screen.FromPoint(new System.Drawing.Point((int)point.X, (int)point.Y));
        // Matched by device name. When the manager is disabled, GetAllDisplays is empty and the
        // result is null.
        if (scrn != null && GetAllDisplays.Any(x => x.Screen.DeviceName.Equals(scrn.DeviceName)))
            return GetAllDisplays.Single(x => x.Screen.DeviceName.Equals(scrn.DeviceName));
        return null;
    }

    /// <summary>
    /// Gets a display associated with the given handle
    /// </summary>
    /// <param name="hwnd">A HWND handle</param>
    /// <returns>A Display object, or if UnifiedDisplayManager cannot be used null</returns>
    public static Display GetDisplayFromHwnd(IntPtr hwnd)
    {
        System.Windows.Forms.Screen scrn = System.Windows.Forms.Screen.FromHandle(hwnd);
        if (scrn != null && GetAllDisplays.Any(x => x.Screen.DeviceName.Equals(scrn.DeviceName)))
            return GetAllDisplays.Single(x => x.Screen.DeviceName.Equals(scrn.DeviceName));
        return null;
    }

    /// <summary>
    /// Gets a display associated with the given window
    /// </summary>
    /// <param name="window">A WPF window</param>
    /// <returns>A Display object, or if UnifiedDisplayManager cannot be used null</returns>
    public static Display GetDisplayFromWindow(Window window)
    {
        // The handle is zero until the window has been shown. In that case Screen.FromHandle
        // resolves the zero handle rather than this window's screen.
        WindowInteropHelper wih = new WindowInteropHelper(window);
        return GetDisplayFromHwnd(wih.Handle);
    }

    /// <summary>
    /// Static method that checks the user to disable custom dpi settings if they are detected
    /// screens will not be resolved properly if the user has custom dpi settings on
    /// </summary>
    private static void customDPICheck()
    {
        try
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(_C_DPI_KEY, writable: true);
            if (key == null)
            {
                return;
            }

            // Unboxing to int throws if the value is absent or is not a DWORD. Only
            // SecurityException is caught here; anything else reaches the constructor's catch.
            var keyval = (int)key.GetValue(_WIN_8_DPI_SCAL);

            if (keyval == 1)
            {
                if (System.Windows.MessageBox.Show(
                        "Custom DPI scaling is enabled within Windows. This product may not operate as intended with custom DPI scaling enabled, would you like to disable it now?",
                        "Custom DPI Warning", System.Windows.MessageBoxButton.YesNo,
                        System.Windows.MessageBoxImage.Warning) == System.Windows.MessageBoxResult.Yes)
                {
                    // Takes effect only after a sign-out, as the follow-up message tells the user.
                    key.SetValue(_WIN_8_DPI_SCAL, 0);
                    System.Windows.MessageBox.Show(
                        "Custom DPI scaling has been disabled, please sign out or restart the machine for changes to take effect.",
                        "Custom DPI Warning", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);

                }
            }
        }
        catch (System.Security.SecurityException)
        {
            System.Windows.MessageBox.Show(
                "Custom DPI scaling could not be disabled by the application, please run as Administrator and try again.",
                "Custom DPI Warning", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
        }
    }

    /// <summary>
    /// Event handler for EventHandler class - subscribed to search for changes in Displays
    /// </summary>
    /// <param name="sender">The object who notified of the change</param>
    /// <param name="e">The arguments that were passed</param>
    private static void systemEvents_DisplaySettingsChanged(object sender, EventArgs e)
    {
        if (CanUseUdm)
        {
            // Refreshes the native details first. Every display is then marked inactive, and only
            // those still present in AllScreens are updated again. Screens that were not known at
            // startup are never added.
            DisplayDetails.Refresh();
            displays.ForEach(x => x.Deactivate());
            foreach (var scrn in System.Windows.Forms.Screen.AllScreens)
            {
                Display d = displays.SingleOrDefault(x => x.DeviceName.Equals(scrn.DeviceName));
                if (d != null)
                    d.UpdateInfo(scrn);
            }
        }

        // Raised in every case, even when the manager cannot be used.
        DisplaySettingsChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Method that checks if UnifiedDisplayManager can be used, if it cannot throws Exception.
    /// </summary>
    /// <exception cref="Exception">If UnifiedDisplayManager object cannot be used</exception>
    private static void check()
    {
        if (!CanUseUdm)
        {
            throw new Exception("UnifiedDisplayManager cannot be used on windows major versions older than 10");
        }
    }

    /// <summary>
    /// Compares the expected DPI divisor of the primary display with the vertical DPI reported by the device.
    /// </summary>
    /// <returns>The reported DPI divisor if it differs, otherwise the expected DPI divisor</returns>
    public static float DPIDiscrepancyCheck()
    {
        var expectedDPIDivisor = Graphics.DisplayManager.PrimaryDisplay.GetDPIDivisor();
        try
        {
            // Index 88 is passed to GetDeviceCaps, and the result is divided by 96 to give a
            // divisor. For example, 144 / 96 = 1.5. Any failure, including having no main window,
            // falls back to the expected divisor.
            using var graphics = System.Drawing.Graphics.FromHwnd(new WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle);
            var hdc = graphics.GetHdc();
            var realDPI = GetDeviceCaps(hdc, 88) / 96f;
            graphics.ReleaseHdc(hdc);
            // Exact float comparison, so any tiny difference returns the device value.
            if (!realDPI.Equals(expectedDPIDivisor))
            {
                return realDPI;
            }
        }
        catch(Exception)
        {
            return expectedDPIDivisor;
        }


        return expectedDPIDivisor;
    }

    /// <summary>
    /// Centers a WPF window on the primary screen, has no affect if UnifiedDisplayManager cannot be used
    /// </summary>
    /// <param name="wind">a WPF window</param>
    public static void CenterWindowOnPrimaryDisplay(Window wind)
    {
        if (CanUseUdm && GetPrimaryDisplay != null)
        {
            wind.WindowStartupLocation = WindowStartupLocation.Manual;
            var dispSize = GetPrimaryDisplay.GetCurrentBoundsIgnoreDiscrepancy;
            
            // The offset uses the screen's bounds origin, but the size comes from the
            // discrepancy-free bounds. Halving both sizes centres the window: for a width of 1920
            // and a window of 800, Left = origin + 960 - 400.
            wind.Left = GetPrimaryDisplay.Screen.Bounds.Left + dispSize.Width/2 - wind.Width/2;
            wind.Top = GetPrimaryDisplay.Screen.Bounds.Top + dispSize.Height/2 - wind.Height/2;
        }
        else
        {
            
            wind.WindowStartupLocation = WindowStartupLocation.Manual;

            // Fallback path that uses the Graphics layer's primary display mode instead of the
            // Screen data.
            var dm = Graphics.DisplayManager.PrimaryDisplay.CurrentDisplayMode;
            
            wind.Left = dm.Left + dm.Width / 2 - wind.Width / 2;
            wind.Top = dm.Top + dm.Height / 2 - wind.Height / 2;
        }
    }

    /// <summary>
    /// Centers a WPF window on an absolute point, if UnifiedDisplayManager cannot be used the WPF window is centered on the primary screen
    /// </summary>
    /// <param name="wind">A WPF window</param>
    /// <param name="point">A point describing where to center the Window</param>
    public static void CenterWindowOnPoint(Window wind, System.Drawing.Point point)
    {
        if (CanUseUdm && GetPrimaryDisplay != null)
        {
          
            foreach (var e in GetActiveDisplays)
            {
                // Only the first active display containing the point is used. If no display
                // contains it, the window is left unchanged.
                if (e.ScreenRect.Contains(point))
                {
                    // Converts a percentage to a multiplier; 150 becomes 1.5. The point becomes
                    // the window's top-left corner, not its centre.
                    var dpiDivisor = e.CurrentDPI.Value / 100f;
                    
                    wind.WindowStartupLocation = WindowStartupLocation.Manual;
                    wind.Top = point.Y * dpiDivisor;
                    wind.Left = point.X * dpiDivisor;
                    break;
                }
            }
        }
        else
        {
            var dpiDivisor = Graphics.DisplayManager.PrimaryDisplay.GetDPIDivisor();
            wind.WindowStartupLocation = WindowStartupLocation.Manual;
            wind.Top = point.Y * dpiDivisor;
            wind.Left = point.X * dpiDivisor;
        }
    }

    /// <summary>
    /// Returns the scaling of the named active display. If that display is not found, it falls back
    /// to the primary display, then the first active one, and finally 100 when nothing is active.
    /// Throws when the manager cannot be used.
    /// </summary>
    public static float GetDPIByName(string name)
    {
        check();
        if (GetActiveDisplays.Any(x => x.DeviceName == name))
            return GetActiveDisplays.Single(x => x.DeviceName == name).CurrentDPIValues.Current;
        else if (GetActiveDisplays.Count == 0)
        {
            return 100;
        }
        else if (GetPrimaryDisplay != null)
        {
            return GetPrimaryDisplay.CurrentDPIValues.Current;
        }
        else if (GetActiveDisplays.Any())
        {
            return GetActiveDisplays[0].CurrentDPIValues.Current;
        }
        else
        {
            return 100;
        }
    }

    /// <summary>
    /// Get the highest DPI that ALL active displays will resolve.
    /// </summary>
    /// <param name="minXRes">The minimum X resolution optional parameter</param>
    /// <param name="minYRes">The minimum Y resolution optional parameter</param>
    /// <exception cref="Exception">If UnifiedDisplayManager cannot be used</exception>
    /// <returns>A DPI resembling the highest DPI that all displays support at their minimum resolutions</returns>
    public static DPI GetHighestCommonDPI(float? minXRes, float? minYRes)
    {
        check();
        // Starts at the top and is lowered to the smallest maximum scaling among the active
        // displays, but never below 100.
        uint dpiLim = uint.MaxValue;

        if (minXRes != null && minYRes != null)
        {
            var dsps = GetActiveDisplays;
            int cnt = dsps.Count;
            // With no active displays, dpiLim stays at uint.MaxValue. DPIFromUINT then finds no
            // matching level and returns null.
            for (int i = cnt - 1; i >= 0; i--)
            {
                dpiLim = Math.Max(Math.Min(dsps[i].OriginalDPIValues.Maximum, dpiLim), 100);
            }

            // Steps down one level whenever a display's working area, divided by the scale, falls
            // below the minimum. For example, 1920 / 2.0 = 960. The loop stops at 100.
            for (int n = 0; n < cnt && dpiLim > 100; n++)
            {
                var disp = dsps[n];
                var div = ((float)dpiLim)/100f;

                if (disp.Screen.WorkingArea.Width / div < minXRes.Value || 
                    disp.Screen.WorkingArea.Height / div < minYRes.Value)
                {
                    // Because of the loop increment, resetting n to -1 restarts the check at
                    // display 0, so every display is re-checked at the lower level.
                    dpiLim = DPI.ScaleBackOnce(DPI.DPIFromUINT(dpiLim)).Value;
                    n = -1;
                }
            }
        }
        else
        {
            // With either minimum missing, no constraint can be applied, so plain 100 is returned.
            dpiLim = DPI.DPI_100.Value;
        }

        return DPI.DPIFromUINT(dpiLim);
    }

    /// <summary>
    /// Method that determines if a Display supports a certain DPI value
    /// </summary>
    /// <param name="Value">a DPI object</param>
    /// <param name="Display">a Display Object</param>
    /// <exception cref="Exception">If the passed display is not contained within the static display array</exception>
    /// <returns>True if the passed display supports the dpi value</returns>
    public static bool SupportsDPIValue(DPI Value, ref Display Display)
    {
        // The ref modifier is not needed for the read; the display is only inspected.
        return Display.CurrentDPIValues.Maximum >= Value.Value &&
               Display.CurrentDPIValues.Mininum <= Value.Value;
    }
}
