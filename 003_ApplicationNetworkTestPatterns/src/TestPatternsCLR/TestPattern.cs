using System.IO.Compression;
using System.Reflection;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace TestPatternsCLR
{
    /// <summary>
    /// A test pattern: a built-in one (FullPath names an embedded resource of the program) or one the
    /// user imported (FullPath is its converted file). Patterns are stored gzipped as the frame width and
    /// height (two little-endian ints) and then the frame: 8-bit YUY2 (".yuy2", SDR) or 16-bit Y216
    /// (".y216", HDR, HLG-coded; sent re-coded to PQ when the pattern is set to PQ). An optional alpha
    /// file holds one 8- or 16-bit sample per pixel.
    /// </summary>
    public sealed class TestPattern : IDisposable
    {
        public const string Yuy2Extension = ".yuy2";
        public const string Y216Extension = ".y216";

        /// <summary>Preview files get an extension of their own, so that they are never taken for images to import.</summary>
        public const string PreviewExtension = ".pvw";

        private const int PreviewWidth = 320;
        private readonly byte[] m_preview;

        public TestPattern(string name, string fullPath, bool isUserImage, byte[] previewBytes, ImportedImageMetadata? metadata = null)
        {
            Name = name;
            FullPath = fullPath;
            IsUserImage = isUserImage;
            m_preview = previewBytes;
            IsY216Format = fullPath.EndsWith(Y216Extension, StringComparison.OrdinalIgnoreCase) || fullPath.EndsWith(Y216Extension + ".gz", StringComparison.OrdinalIgnoreCase);
            Metadata = metadata ?? new ImportedImageMetadata
            {
                Name = name,
                FullPath = fullPath,
                IsHLG = IsY216Format ? true : null,
                FullHeight = ReadSize(OpenPattern(fullPath)).Height,
            };
        }

        public string Name { get; }
        public string FullPath { get; }
        public bool IsUserImage { get; }
        public bool IsY216Format { get; }
        public ImportedImageMetadata Metadata { get; }

        public byte[] GetPreviewAsPNG() => m_preview;

        /// <summary>
        /// The frame in the sender's layout: UYVY or P216, with the alpha plane after it when the
        /// pattern has one (UYVA, PA16).
        /// </summary>
        public PatternImageData GetData()
        {
            var (width, height, payload) = Read(OpenPattern(FullPath));
            if (IsY216Format && Metadata.IsHLG == false)
            {
                payload = Colour.HlgToPq(payload);
            }
            byte[]? alpha = string.IsNullOrEmpty(Metadata.AlphaPath) || !File.Exists(Metadata.AlphaPath) ? null : Read(File.OpenRead(Metadata.AlphaPath)).Payload;
            int planes = IsY216Format ? width * height * 4 : width * height * 2;
            var frame = new byte[planes + (alpha?.Length ?? 0)];

            if (IsY216Format)
            {
                // Y216 (Y0 Cb Y1 Cr, 16-bit) to P216: the Y samples, then the CbCr pairs.
                int uv = width * height * 2;
                for (int i = 0, y = 0; i < payload.Length; i += 8, y += 4, uv += 4)
                {
                    Array.Copy(payload, i, frame, y, 2);
                    Array.Copy(payload, i + 4, frame, y + 2, 2);
                    Array.Copy(payload, i + 2, frame, uv, 2);
                    Array.Copy(payload, i + 6, frame, uv + 2, 2);
                }
            }
            else
            {
                // YUY2 (Y0 Cb Y1 Cr) to UYVY (Cb Y0 Cr Y1).
                for (int i = 0; i < payload.Length; i += 4)
                {
                    frame[i] = payload[i + 1];
                    frame[i + 1] = payload[i];
                    frame[i + 2] = payload[i + 3];
                    frame[i + 3] = payload[i + 2];
                }
            }

            alpha?.CopyTo(frame, planes);
            return new PatternImageData(IsY216Format, alpha != null, width, height, frame);
        }

        /// <summary>
        /// Decodes an image and writes its converted frame, alpha (when not opaque) and PNG preview beside
        /// the paths given, which are changed to the files written. HDR images become HLG-coded Y216,
        /// all others 8-bit YUY2. Returns null when the image can't be read.
        /// </summary>
        public static ImportedImageMetadata? ConvertAndSave(ref string previewPath, ref string sourcePath, ImportType importType, byte[] bytes)
        {
            try
            {
                bool hdr = importType == ImportType.Hdr;
                var (width, height, rgba) = hdr ? RadianceHdr.Decode(bytes) : Decode(importType, bytes);
                width -= width % 2;
                if (width == 0 || height == 0)
                {
                    return null;
                }

                string name = Path.GetFileNameWithoutExtension(sourcePath);
                string framePath = sourcePath + (hdr ? Y216Extension : Yuy2Extension);
                string alphaPath = sourcePath + ".alpha";
                int stride = rgba.Length / height;
                Write(framePath, width, height, hdr ? Colour.ToY216(rgba, width, height, stride) : Colour.ToYuy2(rgba, width, height, stride));

                bool opaque = true;
                for (int y = 0; y < height && opaque; y++)
                {
                    for (int x = 0; x < width && opaque; x++)
                    {
                        opaque = rgba[y * stride + x * 4 + 3] >= 1f;
                    }
                }
                if (!opaque)
                {
                    Write(alphaPath, width, height, Colour.Alpha(rgba, width, height, stride, hdr));
                }

                string preview = previewPath + PreviewExtension;
                using (var image = new Image<Rgba32>(width, height))
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            int i = y * stride + x * 4;
                            image[x, y] = new Rgba32(Colour.Display(rgba[i], hdr), Colour.Display(rgba[i + 1], hdr), Colour.Display(rgba[i + 2], hdr), Math.Clamp(rgba[i + 3], 0f, 1f));
                        }
                    }
                    image.Mutate(x => x.Resize(Math.Min(PreviewWidth, width), 0));
                    image.SaveAsPng(preview);
                }

                sourcePath = framePath;
                previewPath = preview;
                return new ImportedImageMetadata
                {
                    Name = name,
                    FullPath = framePath,
                    PreviewPath = preview,
                    AlphaPath = opaque ? string.Empty : alphaPath,
                    IsHLG = hdr ? true : null,
                    FullHeight = height,
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// RGBA in 0..1 per channel, rows of width pixels.
        /// </summary>
        private static (int Width, int Height, float[] Rgba) Decode(ImportType importType, byte[] bytes)
        {
            if (importType == ImportType.Dds)
            {
                using var dds = Pfim.Pfim.FromStream(new MemoryStream(bytes));
                int channels = dds.Format == Pfim.ImageFormat.Rgba32 ? 4 : dds.Format == Pfim.ImageFormat.Rgb24 ? 3 : throw new NotSupportedException(dds.Format.ToString());
                var rgba = new float[dds.Width * dds.Height * 4];
                for (int y = 0; y < dds.Height; y++)
                {
                    for (int x = 0; x < dds.Width; x++)
                    {
                        int s = y * dds.Stride + x * channels, d = (y * dds.Width + x) * 4;
                        rgba[d] = dds.Data[s + 2] / 255f;
                        rgba[d + 1] = dds.Data[s + 1] / 255f;
                        rgba[d + 2] = dds.Data[s] / 255f;
                        rgba[d + 3] = channels == 4 ? dds.Data[s + 3] / 255f : 1f;
                    }
                }
                return (dds.Width, dds.Height, rgba);
            }

            if (importType == ImportType.Heif)
            {
                using var heif = new ImageMagick.MagickImage(bytes);
                byte[] samples = heif.GetPixels().ToByteArray(ImageMagick.PixelMapping.RGBA)!;
                return ((int)heif.Width, (int)heif.Height, samples.Select(x => x / 255f).ToArray());
            }

            using var image = Image.Load<Rgba32>(bytes);
            var pixels = new float[image.Width * image.Height * 4];
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    var p = image[x, y];
                    int d = (y * image.Width + x) * 4;
                    pixels[d] = p.R / 255f;
                    pixels[d + 1] = p.G / 255f;
                    pixels[d + 2] = p.B / 255f;
                    pixels[d + 3] = p.A / 255f;
                }
            }
            return (image.Width, image.Height, pixels);
        }

        private static Stream OpenPattern(string fullPath)
        {
            if (File.Exists(fullPath))
            {
                return File.OpenRead(fullPath);
            }

            // A built-in pattern is a resource of the program that lists it.
            return AppDomain.CurrentDomain.GetAssemblies().Where(x => !x.IsDynamic)
                .Select(x => x.GetManifestResourceStream(fullPath)).FirstOrDefault(x => x != null)
                ?? throw new FileNotFoundException("No such pattern.", fullPath);
        }

        private static (int Width, int Height) ReadSize(Stream stream)
        {
            using var reader = new BinaryReader(new GZipStream(stream, CompressionMode.Decompress));
            return (reader.ReadInt32(), reader.ReadInt32());
        }

        private static (int Width, int Height, byte[] Payload) Read(Stream stream)
        {
            using var gzip = new GZipStream(stream, CompressionMode.Decompress);
            using var data = new MemoryStream();
            gzip.CopyTo(data);
            byte[] all = data.ToArray();
            return (BitConverter.ToInt32(all, 0), BitConverter.ToInt32(all, 4), all[8..]);
        }

        private static void Write(string path, int width, int height, byte[] payload)
        {
            using var gzip = new GZipStream(File.Create(path), CompressionLevel.Optimal);
            gzip.Write(BitConverter.GetBytes(width));
            gzip.Write(BitConverter.GetBytes(height));
            gzip.Write(payload);
        }
    }
}
