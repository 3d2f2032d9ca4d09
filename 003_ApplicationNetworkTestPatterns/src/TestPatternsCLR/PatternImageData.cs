using System.Runtime.InteropServices;

namespace TestPatternsCLR
{
    /// <summary>
    /// One frame in the layout the sender takes, in unmanaged memory: UYVY (8-bit 4:2:2) followed by
    /// an 8-bit alpha plane for UYVA, or P216 (a 16-bit Y plane, then a 16-bit interleaved CbCr plane)
    /// followed by a 16-bit alpha plane for PA16. Stride is the bytes of one line of the first plane.
    /// </summary>
    public sealed class PatternImageData : IDisposable
    {
        public PatternImageData(bool isP216Format, bool hasAlpha, int width, int height, byte[] frame)
        {
            IsP216Format = isP216Format;
            HasAlpha = hasAlpha;
            Width = width;
            Height = height;
            Stride = width * 2;
            TotalBytes = frame.Length;
            Data = Marshal.AllocHGlobal(frame.Length);
            Marshal.Copy(frame, 0, Data, frame.Length);
        }

        public bool IsP216Format { get; }
        public bool HasAlpha { get; }
        public int Width { get; }
        public int Height { get; }
        public int Stride { get; }
        public int TotalBytes { get; }
        public IntPtr Data { get; private set; }

        public void Dispose()
        {
            if (Data != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(Data);
                Data = IntPtr.Zero;
            }
        }
    }

    public enum ImportType
    {
        Standard,
        Tga,
        Hdr,
        Dds,
        /// <summary>HEIC and HEIF, which ImageSharp can't read.</summary>
        Heif,
    }

    /// <summary>
    /// What is kept beside an imported pattern (its xml sidecar): the converted frame, its preview and
    /// alpha files, the transfer the HDR frame is sent with, and the frame height.
    /// </summary>
    public class ImportedImageMetadata
    {
        public string Name { get; set; } = string.Empty;
        public string FullPath { get; set; } = string.Empty;
        public string PreviewPath { get; set; } = string.Empty;
        public string AlphaPath { get; set; } = string.Empty;
        public bool? IsHLG { get; set; }
        public int FullHeight { get; set; }
    }
}
