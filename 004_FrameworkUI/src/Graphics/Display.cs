/*
 * Models one monitor, identified by its device name, and fills in its adapter, primary flag, model
 * name and mode list from Win32 display enumeration and the registry. Create and Update follow the
 * same sequence: read the current mode, walk the display devices to find the matching adapter,
 * read the monitor's EDID through a registry path built from its DeviceID, then list the supported
 * modes. Listing the modes also sets the minimum sizes that SetResolutionAndFrequency clamps
 * against. Working area and DPI are computed on demand, and DPI comes from the unified display
 * manager when it can be used, otherwise from a cached HwndSource measurement.
 */
using Framework.UI.UnifiedDisplayManager;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Interop;

namespace Framework.UI.Graphics;

/// <summary>
/// One monitor identified by its device name. Equality and GetHashCode use only DisplayName.
/// </summary>
public sealed class Display
{
    /// <summary>
    /// Holds the DeviceString of the matching device found in the enumeration walk, and is empty
    /// after Update until a match is found.
    /// </summary>
    public string AdapterName { get; private set; }

    public string DisplayName { get; private set; }

    public string DisplayModelName { get; private set; }

    /// <summary>
    /// Counts how many devices listed before this one share its adapter string; for example,
    /// devices A, B, A with this display third gives 1.
    /// </summary>
    public int IndexOnDevice { get; private set; }

    public bool IsAttached { get; private set; }

    public bool IsPrimaryDisplay { get; internal set; }

    public Rectangle WorkingArea { get { return GetWorkingArea(); } }

    public DisplayMode CurrentDisplayMode { get; private set; }

    public ReadOnlyCollection<DisplayMode> SupportedDisplayModes { get; private set; }

    /// <summary>
    /// Prefix and suffix wrap the path derived from the DeviceID to reach the registry key holding
    /// the EDID value.
    /// </summary>
    const string ENUM_KEY = "System\\CurrentControlSet\\Enum\\";
    const string DEVICE_PARAMETER_KEY = "\\Device Parameters";

    bool _IsCaseDisplay = false;

    /// <summary>
    /// Caches the DPI in percent; GetDPI_OLD returns it once set, while GetDPI_NEW overwrites it on
    /// every call.
    /// </summary>
    float? _Dpi = null;

    /// <summary>
    /// Size bounds over the modes that SetSupportedModes keeps; if none qualify, the minimums stay
    /// int.MaxValue and the maximums stay 0.
    /// </summary>
    int _MinSupportedWidth;
    int _MinSupportedHeight;
    int _MaxSupportedWidth;
    int _MaxSupportedHeight;
    private Display(string name, DisplayMode currentMode)
    {
        DisplayName = name;
        CurrentDisplayMode = currentMode;
    }

    ///<summary>
    ///  Sets a non-custom resolution.
    ///</summary>
    public bool SetResolution(int width, int height)
    {
        // Keeps the current refresh rate so only the size changes.
        return SetResolutionAndFrequency(width, height, CurrentDisplayMode.Frequency);
    }

    ///<summary>
    ///  Sets a non-custom resolution and frequency.
    ///</summary>
    public bool SetResolutionAndFrequency(int width, int height, int freq)
    {
        //If supportedwith/height below minimum for hardware... set to minimum
        DevMode mode = DevMode.Empty;
        // Starts from a copy of the current mode so that fields other than size and frequency
        // carry over.
        var current = CurrentDisplayMode.DevMode;
        mode.Copy(ref current);

        // Sizes below the smallest supported ones are raised to them, so width 640 with a minimum
        // of 800 requests 800; larger sizes pass unchanged.
        mode.dmPelsWidth = width >= this._MinSupportedWidth ? width : this._MinSupportedWidth;
        mode.dmPelsHeight = height >= this._MinSupportedHeight ? height : this._MinSupportedHeight;
        mode.dmDisplayFrequency = freq;

        // The mode is first submitted with flag 2, and only if that succeeds is it submitted again
        // with flag 1.
        if (User32.ChangeDisplaySettingsEx(DisplayName, ref mode, IntPtr.Zero, 2, IntPtr.Zero) ==
            DispChangeErrors.DISP_CHANGE_SUCCESSFUL)
        {
            // Restores the current desktop position before the second submission so the display
            // keeps its place.
            mode.dmPositionX = this.CurrentDisplayMode.Left;
            mode.dmPositionY = this.CurrentDisplayMode.Top;
            if (User32.ChangeDisplaySettingsEx(DisplayName, ref mode, IntPtr.Zero, 1, IntPtr.Zero) ==
                DispChangeErrors.DISP_CHANGE_SUCCESSFUL)
            {
                DisplayMode newMode = DisplayMode.Create(mode, DisplayName);
                // The stored current mode is updated in place through CopyFrom rather than
                // replaced.
                CurrentDisplayMode.CopyFrom(ref newMode);
                return true;
            }
        }
        return false;
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        if (obj.GetType() != typeof(Display))
        {
            return false;
        }
        // Two instances with the same device name are equal whatever their other fields are, which
        // matches GetHashCode.
        if (((Display) obj).DisplayName == this.DisplayName)
        {
            return true;
        }
        // The names differ here, so the result falls to the base equality check.
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return DisplayName == null ? 0 : DisplayName.GetHashCode();
    }

    public override string ToString()
    {
        return base.ToString();
    }

    internal void Update()
    {
        // Fields are reset first, so if the current-mode query fails they are left at defaults
        // rather than holding old values.
        this.IndexOnDevice = 0;
        this.IsAttached = false;
        this.IsPrimaryDisplay = false;
        this.AdapterName = string.Empty;
        this.DisplayModelName = string.Empty;
        this.SupportedDisplayModes = null;

        DevMode devMode = DevMode.Empty;
        DisplayDeviceParams deviceParams = DisplayDeviceParams.Empty;

        // Mode index -1 is read as the current mode; if the call fails, nothing after it is read.
        if (User32.EnumDisplaySettings(DisplayName, -1, ref devMode))
        {
            devMode.dmDeviceName = DisplayName;

            CurrentDisplayMode = DisplayMode.Create(devMode, DisplayName);

            List<string> adapters = new List<string>();
            int deviceNum = 0;
            // Walks the top-level devices in order until one has this name, collecting the strings
            // of the devices passed so IndexOnDevice can count duplicates.
            while (User32.EnumDisplayDevices(null, deviceNum, ref deviceParams, 0))
            {
                if(DisplayName == deviceParams.DeviceName)
                {
                    AdapterName = deviceParams.DeviceString;

                    IndexOnDevice = adapters.Where(s => s == AdapterName).Count();

                    // Bit 4 of the state flags sets IsPrimaryDisplay.
                    IsPrimaryDisplay = (deviceParams.StateFlags & 4) == 4;
                    break;
                }
                adapters.Add(deviceParams.DeviceString);
                ++deviceNum;
            }
            // Queries the display itself with flag 1 to obtain the monitor's DeviceID.
            if (User32.EnumDisplayDevices(DisplayName, 0, ref deviceParams, 1))
            {
                if (!String.IsNullOrEmpty(deviceParams.DeviceID))
                {
                    // For example, a DeviceID of \\?\X#Y#Z#W loses its first four characters to
                    // give X#Y#Z#W, is cut at the last '#' to X#Y#Z, and becomes X\Y\Z, which
                    // produces the key System\CurrentControlSet\Enum\X\Y\Z\Device Parameters.
                    string displayModelKeyPath = deviceParams.DeviceID.Remove(0, 4);
                    int lastIndex = displayModelKeyPath.LastIndexOf("#");
                    int length = displayModelKeyPath.Length;
                    displayModelKeyPath = displayModelKeyPath.Remove(lastIndex, length - lastIndex).Replace('#', '\\');
                    DisplayModelName = GetDisplayModelName(ENUM_KEY + displayModelKeyPath + DEVICE_PARAMETER_KEY);
                }
                // Here IsAttached is set whenever the query succeeds, even when the DeviceID is
                // empty.
                IsAttached = true;
            }
            else
            {
                // When the query fails, the model name falls back to the DeviceString held in
                // deviceParams.
                DisplayModelName = deviceParams.DeviceString;
            }

            // Must run after CurrentDisplayMode is set, because it copies the current position
            // into each listed mode.
            SetSupportedModes();
        }
    }

    /// <summary>
    /// Copies each property of another instance onto this one; the cached DPI and size bounds are
    /// not copied.
    /// </summary>
    internal void CopyFrom(ref Display display)
    {
        this.AdapterName = display.AdapterName;
        this.CurrentDisplayMode = display.CurrentDisplayMode;
        this.DisplayModelName = display.DisplayModelName;
        this.DisplayName = display.DisplayName;
        this.IndexOnDevice = display.IndexOnDevice;
        this.IsAttached = display.IsAttached;
        this.IsPrimaryDisplay = display.IsPrimaryDisplay;
        this.SupportedDisplayModes = display.SupportedDisplayModes;
    }

    public bool IsCaseDisplay()
    {
        return _IsCaseDisplay;
    }

    public static float PrimaryDpi
    {
        // Reads the DPI of whatever display DisplayManager reports as primary.
        get { return DisplayManager.PrimaryDisplay.GetDPI(); }
    }

    public bool DetectIsCaseDisplay(bool looseCriteria = false)
    {
        return false;
    }

    private Rectangle GetWorkingArea() 
    {
        Rectangle rect = Rectangle.Empty;
        // A non-primary display asks for the monitor that contains the centre of its current mode,
        // so Left 1920 with Width 1920 gives x = 2880.
        if (!IsPrimaryDisplay)
        {
            var moninfo = MONITORINFO.Emtpy;
            User32.GetMonitorInfo(User32.MonitorFromPoint(
                new System.Drawing.Point((int)(CurrentDisplayMode.Left + CurrentDisplayMode.Width/2.0), 
                (int)(CurrentDisplayMode.Top + CurrentDisplayMode.Height/2.0)),
                MonitorOptions.MONITOR_DEFAULTTONULL), ref moninfo);
            rect.X = moninfo.WorkArea.Left;
            rect.Y = moninfo.WorkArea.Top;
            rect.Width = moninfo.WorkArea.Width;
            rect.Height = moninfo.WorkArea.Height;
        }
        else
        {
            // The primary display's work area comes from the system-wide work-area query instead.
            User32.SystemParametersInfo(SystemParametersInfoAction.GETWORKAREA, 0, ref rect, SPIF.SPIF_SENDCHANGE);
        }
        return rect;
    }

    private void SetSupportedModes()
    {
        // Lists every mode EnumDisplaySettings returns for rising indices until a call fails,
        // keeping only modes with default fixed output and more than 16 bits per pixel.
        int modeNum = 0;
        DevMode mode = DevMode.Empty;
        DevMode currMode = CurrentDisplayMode.DevMode;
        List<DisplayMode> modes = new List<DisplayMode>();

        // Bounds start at the extremes so the first kept mode sets all four.
        _MinSupportedHeight = int.MaxValue;
        _MinSupportedWidth = int.MaxValue;
        _MaxSupportedWidth = 0;
        _MaxSupportedHeight = 0;

        while (User32.EnumDisplaySettings(DisplayName, modeNum++, ref mode))
        {
            mode.dmDeviceName = DisplayName;
            // Each mode gets the current position so it can later be applied without moving the
            // display.
            mode.dmPositionX = currMode.dmPositionX;
            mode.dmPositionY = currMode.dmPositionY;

            if (mode.dmDisplayFixedOutput == (int)User32.DisplayFixedOutput.DefaultMode)
            {
                if (mode.dmBitsPerPel > 16)
                {
                    var dmode = DisplayMode.Create(mode, DisplayName);
                    modes.Add(dmode);

                    if (dmode.Width < _MinSupportedWidth)
                    {
                        _MinSupportedWidth = dmode.Width;
                    }
                    if (dmode.Height < _MinSupportedHeight)
                    {
                        _MinSupportedHeight = dmode.Height;
                    }
                    if (dmode.Width > _MaxSupportedWidth)
                    {
                        _MaxSupportedWidth = dmode.Width;
                    }
                    if (dmode.Height > _MaxSupportedHeight)
                    {
                        _MaxSupportedHeight = dmode.Height;
                    }
                }
            }
            // Resets the buffer before the next query so no fields carry over.
            mode = DevMode.Empty;
        }
        // When no mode qualifies, SupportedDisplayModes keeps its previous value, which is null
        // after Update.
        if (modes.Count > 0)
        {
            modes.Sort(DisplayMode.SortComparer);
            this.SupportedDisplayModes = modes.AsReadOnly();
        }
    }

    /// <summary>
    /// Gets the DPI divisor as a fraction of 100%.  
    /// Regular DPI (100%) is 1.  
    /// Integer DPI multipliers in Windows 7 are 125% (1.25), 150% (1.5) and 200% (2.0) 
    /// </summary>
    public float GetDPIDivisor()
    {
        // DPI is a percentage, so 125 gives 1.25.
        return GetDPI() / 100.0f;
    }

    public float GetDPI()
    {
        if(UnifiedDisplayManager.DisplayManager.CanUseUdm)
        {
            return GetDPI_NEW();
        }
        return GetDPI_OLD();
    }

    private float GetDPI_NEW()
    {
        // Refreshed on every call and stored in the shared _Dpi, so a later GetDPI_OLD call
        // returns this value.
        _Dpi = UnifiedDisplayManager.DisplayManager.GetDPIByName(this.DisplayName);
        return _Dpi.Value;
    }

    private float GetDPI_OLD()
    {
        // After the first measurement the value is reused, including the 100 fallback, so later
        // DPI changes are not picked up.
        if (_Dpi.HasValue)
        {
            return _Dpi.Value;
        }

        try
        {
            HwndSourceParameters hWndProps;
            hWndProps = new HwndSourceParameters();
            // A temporary window source is placed one pixel inside the working area so that its
            // transform reflects this display's scaling.
            hWndProps.PositionX = this.WorkingArea.Left + 1;
            hWndProps.PositionY = this.WorkingArea.Top + 1;

            using (HwndSource hWndSource = new HwndSource(hWndProps))
            {
                if (hWndSource == null || hWndSource.CompositionTarget == null)
                {
                    _Dpi = 100f;
                }
                else
                {
                    // M11 is the horizontal device scale, so 1.25 becomes 125.
                    _Dpi = (float)hWndSource.CompositionTarget.TransformToDevice.M11 * 100f;
                }
            }
        }
        catch
        {
            // Any failure while creating or reading the window source falls back to 100 percent.
            _Dpi = 100f;
        }

        return _Dpi.Value;
    }

    public static Display Create(string internalName)
    {

        // Returns null when the current mode of internalName cannot be read; otherwise it builds
        // the instance along the same path Update uses.
        DevMode mode = DevMode.Empty;
        DisplayDeviceParams device = DisplayDeviceParams.Empty;
        Display display = null;

        if (User32.EnumDisplaySettings(internalName, (-1), ref mode))
        {
            List<string> adapters = new List<string>();
            mode.dmDeviceName = internalName;
            display = new Display(internalName, DisplayMode.Create(mode, internalName));
            int deviceNum = 0;
            while(User32.EnumDisplayDevices(null, deviceNum, ref device, 0))
            {
                if (mode.dmDeviceName == device.DeviceName)
                {
                    display.AdapterName = device.DeviceString;

                    display.IndexOnDevice = adapters.Where(s => s == display.AdapterName).Count();

                    display.IsPrimaryDisplay = (device.StateFlags & 4) == 4;

                    break;
                }
                adapters.Add(device.DeviceString);
                ++deviceNum;
            }
            if (User32.EnumDisplayDevices(internalName, 0, ref device, 1))
            {
                if (!String.IsNullOrEmpty(device.DeviceID))
                {
                    string displayModelKeyPath = device.DeviceID.Remove(0, 4);
                    int lastIndex = displayModelKeyPath.LastIndexOf("#");
                    int length = displayModelKeyPath.Length;
                    displayModelKeyPath = displayModelKeyPath.Remove(lastIndex, length - lastIndex).Replace('#', '\\');
                    display.DisplayModelName = GetDisplayModelName(ENUM_KEY + displayModelKeyPath + DEVICE_PARAMETER_KEY);
                    // Unlike Update, IsAttached is set here only when a DeviceID was present.
                    display.IsAttached = true;
                }
            }
            else
            {
                display.DisplayModelName = device.DeviceString;
            }

            display.SetSupportedModes();
        }
        return display;
    }

    public static Display Empty()
    {
        // Builds a placeholder with an empty name and a fixed 32-bit 1650x1050 mode; no system
        // queries run, so the other fields stay at their defaults.
        string name = String.Empty;
        DevMode gold = DevMode.Empty;
        gold.dmBitsPerPel = 32;
        gold.dmDisplayFixedOutput = (int)User32.DisplayFixedOutput.DefaultMode;
        
        gold.dmPelsHeight = 1050;
        gold.dmPelsWidth = 1650;
      
        return new Display(name, DisplayMode.Create(gold,name));
    }

    private static string GetDisplayModelName(string regLocation)
    {
        // Returns an empty string when the key, the EDID value or a matching block is missing.
        RegistryKey regKey = Registry.LocalMachine.OpenSubKey(regLocation);
        if (regKey != null)
        {
            string headerCheck = new string(new char[]{'\0', '\0', '\0', '\xFC' });
            byte[] rawEdidBytes = regKey.GetValue("EDID") as byte[];
            if (rawEdidBytes != null)
            {
                // Checks four 18-byte blocks, spaced 18 bytes apart, for the four-character
                // header, and the first match wins.
                foreach (int index in new int[] { 54, 72, 90, 108 })
                {
                    bool noMatch = false;
                    for (int i = 0; (i < headerCheck.Length) && !noMatch; ++i)
                    {
                        if (rawEdidBytes[index + i] != headerCheck[i])
                        {
                            noMatch = true;
                        }
                        else
                        {
                            if (i == (headerCheck.Length - 1))
                            {
                                // Decodes the 18-byte block with the default code page, drops the
                                // 4 header characters, removes NULs and trims.
                                return System.Text.Encoding.Default.GetString(rawEdidBytes, index, 18).Substring(4).Replace("\0", "").Trim();
                            }
                        }
                    }
                }
            }
        }
        return "";
    }
}
