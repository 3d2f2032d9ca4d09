using System.Runtime.InteropServices;

namespace Application.TORRALIX.DiscoveryService.UI.PInvoke;

internal static class NativeMethods
{
	/// <summary>
	/// Windows' natural string order, as Explorer sorts names ("PC2" before "PC10").
	/// </summary>
	[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
	public static extern int StrCmpLogicalW(string x, string y);
}
