/*
 * Starts a WPF application and wraps a native webcam library through P/Invoke. On startup the app
 * sets the telemetry id, builds the shared `NDIApplication` host and routes unhandled dispatcher
 * exceptions to the host's logger. It also records a `/autorun` switch and shows `MainWindow` only
 * when it has content; on exit it stops and disposes the host. `LibraryAccess` objects share one
 * native instance through static fields: the first constructor creates it, and either the last
 * finalizer or `Shutdown` destroys it. Its getters report failure as `int.MinValue` or an empty
 * string, and its setters return true only when the native call returns 1.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using Application.TORRALIX.Common;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Application.Network.WebCam.UI {
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application {
        #region Commandline argument processing.

        /// <summary>
        /// Set by `Application_Startup` when a `/autorun` argument is present; stays false
        /// otherwise.
        /// </summary>
        internal static bool autoRun = false;
        #endregion

        #region Application events.

        private void Application_Startup(object sender, StartupEventArgs e) {
            // The id is assigned before `Build` so the host is built with it.
            NDIApplication.AppOid = OpenTelemetryAppOid.VirtualInput;
            NDIApplication.Build();
            // Registered after `Build` because the handler resolves its logger from `_Host`.
            this.DispatcherUnhandledException += Current_DispatcherUnhandledException;

            #region Commandline arguments
            foreach (string s in e.Args) {
                // Matches case-insensitively on the text after the slash: "/AutoRun" sets the
                // flag, while "autorun", "-autorun" and a bare "/" do not.
                if (s.Length > 1 && s[0] == '/' && s.Substring(1).ToLower() == "autorun") {
                    App.autoRun = true;
                    break;
                }
            }
            #endregion

            MainWindow m = new MainWindow();
            // When the window reports no content it is never shown.
            if (m.HasContent) {
                m.Show();
            }
        }
        private static void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
            // `GetRequiredService` throws if no `ILogger<App>` is registered in the host.
            var logger = NDIApplication._Host.Services.GetRequiredService<ILogger<App>>();
            // `e.Handled` is not set here, so WPF's default handling of the exception still
            // follows the log entry.
            logger.LogCritical(e.Exception, $"An unhandled exception occurred: {e.Exception.Message}");
        }
        private void Application_Exit(object sender, ExitEventArgs e) {
            using (NDIApplication._Host) {
                // `StopAsync` runs on a pool thread and the UI thread blocks for it, so its
                // continuations do not wait on the blocked dispatcher; the `using` then disposes
                // the host.
                Task.Run(() => NDIApplication._Host.StopAsync()).GetAwaiter().GetResult();
            }
        }
        #endregion
    }

    #region Library access.

    /// <summary>
    /// Thin managed wrapper over the native webcam library, with one shared native instance across
    /// all `LibraryAccess` objects.
    /// </summary>
    internal class LibraryAccess {
        /// <summary>
        /// Native handle shared by every `LibraryAccess`; zero means not created or already
        /// destroyed.
        /// </summary>
        static IntPtr m_library_instance = IntPtr.Zero;
        /// <summary>
        /// Count of live `LibraryAccess` objects, changed atomically so the last finalizer can
        /// release the handle.
        /// </summary>
        static int m_instance_count = 0;

        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern IntPtr WebCamlib_create(IntPtr hInst, IntPtr hWnd, IntPtr hIcon, IntPtr HRSRC_handle);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern void WebCamlib_destroy(IntPtr p_instance);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern IntPtr WebCamlib_error(IntPtr p_instance);

        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_number_of_cameras(IntPtr p_instance);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_number_of_microphones(IntPtr p_instance);

        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_set_audio_gain_dB(IntPtr p_instance, int channel, int audio_gain_dB);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_get_audio_gain_dB(IntPtr p_instance, int channel, out int audio_gain_dB);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_set_audio_channels(IntPtr p_instance, int channel, int audio_channels);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_get_audio_channels(IntPtr p_instance, int channel, out int audio_channels);

        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_set_video_mode(IntPtr p_instance, int channel, int video_mode);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_get_video_mode(IntPtr p_instance, int channel, out int video_mode);

        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_set_source(IntPtr p_instance, int channel, IntPtr source_name, IntPtr source_url);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_get_source(IntPtr p_instance, int channel, out IntPtr source_name, out IntPtr source_url);

        /// <summary>
        /// Returns a find handle plus its count; names are read by index through
        /// `WebCamLib_get_found_source_name`, and the handle is released with
        /// `WebCamLib_find_free`.
        /// </summary>
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern IntPtr WebCamLib_find_sources(IntPtr p_instance, out uint N_sources);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern IntPtr WebCamLib_get_found_source_name(IntPtr p_NDI_find, uint source_index);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_find_free(IntPtr p_instance, IntPtr p_NDI_find);

        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_load_settings(IntPtr p_instance, int maximum);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern int WebCamLib_save_settings(IntPtr p_instance, int maximum);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern void WebCamLib_set_supplemental_savedata(IntPtr p_instance, IntPtr key, IntPtr value);
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern IntPtr WebCamLib_get_supplemental_savedata(IntPtr p_instance, IntPtr key);

        /// <summary>
        /// Registered globally and takes no instance handle.
        /// </summary>
        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern void WebCamLib_set_click_callback(TrayClicked on_clicked);

        [DllImport("Processing.Network.WebCam.x64.dll")]
        static extern void WebCamLib_taskbar_restarted(IntPtr p_instance);

        /// <summary>
        /// The count rises even when creation fails; a later constructor then sees a zero handle
        /// and retries `WebCamlib_create`.
        /// </summary>
        public LibraryAccess() {
            System.Threading.Interlocked.Increment(ref LibraryAccess.m_instance_count);
            if (LibraryAccess.m_library_instance != IntPtr.Zero) {
                return;
            }
            LibraryAccess.m_library_instance = WebCamlib_create(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }
        /// <summary>
        /// Runs on the finalizer thread; it destroys the native instance only when this object is
        /// the last one counted.
        /// </summary>
        ~LibraryAccess() {
            if (System.Threading.Interlocked.Decrement(ref LibraryAccess.m_instance_count) == 0 && LibraryAccess.m_library_instance != IntPtr.Zero) {
                WebCamlib_destroy(LibraryAccess.m_library_instance);
                LibraryAccess.m_library_instance = IntPtr.Zero;
            }
        }
        /// <summary>
        /// Destroys the shared instance regardless of how many objects still exist; the count is
        /// left unchanged and `IsValid` turns false for all of them.
        /// </summary>
        public void Shutdown() {
            if (LibraryAccess.m_library_instance != IntPtr.Zero) {
                WebCamlib_destroy(LibraryAccess.m_library_instance);
                LibraryAccess.m_library_instance = IntPtr.Zero;
            }
        }
        public bool IsValid {
            get {
                return (LibraryAccess.m_library_instance != IntPtr.Zero);
            }
        }
        public string ErrorMessage {
            get {
                return Framework.UI.Utf8.Utf8ToString(WebCamlib_error(LibraryAccess.m_library_instance), null);
            }
        }
        public int MaxCameras {
            get {
                return WebCamLib_number_of_cameras(LibraryAccess.m_library_instance);
            }
        }
        public int MaxMics {
            get {
                return WebCamLib_number_of_microphones(LibraryAccess.m_library_instance);
            }
        }
        /// <summary>
        /// A nonzero native result counts as success; `int.MinValue` is the failure sentinel, since
        /// a gain in dB may itself be negative.
        /// </summary>
        public int AudioGain(int input_index) {
            if (WebCamLib_get_audio_gain_dB(LibraryAccess.m_library_instance, input_index, out int audio_gain) != 0) {
                return audio_gain;
            }
            return int.MinValue;
        }
        /// <summary>
        /// Success only when the native call returns exactly 1; any other value yields false.
        /// </summary>
        public bool SetAudioGain(int input_index, int gain) {
            return (WebCamLib_set_audio_gain_dB(LibraryAccess.m_library_instance, input_index, gain) == 1);
        }
        public int AudioChannels(int input_index) {
            if (WebCamLib_get_audio_channels(LibraryAccess.m_library_instance, input_index, out int audio_channels) != 0) {
                return audio_channels;
            }
            return int.MinValue;
        }
        public bool SetAudioChannels(int input_index, int channels) {
            return (WebCamLib_set_audio_channels(LibraryAccess.m_library_instance, input_index, channels) == 1);
        }
        public int Resolution(int input_index) {
            if (WebCamLib_get_video_mode(LibraryAccess.m_library_instance, input_index, out int video_mode) != 0) {
                return video_mode;
            }
            return int.MinValue;
        }
        public bool SetResolution(int input_index, int resolution) {
            return (WebCamLib_set_video_mode(LibraryAccess.m_library_instance, input_index, resolution) == 1);
        }
        /// <summary>
        /// Unlike the other getters, success here requires exactly 1. Only the name is returned,
        /// and the URL output is ignored.
        /// </summary>
        public string Source(int input_index) {
            if (WebCamLib_get_source(LibraryAccess.m_library_instance, input_index, out nint source_name_p, out nint source_url_p) != 1) {
                return string.Empty;
            }
            return Framework.UI.Utf8.Utf8ToString(source_name_p, null);
        }
        public bool SetSource(int input_index, string source_name) {
            // `StringToUtf8` allocates native buffers that are released with `FreeHGlobal` after
            // the call; the URL is always passed as an empty string.
            nint source_name_p = Framework.UI.Utf8.StringToUtf8(source_name);
            nint source_url_p = Framework.UI.Utf8.StringToUtf8(string.Empty);
            int r = WebCamLib_set_source(LibraryAccess.m_library_instance, input_index, source_name_p, source_url_p);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(source_name_p);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(source_url_p);
            return (r == 1);
        }
        /// <summary>
        /// Each read runs a fresh native search, so repeated reads can differ and cost a full
        /// discovery.
        /// </summary>
        public List<string> SourceList {
            get {
                List<string> sources = [];
                IntPtr source_list_p = WebCamLib_find_sources(LibraryAccess.m_library_instance, out uint num_sources);
                if (source_list_p != IntPtr.Zero) {
                    for (uint source_index = 0; source_index < num_sources; source_index++) {
                        IntPtr source_name_p = WebCamLib_get_found_source_name(source_list_p, source_index);
                        // Null names are skipped, so the list can hold fewer than `num_sources`
                        // entries.
                        if (source_name_p != IntPtr.Zero) {
                            string source_name = Framework.UI.Utf8.Utf8ToString(source_name_p, null);
                            sources.Add(source_name);
                        }
                    }
                    // The find handle is released only when the search returned one.
                    WebCamLib_find_free(LibraryAccess.m_library_instance, source_list_p);
                }
                return sources;
            }
        }
        /// <summary>
        /// `camera_count` is passed as the native `maximum` argument.
        /// </summary>
        public bool LoadSettings(int camera_count) {
            return (WebCamLib_load_settings(LibraryAccess.m_library_instance, camera_count) == 1);
        }
        public bool SaveSettings(int camera_count) {
            return (WebCamLib_save_settings(LibraryAccess.m_library_instance, camera_count) == 1);
        }
        public void SetSupplementSaveData(string key, string value) {
            nint key_p = Framework.UI.Utf8.StringToUtf8(key);
            nint value_p = Framework.UI.Utf8.StringToUtf8(value);
            WebCamLib_set_supplemental_savedata(LibraryAccess.m_library_instance, key_p, value_p);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(key_p);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(value_p);
        }
        public string SupplementalSaveData(string key) {
            nint key_p = Framework.UI.Utf8.StringToUtf8(key);
            // Only the key buffer is freed here; the value is converted from the pointer the
            // library returns.
            nint value_p = WebCamLib_get_supplemental_savedata(LibraryAccess.m_library_instance, key_p);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(key_p);
            return Framework.UI.Utf8.Utf8ToString(value_p, null);
        }
        /// <summary>
        /// Button codes passed to `TrayClicked`, numbered by declaration order from `BalloonClick`
        /// = 0 to `Menu_Exit` = 6.
        /// </summary>
        public enum TrayClickType {
            BalloonClick,
            LeftMB,
            RightMB,
            Menu_OpenWindow,
            Menu_Help,
            Menu_OpenSite,
            Menu_Exit
        }
        /// <summary>
        /// The native side calls this with the Cdecl convention. The caller must keep a reference
        /// to the delegate passed to `SetClickDelegate`, or the GC may collect it while native code
        /// still holds the pointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void TrayClicked(int button);
        public void SetClickDelegate(TrayClicked tray_clicked) {
            WebCamLib_set_click_callback(tray_clicked);
        }
        public void TaskbarRestarted() {
            WebCamLib_taskbar_restarted(LibraryAccess.m_library_instance);
        }
    }
    #endregion

    #region Misc.

    internal struct WindowLocation {
        internal double Top {
            get;
            set;
        }
        internal double Right {
            get;
            set;
        }
    }
    #endregion
}
