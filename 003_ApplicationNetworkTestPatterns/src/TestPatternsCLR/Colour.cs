/*
 * Turns decoded RGBA float pixels into the packed 4:2:2 frames that patterns are stored in, and
 * re-codes stored HDR frames. ToYuy2 and ToY216 walk the image two pixels at a time. They convert
 * each pixel with Rec709 or Rec2020Hlg, average the pair's chroma and write Y0 Cb Y1 Cr through
 * Bits8 or Bits16. HlgToPq reads a Y216 buffer back through Sample, rebuilds RGB, moves it from
 * HLG to PQ light and packs it again in the same layout. The rgba arrays hold four floats per
 * pixel, and stride counts floats per row.
 */
namespace TestPatternsCLR
{
    /// <summary>
    /// RGB to the sender's Y'CbCr: 8-bit BT.709 for SDR images; for HDR (linear light, BT.709 primaries,
    /// 1.0 = reference white) BT.2020 with the HLG curve, reference white at 75 % signal. Both limited
    /// range, 4:2:2 with each chroma pair averaged. HLG samples can be re-coded to PQ.
    /// </summary>
    internal static class Colour
    {
        /// <summary>
        /// Linear 1.0 times this lands on HLG 0.75: Hlg gives 0.17883277 × ln(12 × 0.26496 −
        /// 0.28466892) + 0.55991073 ≈ 0.1901 + 0.5599 = 0.75.
        /// </summary>
        private const double HlgReferenceWhite = 0.26496;

        /// <summary>
        /// Output rows are width pixels at 2 bytes each, while input rows are stride floats apart.
        /// Each step of x handles one pixel pair and writes four bytes at (y × width + x) × 2, so
        /// width is taken as even.
        /// </summary>
        public static byte[] ToYuy2(float[] rgba, int width, int height, int stride)
        {
            var output = new byte[width * height * 2];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x += 2)
                {
                    var (y0, cb0, cr0) = Rec709(rgba, y * stride + x * 4);
                    var (y1, cb1, cr1) = Rec709(rgba, y * stride + x * 4 + 4);
                    int o = (y * width + x) * 2;
                    // Luma 0..1 maps to 16..235 and chroma −0.5..0.5 to 16..240; white gives Y 235
                    // with Cb and Cr at 128.
                    output[o] = Bits8(16 + 219 * y0);
                    output[o + 1] = Bits8(128 + 224 * (cb0 + cb1) / 2);
                    output[o + 2] = Bits8(16 + 219 * y1);
                    output[o + 3] = Bits8(128 + 224 * (cr0 + cr1) / 2);
                }
            }
            return output;
        }

        /// <summary>
        /// Same walk as ToYuy2, but with 16-bit samples: four bytes per pixel, low byte first.
        /// Values stay in 8-bit units until Bits16 multiplies them by 256.
        /// </summary>
        public static byte[] ToY216(float[] rgba, int width, int height, int stride)
        {
            var output = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x += 2)
                {
                    var (y0, cb0, cr0) = Rec2020Hlg(rgba, y * stride + x * 4);
                    var (y1, cb1, cr1) = Rec2020Hlg(rgba, y * stride + x * 4 + 4);
                    int o = (y * width + x) * 4;
                    Bits16(output, o, 16 + 219 * y0);
                    Bits16(output, o + 2, 128 + 224 * (cb0 + cb1) / 2);
                    Bits16(output, o + 4, 16 + 219 * y1);
                    Bits16(output, o + 6, 128 + 224 * (cr0 + cr1) / 2);
                }
            }
            return output;
        }

        /// <summary>
        /// Y216 samples re-coded from HLG to PQ (BT.2100): HLG's inverse OETF, its OOTF for a 1000 cd/m²
        /// display, then PQ's inverse EOTF, so that reference white (75 % HLG) lands at 203 cd/m² (58 % PQ).
        /// </summary>
        public static byte[] HlgToPq(byte[] y216)
        {
            var output = new byte[y216.Length];
            for (int i = 0; i < y216.Length; i += 8)
            {
                // Both pixels of a pair share one Cb and Cr, so each luma is rebuilt with the same
                // chroma, and the PQ chroma they yield is averaged again.
                double cb = Sample(y216, i + 2, 128, 224), cr = Sample(y216, i + 6, 128, 224);
                var (y0, cb0, cr0) = HlgToPq(Sample(y216, i, 16, 219), cb, cr);
                var (y1, cb1, cr1) = HlgToPq(Sample(y216, i + 4, 16, 219), cb, cr);
                Bits16(output, i, 16 + 219 * y0);
                Bits16(output, i + 2, 128 + 224 * (cb0 + cb1) / 2);
                Bits16(output, i + 4, 16 + 219 * y1);
                Bits16(output, i + 6, 128 + 224 * (cr0 + cr1) / 2);
            }
            return output;
        }

        /// <summary>
        /// Alpha is a plane of its own, row-major with no padding and full range. For example, 0.5
        /// rounds to 32768 (bytes 0x00, 0x80) in 16 bits or to 128 in 8 bits.
        /// </summary>
        public static byte[] Alpha(float[] rgba, int width, int height, int stride, bool sixteenBit)
        {
            var output = new byte[width * height * (sixteenBit ? 2 : 1)];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double a = Math.Clamp(rgba[y * stride + x * 4 + 3], 0f, 1f);
                    int i = y * width + x;
                    if (sixteenBit)
                    {
                        ushort value = (ushort)Math.Round(a * 65535);
                        output[i * 2] = (byte)value;
                        output[i * 2 + 1] = (byte)(value >> 8);
                    }
                    else
                    {
                        output[i] = (byte)Math.Round(a * 255);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// A channel for the preview: HDR light is tone-mapped simply, so that white stays white.
        /// </summary>
        public static float Display(float value, bool hdr) => Math.Clamp(hdr ? (float)Math.Pow(value / (1 + value) * 2, 1 / 2.2) : value, 0f, 1f);

        /// <summary>
        /// The divisors scale B−Y and R−Y to −0.5..0.5; pure blue gives luma 0.0722 and Cb = (1 −
        /// 0.0722) / 1.8556 = 0.5.
        /// </summary>
        private static (double Y, double Cb, double Cr) Rec709(float[] rgba, int i)
        {
            double r = Math.Clamp(rgba[i], 0f, 1f), g = Math.Clamp(rgba[i + 1], 0f, 1f), b = Math.Clamp(rgba[i + 2], 0f, 1f);
            double luma = 0.2126 * r + 0.7152 * g + 0.0722 * b;
            return (luma, (b - luma) / 1.8556, (r - luma) / 1.5748);
        }

        /// <summary>
        /// HDR input is not clamped. A 3×3 matrix moves linear light from BT.709 to BT.2020
        /// primaries, and each of its rows sums to 1, so grey stays grey; HLG is applied per
        /// channel before the BT.2020 weights.
        /// </summary>
        private static (double Y, double Cb, double Cr) Rec2020Hlg(float[] rgba, int i)
        {
            double r = rgba[i], g = rgba[i + 1], b = rgba[i + 2];
            double r2 = Hlg(0.6274 * r + 0.3293 * g + 0.0433 * b);
            double g2 = Hlg(0.0691 * r + 0.9195 * g + 0.0114 * b);
            double b2 = Hlg(0.0164 * r + 0.0880 * g + 0.8956 * b);
            double luma = 0.2627 * r2 + 0.6780 * g2 + 0.0593 * b2;
            return (luma, (b2 - luma) / 1.8814, (r2 - luma) / 1.4746);
        }

        /// <summary>
        /// Reverses Bits16: dividing by 256 returns 8-bit units, then offset and range give luma
        /// 0..1 or chroma −0.5..0.5; for example 60160 → 235 → 1.0.
        /// </summary>
        private static double Sample(byte[] y216, int offset, double zero, double range) => (BitConverter.ToUInt16(y216, offset) / 256.0 - zero) / range;

        private static (double Y, double Cb, double Cr) HlgToPq(double luma, double cb, double cr)
        {
            // Inverts Rec2020Hlg's chroma step; G′ comes from the BT.2020 luma equation solved for
            // green.
            double r = luma + 1.4746 * cr, b = luma + 1.8814 * cb;
            double g = (luma - 0.2627 * r - 0.0593 * b) / 0.6780;
            (r, g, b) = (HlgToLinear(r), HlgToLinear(g), HlgToLinear(b));
            // The OOTF (gamma 1.2) for a 1000 cd/m² display, in PQ's units of 10000 cd/m².
            double gain = 0.1 * Math.Pow(0.2627 * r + 0.6780 * g + 0.0593 * b, 0.2);
            (r, g, b) = (Pq(r * gain), Pq(g * gain), Pq(b * gain));
            double y = 0.2627 * r + 0.6780 * g + 0.0593 * b;
            return (y, (b - y) / 1.8814, (r - y) / 1.4746);
        }

        /// <summary>
        /// HLG inverse OETF on a clamped signal: 0.5 gives 0.25 / 3 = 1/12, and 1.0 gives (e^2.4609
        /// + 0.2847) / 12 ≈ 1.0.
        /// </summary>
        private static double HlgToLinear(double signal)
        {
            double e = Math.Clamp(signal, 0, 1);
            return e <= 0.5 ? e * e / 3 : (Math.Exp((e - 0.55991073) / 0.17883277) + 0.28466892) / 12;
        }

        /// <summary>
        /// PQ inverse EOTF; input 1.0 stands for 10000 cd/m² and yields 1.0, since numerator and
        /// denominator are then both 19.6875.
        /// </summary>
        private static double Pq(double light)
        {
            double p = Math.Pow(light, 0.1593017578125);
            return Math.Pow((0.8359375 + 18.8515625 * p) / (1 + 18.6875 * p), 78.84375);
        }

        /// <summary>
        /// The two branches meet at e = 1/12, where √(3/12) = 0.5; light above about 3.77 times
        /// reference white clamps to 1.0.
        /// </summary>
        private static double Hlg(double linear)
        {
            double e = Math.Clamp(linear * HlgReferenceWhite, 0, 1);
            return e <= 1.0 / 12 ? Math.Sqrt(3 * e) : 0.17883277 * Math.Log(12 * e - 0.28466892) + 0.55991073;
        }

        /// <summary>
        /// Rounds and keeps 8-bit codes within 1..254, so 0 and 255 never appear in a frame.
        /// </summary>
        private static byte Bits8(double value) => (byte)Math.Clamp(Math.Round(value), 1, 254);

        /// <summary>
        /// The 16-bit counterpart of 1..254, written low byte first: 235 becomes 60160, written as
        /// 0x00, 0xEB.
        /// </summary>
        private static void Bits16(byte[] output, int offset, double value8)
        {
            ushort value = (ushort)Math.Clamp(Math.Round(value8 * 256), 256, 65279);
            output[offset] = (byte)value;
            output[offset + 1] = (byte)(value >> 8);
        }
    }
}
