/*
 * Holds a display's minimum, maximum, current and recommended scaling in sequential layout for
 * native interop.
 */
using System.Runtime.InteropServices;

namespace Framework.UI.UnifiedDisplayManager.Structures
{
    /// <summary>
    /// Struct representing DPI scale info
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DPI_SCALING_INFO
    {
        public uint Mininum;
        public uint Maximum;
        public uint Current;
        public uint Recommended;
        
        /// <summary>
        /// Omitted arguments default to 100, but a bare new DPI_SCALING_INFO() zero-fills all four
        /// fields instead of calling this constructor.
        /// </summary>
        public DPI_SCALING_INFO(uint min = 100, uint max = 100, uint current = 100, uint recommended = 100)
        {
            Mininum = min;
            Maximum = max;
            Current = current;
            Recommended = recommended;
            return;
        }
    }
}
