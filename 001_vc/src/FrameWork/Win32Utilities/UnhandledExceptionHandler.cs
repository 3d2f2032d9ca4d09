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
    // UnhandledExceptionHandler
    public class UnhandledExceptionHandler : IDisposable
    {
        // Constructor (Initializer)
        public  UnhandledExceptionHandler()
        {}

        // Dispose(Boolean IsManaged)
        protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool IsManaged) {
        }

        // Dispose()
        public void Dispose() {

            // Subclasses that override Dispose(bool) receive true here. Finalization is then
            // suppressed for the instance.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
