// Stand-in for the network-video runtime's advanced send API as the test-pattern program wraps it
// (native, not available here). Senders register their source with the NDIlib stand-in, so finders
// list them; video frames are checked and counted; audio sends take as long as their samples last.
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using NewTek;

namespace Application_Network_TestPatterns
{
    public static class NDIlibAdvanced
    {
        public const long send_timecode_synthesize = long.MaxValue;

        public enum FourCC_type_e : uint
        {
            FourCC_type_UYVY = 0x59565955,
            FourCC_type_UYVA = 0x41565955,
            FourCC_type_P216 = 0x36313250,
            FourCC_type_PA16 = 0x36314150,
        }

        public enum frame_format_type_e
        {
            frame_format_type_interleaved = 0,
            frame_format_type_progressive = 1,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct send_create_t
        {
            public IntPtr p_ndi_name;
            public IntPtr p_groups;
            [MarshalAs(UnmanagedType.U1)]
            public bool clock_video;
            [MarshalAs(UnmanagedType.U1)]
            public bool clock_audio;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct video_frame_v2_t
        {
            public int xres;
            public int yres;
            public FourCC_type_e FourCC;
            public int frame_rate_N;
            public int frame_rate_D;
            public float picture_aspect_ratio;
            public frame_format_type_e frame_format_type;
            public long timecode;
            public IntPtr p_data;
            public int line_stride_in_bytes;
            public IntPtr p_metadata;
            public long timestamp;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct audio_frame_v2_t
        {
            public int sample_rate;
            public int no_channels;
            public int no_samples;
            public long timecode;
            public IntPtr p_data;
            public int channel_stride_in_bytes;
            public IntPtr p_metadata;
            public long timestamp;
        }

        private static readonly ConcurrentDictionary<IntPtr, int> _videoFrames = new();
        private static long _nextAdvertiser;

        public static bool initialize() => true;

        public static void destroy()
        {
        }

        public static IntPtr send_create_v2(ref send_create_t settings, IntPtr configJson)
        {
            var create = new NDIlib.send_create_t { p_ndi_name = settings.p_ndi_name, p_groups = settings.p_groups, clock_video = settings.clock_video, clock_audio = settings.clock_audio };
            return NDIlib.send_create(ref create);
        }

        public static void send_destroy(IntPtr sender)
        {
            _videoFrames.TryRemove(sender, out _);
            NDIlib.send_destroy(sender);
        }

        public static IntPtr send_advertiser_create() => new IntPtr(Interlocked.Increment(ref _nextAdvertiser));

        public static void send_advertiser_destroy(IntPtr advertiser)
        {
        }

        public static bool send_advertiser_add_sender(IntPtr advertiser, IntPtr sender, bool clock_video)
        {
            NDIlib.Advertise(sender, true);
            return advertiser != IntPtr.Zero && sender != IntPtr.Zero;
        }

        public static bool send_advertiser_del_sender(IntPtr advertiser, IntPtr sender)
        {
            NDIlib.Advertise(sender, false);
            return advertiser != IntPtr.Zero && sender != IntPtr.Zero;
        }

        public static void send_send_video_v2(IntPtr sender, ref video_frame_v2_t frame)
        {
            if (sender != IntPtr.Zero && frame.p_data != IntPtr.Zero && frame.xres > 0 && frame.yres > 0)
            {
                _videoFrames.AddOrUpdate(sender, 1, (_, count) => count + 1);
                bool alpha = frame.FourCC is FourCC_type_e.FourCC_type_UYVA or FourCC_type_e.FourCC_type_PA16;
                NDIlib.Describe(sender, ("video-present", "true"), ("video-resolution", $"{frame.xres}x{frame.yres}"),
                    ("video-frame-rate", $"{frame.frame_rate_N}/{frame.frame_rate_D}"), ("video-frame-type", frame.frame_format_type.ToString().Replace("frame_format_type_", "")),
                    ("video-has-alpha", alpha.ToString().ToLowerInvariant()));
            }
        }

        public static void send_send_audio_v2(IntPtr sender, ref audio_frame_v2_t frame)
        {
            if (frame.sample_rate > 0)
            {
                NDIlib.Describe(sender, ("audio-present", "true"), ("audio-channels", frame.no_channels.ToString()), ("audio-sample-rate", frame.sample_rate.ToString()));
                Thread.Sleep(TimeSpan.FromSeconds((double)frame.no_samples / frame.sample_rate));
            }
        }
    }
}
