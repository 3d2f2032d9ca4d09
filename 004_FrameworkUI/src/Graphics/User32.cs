/*
 * Declares the user32 calls and native layouts used to enumerate adapters and display modes,
 * change a mode and find monitors and their work areas. The structs are sequential, so field order
 * matches the native structures. Each Empty helper presets the size field that the API reads
 * before it writes. Strings marshal as ANSI in fixed 32- or 128-character buffers.
 */
using System;
using System.Runtime.InteropServices;

namespace Framework.UI.Graphics
{
    /// <summary>
    /// The user32 display calls the display layer makes (Windows only).
    /// </summary>
    public static class User32
    {
        public enum DisplayFixedOutput
        {
            DefaultMode = 0,
            Stretch = 1,
            Center = 2,
        }

        /// <summary>
        /// modeNum counts up from 0 until the call returns false; the native values −1 and −2 read
        /// the current and the registry mode.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        public static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DevMode devMode);

        /// <summary>
        /// With a null device, devNum walks the adapters; with an adapter's DeviceName, it walks
        /// that adapter's monitors.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        public static extern bool EnumDisplayDevices(string device, int devNum, ref DisplayDeviceParams displayDevice, uint flags);

        /// <summary>
        /// Flags take DisplayChangeOptions values. NoReset stores a change without applying it, so
        /// several changes can be applied together by a later call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        public static extern DispChangeErrors ChangeDisplaySettingsEx(string deviceName, ref DevMode devMode, IntPtr hwnd, uint flags, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool GetMonitorInfo(IntPtr monitor, ref MONITORINFO info);

        /// <summary>
        /// System.Drawing.Point is two ints, the same layout as the native POINT.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromPoint(System.Drawing.Point point, MonitorOptions flags);

        [DllImport("user32.dll")]
        public static extern IntPtr MonitorFromWindow(IntPtr hwnd, MonitorOptions flags);

        /// <summary>
        /// GETWORKAREA writes a native left, top, right, bottom rectangle into the Rectangle's four
        /// ints, so its Width and Height receive the right and bottom edges.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SystemParametersInfo(SystemParametersInfoAction action, uint param, ref System.Drawing.Rectangle rect, SPIF winIni);
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DevMode
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public short dmSpecVersion;
        public short dmDriverVersion;
        public short dmSize;
        public short dmDriverExtra;
        public int dmFields;
        /// <summary>
        /// dmPositionX through dmDisplayFixedOutput sit where the native union keeps printer
        /// fields; dmDisplayFixedOutput takes DisplayFixedOutput values.
        /// </summary>
        public int dmPositionX;
        public int dmPositionY;
        public int dmDisplayOrientation;
        public int dmDisplayFixedOutput;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public short dmLogPixels;
        public short dmBitsPerPel;
        public int dmPelsWidth;
        public int dmPelsHeight;
        public int dmDisplayFlags;
        public int dmDisplayFrequency;
        public int dmICMMethod;
        public int dmICMIntent;
        public int dmMediaType;
        public int dmDitherType;
        public int dmReserved1;
        public int dmReserved2;
        public int dmPanningWidth;
        public int dmPanningHeight;

        /// <summary>
        /// dmSize is the marshalled size of this struct, which the API reads to know which fields
        /// follow; both strings start empty.
        /// </summary>
        public static DevMode Empty => new DevMode { dmDeviceName = string.Empty, dmFormName = string.Empty, dmSize = (short)Marshal.SizeOf<DevMode>() };

        /// <summary>
        /// Copies every field of the other mode into this one.
        /// </summary>
        public void Copy(ref DevMode other) => this = other;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DisplayDeviceParams
    {
        public int cb;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string DeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceString;
        public int StateFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string DeviceKey;

        /// <summary>
        /// cb must hold the marshalled size before EnumDisplayDevices fills the struct.
        /// </summary>
        public static DisplayDeviceParams Empty => new DisplayDeviceParams { cb = Marshal.SizeOf<DisplayDeviceParams>(), DeviceName = string.Empty, DeviceString = string.Empty, DeviceID = string.Empty, DeviceKey = string.Empty };
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        /// <summary>
        /// Derived from the edges: Left 0 and Right 1920 give a Width of 1920.
        /// </summary>
        public int Width => Right - Left;
        public int Height => Bottom - Top;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MONITORINFO
    {
        public int Size;
        public RECT Monitor;
        public RECT WorkArea;
        public uint Flags;

        /// <summary>
        /// Size must be set before GetMonitorInfo. Monitor is the whole screen, and WorkArea leaves
        /// out the taskbar.
        /// </summary>
        public static MONITORINFO Emtpy => new MONITORINFO { Size = Marshal.SizeOf<MONITORINFO>() };
    }

    public enum MonitorOptions : uint
    {
        /// <summary>
        /// Returns IntPtr.Zero when the point or window is on no monitor; the other options fall
        /// back to the primary or the nearest monitor.
        /// </summary>
        MONITOR_DEFAULTTONULL = 0,
        MONITOR_DEFAULTTOPRIMARY = 1,
        MONITOR_DEFAULTTONEAREST = 2,
    }

    public enum SystemParametersInfoAction : uint
    {
        GETWORKAREA = 0x0030,
    }

    [Flags]
    public enum SPIF : uint
    {
        None = 0,
        SPIF_UPDATEINIFILE = 1,
        SPIF_SENDCHANGE = 2,
    }

    public enum DispChangeErrors
    {
        DISP_CHANGE_SUCCESSFUL = 0,
        /// <summary>
        /// The mode was stored, but it takes effect only after a restart.
        /// </summary>
        DISP_CHANGE_RESTART = 1,
        DISP_CHANGE_FAILED = -1,
        DISP_CHANGE_BADMODE = -2,
    }

    [Flags]
    public enum DisplayChangeOptions : uint
    {
        Update = 0x01,
        SetPrimary = 0x10,
        NoReset = 0x10000000,
        Reset = 0x40000000,
    }

    public enum DisplayOrientation : ushort
    {
        Default = 0,
        Rotated_90 = 1,
        Rotated_180 = 2,
        Rotated_270 = 3,
    }

    /// <summary>
    /// Values for dmBitsPerPel.
    /// </summary>
    public enum PixelFormat : short
    {
        Unknown = 0,
        Bpp8 = 8,
        Bpp16 = 16,
        Bpp24 = 24,
        Bpp32 = 32,
    }
}
