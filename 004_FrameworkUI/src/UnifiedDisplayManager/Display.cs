using System.Drawing;
using Framework.UI.UnifiedDisplayManager.Structures;

namespace Framework.UI.UnifiedDisplayManager;

/// <summary>
/// One attached screen with its scaling, as the unified display manager tracks it.
/// </summary>
public class Display
{
    public Display(System.Windows.Forms.Screen screen)
    {
        UpdateInfo(screen);
        OriginalDPIValues = CurrentDPIValues;
    }

    public System.Windows.Forms.Screen Screen { get; private set; }

    public bool Active { get; private set; }

    public bool IsPrimary => Screen.Primary;

    public string DeviceName => Screen.DeviceName;

    public Rectangle ScreenRect => Screen.Bounds;

    public DPI_SCALING_INFO CurrentDPIValues { get; private set; }

    public DPI_SCALING_INFO OriginalDPIValues { get; }

    public DPI CurrentDPI => DPI.DPIFromDPI_SCALING_INFO(CurrentDPIValues);

    /// <summary>
    /// The bounds in device-independent units: the pixel bounds divided by the scaling.
    /// </summary>
    public Rectangle GetCurrentBounds
    {
        get
        {
            float divisor = CurrentDPIValues.Current / 100f;
            return new Rectangle((int)(ScreenRect.Left / divisor), (int)(ScreenRect.Top / divisor), (int)(ScreenRect.Width / divisor), (int)(ScreenRect.Height / divisor));
        }
    }

    /// <summary>
    /// Like GetCurrentBounds, but with the scaling the device reports when it differs from the expected one.
    /// </summary>
    public Rectangle GetCurrentBoundsIgnoreDiscrepancy
    {
        get
        {
            float divisor = DisplayManager.DPIDiscrepancyCheck();
            return new Rectangle((int)(ScreenRect.Left / divisor), (int)(ScreenRect.Top / divisor), (int)(ScreenRect.Width / divisor), (int)(ScreenRect.Height / divisor));
        }
    }

    public void Deactivate() => Active = false;

    public void UpdateInfo(System.Windows.Forms.Screen screen)
    {
        Screen = screen;
        CurrentDPIValues = DisplayDetails.GetScalingInfo(screen);
        Active = true;
    }
}

/// <summary>
/// The per-monitor scaling of the attached screens, read from the monitor's effective DPI.
/// </summary>
public static class DisplayDetails
{
    private const int MDT_EFFECTIVE_DPI = 0;

    /// <summary>
    /// True when the scaling can't be read on this machine.
    /// </summary>
    public static bool Faulted { get; private set; }

    public static void Refresh() => Faulted = false;

    public static DPI_SCALING_INFO GetScalingInfo(System.Windows.Forms.Screen screen)
    {
        try
        {
            var centre = new Point(screen.Bounds.Left + screen.Bounds.Width / 2, screen.Bounds.Top + screen.Bounds.Height / 2);
            var monitor = Graphics.User32.MonitorFromPoint(centre, Graphics.MonitorOptions.MONITOR_DEFAULTTONEAREST);
            if (GetDpiForMonitor(monitor, MDT_EFFECTIVE_DPI, out uint dpiX, out _) == 0)
            {
                uint current = dpiX * 100 / 96;
                return new DPI_SCALING_INFO(100, Math.Max(current, DPI.GetValidDPIs().Max(x => x.Value)), current, current);
            }
        }
        catch
        {
            Faulted = true;
        }
        return new DPI_SCALING_INFO();
    }

    [System.Runtime.InteropServices.DllImport("shcore.dll")]
    private static extern int GetDpiForMonitor(IntPtr monitor, int dpiType, out uint dpiX, out uint dpiY);
}

/// <summary>
/// Start-up switches of the display layer.
/// </summary>
public static class LaunchConfig
{
    /// <summary>
    /// Turns the unified display manager off; the Graphics display layer is used instead.
    /// </summary>
    public static bool DisableUdm { get; set; }
}
