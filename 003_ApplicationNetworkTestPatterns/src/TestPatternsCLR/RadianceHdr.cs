/*
 * Parses a Radiance RGBE file into width, height and four floats per pixel, with alpha set to 1.
 * The local ReadLine shares position with the pixel loop, so the header, its closing blank line
 * and the size line are consumed in that order before any scanline. Each scanline is unpacked into
 * line as RGBE bytes, run-length coded or flat, and then expanded to floats.
 */
using System.Text;

namespace TestPatternsCLR
{
    /// <summary>
    /// Reads a Radiance RGBE (.hdr) image, flat or run-length coded, into linear RGBA.
    /// </summary>
    internal static class RadianceHdr
    {
        public static (int Width, int Height, float[] Rgba) Decode(byte[] bytes)
        {
            int position = 0;
            string ReadLine()
            {
                int start = position;
                while (position < bytes.Length && bytes[position] != '\n')
                {
                    position++;
                }
                // Steps position past the newline; a last line without one ends at the array's
                // end.
                return Encoding.ASCII.GetString(bytes, start, position++ - start);
            }

            if (!ReadLine().StartsWith("#?", StringComparison.Ordinal))
            {
                throw new InvalidDataException("Not a Radiance image.");
            }
            // Header lines are skipped up to the first empty one.
            while (ReadLine().Length > 0)
            {
            }

            string[] size = ReadLine().Split(' ');
            // Only "-Y height +X width" is accepted: rows top to bottom, pixels left to right.
            if (size.Length != 4 || size[0] != "-Y" || size[2] != "+X")
            {
                throw new InvalidDataException("Unsupported image orientation.");
            }
            int height = int.Parse(size[1]), width = int.Parse(size[3]);

            var rgba = new float[width * height * 4];
            var line = new byte[width * 4];
            for (int y = 0; y < height; y++)
            {
                // A coded scanline starts with 2, 2 and the width as a big-endian 16-bit number.
                // Widths under 8 or from 32768 up are always read flat.
                if (width >= 8 && width < 32768 && bytes[position] == 2 && bytes[position + 1] == 2 && ((bytes[position + 2] << 8) | bytes[position + 3]) == width)
                {
                    // Run-length coded: each of the four components in turn, runs (>128) or literals.
                    position += 4;
                    for (int component = 0; component < 4; component++)
                    {
                        for (int x = 0; x < width;)
                        {
                            // A count of 130 repeats the next byte twice; a count up to 128 copies
                            // that many literal bytes.
                            int count = bytes[position++];
                            if (count > 128)
                            {
                                byte value = bytes[position++];
                                for (count -= 128; count > 0; count--)
                                {
                                    line[(x++) * 4 + component] = value;
                                }
                            }
                            else
                            {
                                for (; count > 0; count--)
                                {
                                    line[(x++) * 4 + component] = bytes[position++];
                                }
                            }
                        }
                    }
                }
                else
                {
                    Array.Copy(bytes, position, line, 0, line.Length);
                    position += line.Length;
                }

                for (int x = 0; x < width; x++)
                {
                    int e = line[x * 4 + 3];
                    // A mantissa over 256 times 2^(e−128) folds into 2^(e−136). For example, e 128
                    // with mantissa 128 gives 0.5, and exponent 0 gives black.
                    float scale = e == 0 ? 0 : MathF.ScaleB(1f, e - 136);
                    int d = (y * width + x) * 4;
                    rgba[d] = line[x * 4] * scale;
                    rgba[d + 1] = line[x * 4 + 1] * scale;
                    rgba[d + 2] = line[x * 4 + 2] * scale;
                    rgba[d + 3] = 1f;
                }
            }
            return (width, height, rgba);
        }
    }
}
