/*
 * Converts between managed strings and null-terminated UTF-8 byte buffers in unmanaged memory. The
 * two StringToUtf8 overloads encode with Encoding.UTF8, copy into a block from
 * Marshal.AllocHGlobal and hand that pointer to the caller, who must release it with
 * Marshal.FreeHGlobal. Utf8ToString reads such a buffer back, either up to a given byte count or
 * up to the first zero byte.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Security;

namespace Framework.UI
{
    [SuppressUnmanagedCodeSecurity]
    public static class Utf8
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IntPtr StringToUtf8(string managedString)
        {
            int length = Encoding.UTF8.GetByteCount(managedString);
            // The buffer is one byte longer than the encoded text, and that byte stays zero as the
            // terminator: "hé" encodes to 3 bytes, so 4 are allocated.
            byte[] buffer = new byte[length + 1];
            Encoding.UTF8.GetBytes(managedString, 0, managedString.Length, buffer, 0);
            IntPtr nativeUtf8 = Marshal.AllocHGlobal(buffer.Length);
            Marshal.Copy(buffer, 0, nativeUtf8, buffer.Length);
            return nativeUtf8;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static IntPtr StringToUtf8(string managedString, out int utf8Length)
        {
            // utf8Length counts only the encoded bytes, without the trailing zero, so "hé" reports
            // 3.
            utf8Length = Encoding.UTF8.GetByteCount(managedString);
            byte[] buffer = new byte[utf8Length + 1];
            Encoding.UTF8.GetBytes(managedString, 0, managedString.Length, buffer, 0);
            IntPtr nativeUtf8 = Marshal.AllocHGlobal(buffer.Length);
            Marshal.Copy(buffer, 0, nativeUtf8, buffer.Length);
            return nativeUtf8;
        }
        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static String Utf8ToString(IntPtr nativeUtf8, uint? length = null)
        {
            // A null pointer returns an empty string instead of being read.
            if (nativeUtf8 == IntPtr.Zero)
                return string.Empty;

            // Without a length, the loop counts bytes up to the first zero, so the buffer must be
            // terminated; a given length counts bytes, not characters.
            uint len = 0;
            if(length.HasValue) len = length.Value;
            else{
                while (Marshal.ReadByte(nativeUtf8, (int)len) != 0) len++; 
            }

            byte[] buffer = new byte[len];
            Marshal.Copy(nativeUtf8, buffer, 0, buffer.Length);
            return Encoding.UTF8.GetString(buffer);
        }
    }
}
