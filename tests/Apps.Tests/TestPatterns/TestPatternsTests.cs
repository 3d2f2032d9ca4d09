/*
 * Tests TestPattern, which makes sendable frames from built-in gzipped resources or from imported
 * images, and the XML sidecar that describes an import. The built-in ColorBars come as 8-bit UYVY
 * for SDR and as 16-bit P216 for HDR. ConvertAndSave decodes image bytes, writes a frame file and
 * a preview, and rewrites the two paths it was given. GetData reads a pattern back into native
 * memory, which Frame copies out so that single bytes can be checked.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Application_Network_TestPatterns;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using TestPatternsCLR;
using Xunit;

namespace Apps.Tests.TestPatterns;

public class TestPatternsTests : IDisposable
{
    private const string Prefix = "Application_Network_TestPatterns.Test_Patterns.";
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own temp folder, which
    /// Dispose removes with its contents.
    /// </summary>
    private readonly string m_folder = Directory.CreateTempSubdirectory("patterns-").FullName;

    public void Dispose() => Directory.Delete(m_folder, true);

    /// <summary>
    /// A built-in pattern, as the program makes one from its resource (the listing itself is the window's).
    /// The resources are the program assembly's, which is loaded first so that TestPattern finds them.
    /// </summary>
    private static TestPattern BuiltIn(string resource)
    {
        Assembly.Load("Application_Network_TestPatterns");
        // Built-ins pass false and no preview bytes, while the imports below pass true, their
        // written file and their preview.
        return new("ColorBars", Prefix + resource, false, Array.Empty<byte>());
    }

    private static byte[] Frame(PatternImageData data)
    {
        var bytes = new byte[data.TotalBytes];
        Marshal.Copy(data.Data, bytes, 0, bytes.Length);
        return bytes;
    }

    [Fact]
    public void FramesHaveTheSendersLayoutForSdrAndHdr()
    {
        using var sdr = BuiltIn("ColorBars.yuy2.gz").GetData();
        using var hdr = BuiltIn("ColorBars.y216.gz").GetData();

        // UYVY uses two bytes per pixel, so a 1920-pixel line is 3840 bytes. P216 has the same
        // 3840-byte line of 16-bit luma plus a CbCr plane of equal size, which makes four bytes
        // per pixel.
        Assert.Equal((false, false, 1920, 1080, 3840, 1920 * 1080 * 2), (sdr.IsP216Format, sdr.HasAlpha, sdr.Width, sdr.Height, sdr.Stride, sdr.TotalBytes));
        Assert.Equal((true, 3840, 1920 * 1080 * 4), (hdr.IsP216Format, hdr.Stride, hdr.TotalBytes));
        // UYVY: Cb Y Cr Y; the first bar is 75 % grey, so Cb and Cr sit at the middle.
        Assert.Equal(new byte[] { 128, 180, 128, 180 }, Frame(sdr)[..4]);
        // P216: the Y plane first, the CbCr plane from the middle of the frame.
        byte[] p216 = Frame(hdr);
        Assert.Equal(46144, BitConverter.ToUInt16(p216, 0));
        // The CbCr plane starts after 1920 × 1080 two-byte luma samples. 128 × 256 = 32768 is the
        // 8-bit chroma midpoint widened to 16 bits.
        Assert.Equal(128 * 256, BitConverter.ToUInt16(p216, 1920 * 1080 * 2));
    }

    [Fact]
    public void AnHdrPatternSetToPqIsSentWithPqSamples()
    {
        var pattern = BuiltIn("ColorBars.y216.gz");
        pattern.Metadata.IsHLG = false;
        using var pq = pattern.GetData();

        // HLG's reference white (75 %) is 203 cd/m², which PQ codes at 58 %; grey keeps its chroma in the middle.
        byte[] p216 = Frame(pq);
        // Limited-range luma is 16 + 219 × level in 8 bits, then times 256 for 16 bits. A level of
        // 57.8 % gives about 142.6 × 256 ≈ 36500, and 58.3 % gives about 36780.
        Assert.InRange(BitConverter.ToUInt16(p216, 0), (16 + 219 * 0.578) * 256, (16 + 219 * 0.583) * 256);
        Assert.InRange(BitConverter.ToUInt16(p216, 1920 * 1080 * 2), 128 * 256 - 64, 128 * 256 + 64);
    }

    [Fact]
    public void ImportedPngIsConvertedWithItsAlphaAndRenamedOutputs()
    {
        using var image = new Image<Rgba32>(4, 2, new Rgba32(255, 255, 255, 255));
        // The image is 4×2 and opaque white except for one fully transparent pixel at the top
        // left, so the conversion keeps an alpha plane.
        image[0, 0] = new Rgba32(0, 0, 0, 0);
        using var png = new MemoryStream();
        image.SaveAsPng(png);
        string source = Path.Combine(m_folder, "logo.png"), preview = Path.Combine(m_folder, "preview_logo.png");

        // Both paths are passed by ref and come back naming the written frame and preview files.
        // The returned metadata is null when the conversion fails.
        var metadata = TestPattern.ConvertAndSave(ref preview, ref source, ImportType.Standard, png.ToArray())!;

        Assert.Equal((source, preview), (metadata.FullPath, metadata.PreviewPath));
        Assert.EndsWith(".yuy2", source);
        Assert.EndsWith(".pvw", preview);
        Assert.Equal(2, metadata.FullHeight);
        using var pattern = new TestPattern(metadata.Name, source, true, File.ReadAllBytes(preview), metadata);
        using var data = pattern.GetData();
        Assert.True(data.HasAlpha);
        // Eight pixels at two UYVY bytes each make 16 bytes, and one alpha byte per pixel adds 8,
        // for 24 in all.
        Assert.Equal(4 * 2 * 2 + 4 * 2, data.TotalBytes);
        // Byte 16 is the first alpha byte, which belongs to the transparent pixel. Byte 3 is the
        // second luma of the first pair: white, at 235, the top of limited range.
        Assert.Equal(0, Frame(data)[16]);
        Assert.Equal(235, Frame(data)[3]);

        var sidecar = XmlUtil<ImportedImageMetadata>.Deserialize(XmlUtil<ImportedImageMetadata>.Serialize(metadata));
        Assert.Equal((metadata.Name, metadata.AlphaPath, metadata.IsHLG), (sidecar.Name, sidecar.AlphaPath, sidecar.IsHLG));
    }

    [Fact]
    public void TgaDdsRadianceAndHeifImportsAreDecoded()
    {
        using var image = new Image<Rgba32>(2, 2, new Rgba32(255, 0, 0, 255));
        using var tga = new MemoryStream();
        image.SaveAsTga(tga);

        var dds = new byte[128 + 16];
        Encoding.ASCII.GetBytes("DDS ").CopyTo(dds, 0);
        // These are DDS header fields from offset 4: size 124, flags, height 2, width 2, pitch 8
        // (two 4-byte pixels), depth and mip count. The pixel format at offset 76 declares 32-bit
        // pixels with red, green, blue and alpha masks.
        int[] header = { 124, 0x100F, 2, 2, 8, 0, 0 };
        for (int i = 0; i < header.Length; i++) BitConverter.GetBytes(header[i]).CopyTo(dds, 4 + i * 4);
        int[] pixelFormat = { 32, 0x41, 0, 32, 0x00FF0000, 0x0000FF00, 0x000000FF, unchecked((int)0xFF000000) };
        for (int i = 0; i < pixelFormat.Length; i++) BitConverter.GetBytes(pixelFormat[i]).CopyTo(dds, 76 + i * 4);
        BitConverter.GetBytes(0x1000).CopyTo(dds, 108);
        // With those masks each little-endian pixel is stored as B, G, R, A, so setting bytes 2
        // and 3 gives opaque red.
        for (int i = 128; i < dds.Length; i += 4) { dds[i + 2] = 255; dds[i + 3] = 255; }

        // Radiance RGBE pixel: 128 × 2^(129 − 136) = 1.0 in red, and zero in green and blue.
        var hdr = Encoding.ASCII.GetBytes("#?RADIANCE\nFORMAT=32-bit_rle_rgbe\n\n-Y 2 +X 2\n").Concat(Enumerable.Repeat(new byte[] { 128, 0, 0, 129 }, 4).SelectMany(x => x)).ToArray();
        // A 16x8 red HEIC (HEVC-coded; made with libheif's heif-enc, as the image package here reads HEIF but can't write it).
        var heic = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "TestPatterns", "red.heic"));

        foreach (var (type, bytes, ext) in new[] { (ImportType.Tga, tga.ToArray(), ".yuy2"), (ImportType.Dds, dds, ".yuy2"), (ImportType.Hdr, hdr, ".y216"), (ImportType.Heif, heic, ".yuy2") })
        {
            string source = Path.Combine(m_folder, "red" + type), preview = Path.Combine(m_folder, "preview_red" + type);
            var metadata = TestPattern.ConvertAndSave(ref preview, ref source, type, bytes);

            Assert.NotNull(metadata);
            Assert.EndsWith(ext, source);
            using var data = new TestPattern(metadata!.Name, source, true, File.ReadAllBytes(preview), metadata).GetData();
            // Red has a chroma Cr well above the middle in every format.
            Assert.True(type == ImportType.Hdr ? BitConverter.ToUInt16(Frame(data), 8 + 2) > 40000 : Frame(data)[2] > 200, type.ToString());
        }
    }

    [Fact]
    public void UnreadableImagesAndSidecarsAreRefused()
    {
        string source = Path.Combine(m_folder, "broken.png"), preview = Path.Combine(m_folder, "preview_broken.png");

        // Three bytes that aren't an image give null and leave no partial file in the folder.
        Assert.Null(TestPattern.ConvertAndSave(ref preview, ref source, ImportType.Standard, new byte[] { 1, 2, 3 }));
        Assert.Empty(Directory.GetFiles(m_folder));
        Assert.Throws<InvalidOperationException>(() => XmlUtil<ImportedImageMetadata>.Deserialize("<not-metadata"));
        Assert.Throws<FileNotFoundException>(() => new TestPattern("gone", Path.Combine(m_folder, "gone.yuy2"), true, Array.Empty<byte>()));
    }
}
