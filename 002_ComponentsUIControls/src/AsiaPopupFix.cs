/*
 * Declares user32 interop for setting keyboard focus and for finding a window's owner or parent
 * handle, alongside two static IME flags that start as check-on and use-off.
 */
using System;
using System.Runtime.InteropServices;

namespace Components.UI.Controls
{
	public sealed class AsiaPopupFix
	{
		private static bool bCheckIME = true;
		private static bool bUseIME = false;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]  
        static extern IntPtr SetFocus(IntPtr hWnd); 

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// Passed as uCmd to GetWindow, the value 4 makes Win32 return the owner window handle.
        /// </summary>
        public const int GW_OWNER = 4; 
	}
}
