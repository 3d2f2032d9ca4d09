/*
 * Wraps two native objects, a launch object and a limits object, and holds them as raw pointers.
 * Each public method checks the launch pointer for null and then forwards to the native object, so
 * calls made after disposal do nothing. The one exception is GetError, which returns 1 in that
 * case. Dispose(true) and the finalizer path run the same teardown, which destroys and frees the
 * launch object and then the limits object. GC.KeepAlive after each call keeps the wrapper
 * reachable until the native call has returned.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FrameWork.Threads.external_app;

namespace FrameWork.Win32Utilities
{
    // LaunchLimitedProcess
    public class LaunchLimitedProcess : IDisposable
    {
        unsafe limits* m_p_process_limits;
        unsafe launch* m_p_process;

        // Destructor
        unsafe void m_____destructor()
        {
            // The limits object is cleaned up only inside this branch, so it is released only when
            // a launch object was present. Both pointers are set to null afterward, so a second
            // call does nothing.
            var scope0 = this.m_p_process;
            if (scope0 != null) {

                var l__p__launch0 = scope0;
                l__p__launch0->destroy();
                delete(l__p__launch0, 24);
                this.m_p_process = null;

                var l__p__limits = m_p_process_limits;
                if (l__p__limits != null) {
                    l__p__limits->clean_up();
                    delete(l__p__limits, 8);
                }
                m_p_process_limits = null;
            }
        }

        // Finalizer (Cleanup)
        unsafe void m_____clean_up_finalizer()
        {
            // This has the same steps as m_____destructor. A launch pointer that is already null
            // skips all cleanup, including the limits pointer.
            var scope0 = this.m_p_process;
            if (scope0 != null) {

                var l__p__launch0 = scope0;
                l__p__launch0->destroy();
                delete(l__p__launch0, 24);
                this.m_p_process = null;

                var l__p__limits = m_p_process_limits;
                if (l__p__limits != null) {
                    l__p__limits->clean_up();
                    delete(l__p__limits, 8);
                }
                m_p_process_limits = null;
            }
        }

        // GetError()
        public unsafe int GetError() {

            // The native error value is converted to int. When no launch object exists, the fixed
            // value 1 is returned.
            var l__p__launch = this.m_p_process;
            if (l__p__launch != null) {

                var scope0 = l__p__launch->GetError();

                GC.KeepAlive(this);
                return (int)scope0;
            }
            GC.KeepAlive(this);
            return 1;
        }

        // Wait(Int16 timeout)
        public unsafe void Wait([MarshalAs(UnmanagedType.I2)] short timeout) {

            var l__p__launch = this.m_p_process;
            if (l__p__launch != null) {
                ulong gen_scope0 = 0L;
                // The short timeout is converted to uint by sign extension, so a negative value
                // becomes very large, for example -1 becomes 4294967295. The second argument is
                // always 0.
                l__p__launch->wait((uint)timeout, gen_scope0);
            }
            GC.KeepAlive(this);
        }

        // Terminate()
        public unsafe void Terminate() {

            var l__p__launch = this.m_p_process;
            if (l__p__launch != null) {
                l__p__launch->terminate();
            }
            GC.KeepAlive(this);
        }

        // realtime_priority()
        public unsafe void realtime_priority() {

            var l__p__launch = this.m_p_process;
            if (l__p__launch != null) {
                l__p__launch->set_realtime_priority();
            }
            GC.KeepAlive(this);
        }

        // high_priority()
        public unsafe void high_priority() {

            var l__p__launch = this.m_p_process;
            if (l__p__launch != null) {
                l__p__launch->set_high_priority();
            }
            GC.KeepAlive(this);
        }

        // normal_priority()
        public unsafe void normal_priority() {

            var l__p__launch = this.m_p_process;
            if (l__p__launch != null) {
                l__p__launch->set_normal_priority();
            }
            GC.KeepAlive(this);
        }

        // low_priority()
        public unsafe void low_priority() {

            var l__p__launch = this.m_p_process;
            if (l__p__launch != null) {
                l__p__launch->set_low_priority();
            }
            GC.KeepAlive(this);
        }

        // idle_priority()
        public unsafe void idle_priority() {

            var l__p__launch = this.m_p_process;
            if (l__p__launch != null) {
                l__p__launch->set_idle_priority();
            }
            GC.KeepAlive(this);
        }

        // Dispose(Boolean IsManaged)
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool IsManaged) {

            // Both branches perform identical teardown. The flag only selects which of the two
            // equivalent helpers runs.
            if (IsManaged) {
                this.m_____destructor();
            } else {
                this.m_____clean_up_finalizer();
            }
        }

        // Dispose()
        public void Dispose() {

            // Finalization is suppressed after teardown because the native pointers have already
            // been released and set to null.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

}
