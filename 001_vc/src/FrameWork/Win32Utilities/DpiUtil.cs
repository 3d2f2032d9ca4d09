/*
 * Marks the current process as DPI-aware through the Win32 SetProcessDPIAware call and reports
 * whether the call succeeded.
 */
using System.Runtime.InteropServices;

namespace FrameWork.Win32Utilities
{
    // DpiUtil
    public class DpiUtil
    {
        [DllImport("user32.dll")]
        private static extern int SetProcessDPIAware();

        // _SET_DPI_AWARENESS_STD()
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool _SET_DPI_AWARENESS_STD() {

            // The native function returns a nonzero int on success, so the result is turned into a
            // bool that is true only when the call succeeds.
            return SetProcessDPIAware() != 0;
        }
    }

}
