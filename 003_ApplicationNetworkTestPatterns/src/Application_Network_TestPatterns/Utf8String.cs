using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Application_Network_TestPatterns
{
    /// <summary>
    /// Because there is not proper Encoding.UTF8 .NET object (for marshaling), and StringBuilder is considered too complex
    /// See here: https://social.msdn.microsoft.com/Forums/vstudio/en-US/f70996dc-fbc4-4708-9d93-e2f4020c4339/why-is-built-in-support-for-utf8-string-marshaling-not-supported?forum=clr
    /// And: https://stackoverflow.com/questions/5475350/net-p-invoke-to-a-c-dll-taking-utf8
    /// </summary>
    class Utf8String : IDisposable
    {
        public readonly string Value;
        public IntPtr Handle { get; private set; } = IntPtr.Zero;
        public Utf8String(string value)
        {
            Value = value;
            // One extra byte stays zero as the C-style terminator. For example, "é" is 2 UTF-8
            // bytes, so 3 are allocated.
            var bytes = new byte[Encoding.UTF8.GetByteCount(value) + 1];
            Encoding.UTF8.GetBytes(value, 0, value.Length, bytes, 0);
            // Unmanaged memory is not tracked by the garbage collector; it is released only by
            // Dispose.
            Handle = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, Handle, bytes.Length);
        }
        //cleanup
        public void Dispose()
        {
            // Dispose can be called repeatedly; the cleared handle makes later calls do nothing.
            if (Handle == IntPtr.Zero) return;
            Marshal.FreeHGlobal(Handle);
            Handle = IntPtr.Zero;
        }
    }
}
