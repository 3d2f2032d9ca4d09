namespace Application_Network_TestPatterns
{
    /// <summary>
    /// A frame rate as numerator over denominator; the frame-rate list offers these, 59.94 by default.
    /// </summary>
    public sealed class Ratio
    {
        public static readonly Ratio[] FRAME_RATES =
        {
            new(24000, 1001), new(24, 1), new(25, 1), new(30000, 1001), new(60000, 1001), new(30, 1), new(50, 1), new(60, 1),
        };

        public Ratio(int numerator, int denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        public int Numerator { get; }

        public int Denominator { get; }

        /// <summary>
        /// The rate as it is shown, truncated to two decimals: 60000/1001 reads "59.94".
        /// </summary>
        public override string ToString() => (Math.Truncate(100.0 * Numerator / Denominator) / 100).ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
