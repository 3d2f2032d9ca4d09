/*
 * Publishes a test pattern as an NDI source. The constructor starts the library, creates a sender
 * and advertiser, starts a background thread that keeps sending a fixed sine-tone audio buffer,
 * and starts a one-second timer that resends the current video frame. Callers install a frame with
 * TryInitializeVideoFrame, which copies the pixels into unmanaged memory this class owns, and may
 * later change its rate or refill the audio. A reader-writer lock guards the sender handle: sends
 * share it, while Dispose holds it alone to destroy the sender. A separate lock guards the frame
 * struct and its metadata.
 */
using System;
using System.Threading;
using System.Timers;

namespace Application_Network_TestPatterns
{
    internal class NDIController : IDisposable
    {
        /// <summary>
        /// Linear gain multipliers applied to the sine amplitude, indexed by the volume setting;
        /// index 3 leaves the amplitude unchanged and the last entry silences it.
        /// </summary>
        public static readonly double[] AUDIO_VOLUMES = { 10.0, 5.011872336, 1.995262315, 1.0, 0.630957344, 0.251188643, 0.1, 0.063095734, 0.003981072, 0.0 };

        /// <summary>
        /// Each audio frame carries this many planar float channels, all filled with the same tone.
        /// </summary>
        private const int m_numAudioChannels = 4;
        private const int m_audioSampleRate = 48000;

        private readonly System.Timers.Timer m_sendVideoFrameTimer;
        /// <summary>
        /// Owned UTF-8 colour metadata that the current frame's p_metadata points into; it is
        /// replaced and disposed together with the frame.
        /// </summary>
        private Utf8String m_metadata = null;
        private readonly Utf8String m_srcName = null;
        /// <summary>
        /// Guards m_videoFrame and m_metadata; where both locks are held, this one is taken before
        /// the sender lock.
        /// </summary>
        private readonly object m_videoFrameLock = new();
        private int m_numAudioSamples = 0;
        private int m_audioStrideInBytes = 0;
        private bool m_exitAudioThread = false;
        private NDIlibAdvanced.video_frame_v2_t m_videoFrame;
        private System.Threading.Thread m_sendAudioFrameThread;

        /// <summary>
        /// Readers are the send paths and the sender checks; only Dispose takes the write lock, so
        /// the sender cannot be destroyed in the middle of a send.
        /// </summary>
        private readonly System.Threading.ReaderWriterLockSlim m_ndiSenderLock = new();
        /// <summary>
        /// Null when the application's main window is not a MainWindow.
        /// </summary>
        MainWindow mainWindowRef => System.Windows.Application.Current.MainWindow as MainWindow;

        private nint m_ndiAdvertiserPtr = IntPtr.Zero;
        private nint m_ndiSenderPtr = IntPtr.Zero;
        private nint m_audioBufferPtr = IntPtr.Zero;

        public NDIController()
        {
            var _name = "Test Pattern";
            // A second instance advertises as "Test Pattern 2", so several instances get distinct
            // source names.
            if (MainWindow._InstanceNum > 1) {
                _name += $" {MainWindow._InstanceNum}";
            }

            m_srcName = _name.ToUtf8();
            var createDesc = new NDIlibAdvanced.send_create_t()
            {
                p_ndi_name = m_srcName.Handle,
                p_groups = IntPtr.Zero,
                clock_video = false,
                clock_audio = true
            };

            // If the library fails to start, both handles stay zero and no timer or audio thread
            // is created, so later calls return false or do nothing.
            if (!NDIlibAdvanced.initialize())
            {
                return;
            }

            m_ndiAdvertiserPtr = NDIlibAdvanced.send_advertiser_create();
            var additionalSendConfig = "{\"ndi\": {\"vendor\": { \"name\": \"ZennoNia\", \"id\": \"YOUR_NDI_VENDOR_ID\" }}}".ToUtf8();
            try
            {
                m_ndiSenderPtr = NDIlibAdvanced.send_create_v2(ref createDesc, additionalSendConfig.Handle);
                // The advertiser is told about the sender only when both handles were created.
                if (m_ndiAdvertiserPtr != IntPtr.Zero && m_ndiSenderPtr != IntPtr.Zero)
                {
                    NDIlibAdvanced.send_advertiser_add_sender(m_ndiAdvertiserPtr, m_ndiSenderPtr, clock_video: true);
                }
                
                InitializeAudio();

                m_sendVideoFrameTimer = new System.Timers.Timer();
                // Resends the stored frame once a second, whatever frame rate the frame declares.
                m_sendVideoFrameTimer.Interval = 1000.0;
                m_sendVideoFrameTimer.Elapsed += SendVideoFrameTimer_Elapsed;
                m_sendVideoFrameTimer.Start();
            }
            finally
            {
                // The config string is disposed once setup finishes, whether or not it throws.
                additionalSendConfig?.Dispose();
            }
        }

        private void SendVideoFrameTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            SendVideoFrame();
        }

        public bool UpdateVideoFrameRate (Ratio ratio)
        {
            m_ndiSenderLock.EnterReadLock();
            // Without a sender nothing can be sent, so the rate is left unchanged and false is
            // returned.
            if (m_ndiSenderPtr == IntPtr.Zero) {
                m_ndiSenderLock.ExitReadLock();
                return false;
            }
            m_ndiSenderLock.ExitReadLock();
            // Only the rate fields change; the pixel buffer and metadata stay in place.
            lock (m_videoFrameLock)
            {
                m_videoFrame.frame_rate_N = ratio.Numerator;
                m_videoFrame.frame_rate_D = ratio.Denominator;
            }
            return true;
        }

        public unsafe bool TryInitializeVideoFrame(
            TestPatternsCLR.PatternImageData data,
            Ratio ratio)
        {
            m_ndiSenderLock.EnterReadLock();
            if (m_ndiSenderPtr == IntPtr.Zero) {
                m_ndiSenderLock.ExitReadLock();
                return false;
            }
            m_ndiSenderLock.ExitReadLock();

            // HLG tagging is chosen only for P216 data when the main window asks for it; other
            // P216 data is tagged PQ, and all other data BT.709.
            var colorInfo = data.IsP216Format && mainWindowRef != null && mainWindowRef.IsSendingHLG
                                ? "<ndi_color_info primaries=\"bt_2100\" transfer=\"bt_2100_hlg\" matrix=\"bt_2100\" />"
                                : data.IsP216Format
                                    ? "<ndi_color_info primaries=\"bt_2100\" transfer=\"bt_2100_pq\" matrix=\"bt_2100\" />"
                                    : "<ndi_color_info primaries=\"bt_709\" transfer=\"bt_709\" matrix=\"bt_709\" />";
            var metadata = colorInfo.ToUtf8();
            // Picks the pixel format from format and alpha: P216 with alpha gives PA16, non-P216
            // with alpha gives UYVA, otherwise P216 or UYVY.
            NDIlibAdvanced.FourCC_type_e fourCC = (NDIlibAdvanced.FourCC_type_e)(
                data.IsP216Format && data.HasAlpha ? (uint)NDIlibAdvanced.FourCC_type_e.FourCC_type_PA16 :
                !data.IsP216Format && data.HasAlpha ? (uint)NDIlibAdvanced.FourCC_type_e.FourCC_type_UYVA :
                data.IsP216Format ? (uint)NDIlibAdvanced.FourCC_type_e.FourCC_type_P216 :
                (uint)NDIlibAdvanced.FourCC_type_e.FourCC_type_UYVY);
            // New video frame using unmanaged memory
            var newVideoFrame = new NDIlibAdvanced.video_frame_v2_t()
            {
                xres = data.Width,
                yres = data.Height,
                FourCC = fourCC,
                frame_rate_N = ratio.Numerator,
                frame_rate_D = ratio.Denominator,
                picture_aspect_ratio = (float)data.Width / data.Height,
                frame_format_type = NDIlibAdvanced.frame_format_type_e.frame_format_type_progressive,
                timecode = NDIlibAdvanced.send_timecode_synthesize,
                p_data = System.Runtime.InteropServices.Marshal.AllocHGlobal(data.TotalBytes),
                line_stride_in_bytes = data.Stride,
                p_metadata = metadata.Handle
            };
            // The pixels are copied into a buffer this class owns, so the caller's data need not
            // outlive this call. The aspect ratio above is width over height, for example
            // 1920x1080 gives about 1.78.
            System.Buffer.MemoryCopy(data.Data.ToPointer(), newVideoFrame.p_data.ToPointer(), (long)data.TotalBytes, (long)data.TotalBytes);

            var oldVideoData = IntPtr.Zero;
            // SendVideoFrame holds this lock for a whole send, so the swap never lands mid-send;
            // the old metadata is disposed inside the lock because the old frame still points to
            // it.
            lock (m_videoFrameLock)
            {
                oldVideoData = m_videoFrame.p_data;
                m_metadata?.Dispose();
                m_metadata = metadata;
                m_videoFrame = newVideoFrame;
            }
            // The old pixel buffer is freed after the swap, when no send can still be reading it.
            if (oldVideoData != IntPtr.Zero) {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(oldVideoData);
            }
            return true;
        }

        /// <summary>
        /// Always false: video is sent from the timer rather than from a dedicated thread.
        /// </summary>
        public static bool UsingVideoThread { get => false; }

        public bool SendVideoFrame()
        {
            var sent = false;
            lock (m_videoFrameLock)
            {
                // Nothing is sent before TryInitializeVideoFrame installs a frame, or after
                // Dispose clears it.
                if (m_videoFrame.p_data != IntPtr.Zero)
                {
                    m_ndiSenderLock.EnterReadLock();
                    if (m_ndiSenderPtr != IntPtr.Zero)
                    {
                        NDIlibAdvanced.send_send_video_v2(m_ndiSenderPtr, ref m_videoFrame);
                        sent = true;
                    }
                    m_ndiSenderLock.ExitReadLock();
                }
            }
            return sent;
        }

        private void InitializeAudio ()
        {
            // At 48000 Hz this is 48 samples per millisecond, so each frame holds 4800 samples
            // (100 ms). Each channel plane takes 4800 × 4 = 19200 bytes of floats, and the whole
            // buffer 4 × 19200 = 76800 bytes.
            double fRate = (double)(m_audioSampleRate) / 1000.0;

            m_numAudioSamples = (int)(fRate) * 100;
            m_audioStrideInBytes = (int)m_numAudioSamples * 4;
            m_audioBufferPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal((m_numAudioChannels * m_audioStrideInBytes));
            FillAudioBuffer();

            m_sendAudioFrameThread = new System.Threading.Thread(new System.Threading.ThreadStart(SendAudioFrameThread))
            {
                IsBackground = true,
                Name = "NdiTestPatternAudioThread"
            };
            m_sendAudioFrameThread.Start();
        }

        public void FillAudioBuffer()
        {
            if (m_audioBufferPtr == IntPtr.Zero) {
                return;
            }
            // The setting is clamped to the table's index range, so an out-of-range value uses the
            // first or last entry.
            var fAudioVolume = AUDIO_VOLUMES[Math.Clamp(Settings.VOLUME.GetValue(), 0, AUDIO_VOLUMES.Length - 1)];
            // 48 samples per cycle at 48 kHz gives a 1 kHz tone, and 4800 samples hold exactly 100
            // cycles, so the repeated buffer has no jump at its seam.
            double fSamplesPerCycle = 48.0;
            var buffer = new float[m_numAudioSamples];
            int sa = 0;
            for (int idx = 0; idx < m_numAudioSamples; idx++)
            {
                var fAngle = (2.0 * System.Math.PI * ((double)(sa++) / fSamplesPerCycle));
                buffer[idx] = (float)(Math.Sin(fAngle) * fAudioVolume);
            }
            // The same samples are written to each of the four channel planes, one stride apart.
            for (int idx = 0; idx < 4; idx++) {
                System.Runtime.InteropServices.Marshal.Copy(buffer, 0, (m_audioBufferPtr + (idx * m_audioStrideInBytes)), m_numAudioSamples);
            }
        }

        private void SendAudioFrameThread()
        {
            // Returns at once if audio setup produced no buffer.
            if (m_audioBufferPtr == IntPtr.Zero || m_audioStrideInBytes == 0 || m_numAudioSamples == 0) {
                return;
            }
            // Initialize an audio frame
            var frameSync = new NDIlibAdvanced.audio_frame_v2_t()
            {
                sample_rate = m_audioSampleRate,
                no_channels = m_numAudioChannels,
                no_samples = m_numAudioSamples,
                timecode = NDIlibAdvanced.send_timecode_synthesize,
                p_data = m_audioBufferPtr,
                channel_stride_in_bytes = m_audioStrideInBytes
            };

            // The loop has no sleep; the sender was created with clock_audio set, which has the
            // library pace each send to the sample rate. The frame points at the shared buffer, so
            // a later FillAudioBuffer is heard on the following sends.
            while (!m_exitAudioThread)
            {
                m_ndiSenderLock.EnterReadLock();
                // Stops the thread once the sender handle is zero.
                if (m_ndiSenderPtr == IntPtr.Zero) {
                    m_ndiSenderLock.ExitReadLock();
                    return;
                }
                NDIlibAdvanced.send_send_audio_v2(m_ndiSenderPtr, ref frameSync);
                m_ndiSenderLock.ExitReadLock();
            }
        }

        public void Dispose()
        {
            m_srcName?.Dispose();
            // The timer is stopped first so no new video sends start during teardown.
            m_sendVideoFrameTimer?.Stop();
            m_sendVideoFrameTimer?.Dispose();

            if (m_sendAudioFrameThread != null)
            {
                // The audio thread must have exited before its buffer is freed below; it leaves
                // the loop after its current send returns.
                m_exitAudioThread = true;
                // Wait for the thread to exit gracefully
                while (m_sendAudioFrameThread.IsAlive)
                {
                    Thread.Sleep(100);
                }
                m_sendAudioFrameThread = null;
            }
            if (m_audioBufferPtr != IntPtr.Zero) {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(m_audioBufferPtr);
                m_audioBufferPtr = IntPtr.Zero;
            }

            // Frame memory is freed under the frame lock, so a timer callback already sending
            // finishes first, and the cleared pointer makes later sends skip.
            lock (m_videoFrameLock)
            {
                if (m_videoFrame.p_data != IntPtr.Zero) {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(m_videoFrame.p_data);
                }
                m_metadata?.Dispose();
                m_metadata = null;

                m_videoFrame.p_data = IntPtr.Zero;
                m_videoFrame.p_metadata = IntPtr.Zero;
            }

            try {
                // The write lock waits for any send holding the read lock, so the sender is
                // destroyed only when no send is using it.
                m_ndiSenderLock.EnterWriteLock();
                NDIlibAdvanced.send_advertiser_del_sender(m_ndiAdvertiserPtr, m_ndiSenderPtr);
                if (m_ndiSenderPtr != IntPtr.Zero) {
                    NDIlibAdvanced.send_destroy(m_ndiSenderPtr);
                    m_ndiSenderPtr = IntPtr.Zero;
                }
                if (m_ndiAdvertiserPtr != IntPtr.Zero) {
                    NDIlibAdvanced.send_advertiser_destroy(m_ndiAdvertiserPtr);
                    m_ndiAdvertiserPtr = IntPtr.Zero;
                }
            } finally {
                m_ndiSenderLock.ExitWriteLock();
            }
            // Library teardown comes last, after the sender and advertiser handles have been
            // destroyed.
            NDIlibAdvanced.destroy();
            m_ndiSenderLock.Dispose();
        }
    }
}
