/*
 * Sends a message with a category tag to the debug listeners; Debug calls drop out unless the
 * build defines DEBUG.
 */
using System.Diagnostics;

namespace FrameWork.Win32Utilities
{
    public partial class Utilities
    {
        // FrameworkDebugOutput(String str, String tag)
        public static void FrameworkDebugOutput(string str, string tag)
        {
            Debug.WriteLine(str, tag);
        }
    }
}
