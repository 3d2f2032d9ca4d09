/*
 * Implements the standard dispose pattern with an empty body: the constructor does nothing and
 * Dispose(bool) releases nothing, so disposing has no effect beyond suppressing finalization.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using FrameWork.Win32Utilities;

namespace FrameWork.Win32Utilities
{
    // SubApplicationWrapper
    public class SubApplicationWrapper : IDisposable
    {
        // Constructor (Initializer)
        public  SubApplicationWrapper()
        {}

        // Dispose(Boolean IsManaged)
        protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool IsManaged) {
        }

        // Dispose()
        public void Dispose() {

            // Subclasses that override Dispose(bool) get the true path from here, which is the
            // path for explicit disposal.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
