/*
 * Exposes the user32 RedrawWindow call, which repaints a native window given its handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Framework.UI
{
    public static class WindowDragger
    {
        [DllImport("user32.dll")]
        public static extern bool RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, uint flags);
    }
}
