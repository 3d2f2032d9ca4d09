using System.Runtime.InteropServices;

namespace Framework.UI.UnifiedDisplayManager.Structures
{
    /// <summary>
    /// A locally unique identifier, as the Windows display-configuration API names an adapter.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LUID
    {
        public uint LowPart;
        public int HighPart;
    }
}
