/*
 * Declares DPAPI's protect and unprotect calls in crypt32.dll, with the blob, prompt and flag
 * types that callers marshal themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace Framework.UI
{
    /// <summary>
    /// Windows data protection (DPAPI).
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// UI_FORBIDDEN makes a call fail rather than prompt; LOCAL_MACHINE ties the data to the
        /// machine instead of the user.
        /// </summary>
        [Flags]
        public enum CryptProtectFlags
        {
            CRYPTPROTECT_UI_FORBIDDEN = 0x1,
            CRYPTPROTECT_LOCAL_MACHINE = 0x4,
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DATA_BLOB
        {
            /// <summary>
            /// Count before pointer, as in the native blob; the constructor takes its arguments in
            /// the opposite order.
            /// </summary>
            public int cbData;
            public IntPtr pbData;

            public DATA_BLOB(IntPtr data, int size)
            {
                cbData = size;
                pbData = data;
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CRYPTPROTECT_PROMPTSTRUCT
        {
            public int cbSize;
            public int dwPromptFlags;
            public IntPtr hwndApp;
            public string szPrompt;
        }

        /// <summary>
        /// On success, pDataOut points at memory that the API allocated and the caller frees with
        /// LocalFree; on failure, Marshal.GetLastWin32Error gives the reason.
        /// </summary>
        [DllImport("crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CryptProtectData(ref DATA_BLOB pDataIn, string szDataDescr, ref DATA_BLOB pOptionalEntropy,
            IntPtr pvReserved, ref CRYPTPROTECT_PROMPTSTRUCT pPromptStruct, CryptProtectFlags dwFlags, ref DATA_BLOB pDataOut);

        [DllImport("crypt32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CryptUnprotectData(ref DATA_BLOB pDataIn, string szDataDescr, ref DATA_BLOB pOptionalEntropy,
            IntPtr pvReserved, ref CRYPTPROTECT_PROMPTSTRUCT pPromptStruct, CryptProtectFlags dwFlags, ref DATA_BLOB pDataOut);
    }
}
