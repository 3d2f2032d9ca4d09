using System.Globalization;

namespace Framework.UI
{
    /// <summary>
    /// This class provides a version of typical ToString/ToDouble classes used but forces the U.S. Culture
    /// so that period-seperated decimal places are used not comma seperated.
    /// </summary>
    public class FixedConvert
    {
        /// <summary>
        /// Passing false ignores the user's regional overrides, so the separators are always "."
        /// for decimals and "," for thousands, whatever the machine settings are.
        /// </summary>
        private static readonly CultureInfo m_USCulture = new CultureInfo("en-US", false);
        public static object ChangeType(object value, System.Type conversionType)
        {
            // The culture matters only where a string is parsed or formatted. For example, "1.5"
            // becomes 1.5 even on a machine that uses a decimal comma.
            return System.Convert.ChangeType(value, conversionType, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(bool value)
        {
            // For non-string inputs the provider has no effect. These overloads keep one entry
            // point for all types.
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(byte value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(char value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(System.DateTime value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(decimal value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(double value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(float value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(int value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(long value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(object value)
        {
            // A string inside the object is parsed with en-US rules. A null object gives 0.
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(sbyte value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(short value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double. In case argument is not a valid number this method will return Double.MinValue
        /// and will not throw an exception.
        /// </summary>
        public static double ToDouble(string value)
        {
            // Unlike the other overloads, failure does not throw. It returns double.MinValue, so
            // callers must test for that value. "1,234.5" gives 1234.5, while "1.234,5", null and
            // "" give double.MinValue.
            double result;
            if(!double.TryParse(value, NumberStyles.AllowLeadingWhite | 
                                         NumberStyles.AllowTrailingWhite | 
                                         NumberStyles.AllowLeadingSign | 
                                         NumberStyles.AllowDecimalPoint | 
                                         NumberStyles.AllowThousands | 
                                         NumberStyles.AllowExponent,
                                         m_USCulture, out result))
            {
                return double.MinValue;
            }
            return result;        
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(uint value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(ulong value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static double ToDouble(ushort value)
        {
            return System.Convert.ToDouble(value, m_USCulture);
        }

        /// <summary>
        /// Converts this value to a double.
        /// </summary>
        public static bool ToDoubleTry(string value, out double result)
        {
            return double.TryParse(value, NumberStyles.AllowLeadingWhite |
                                         NumberStyles.AllowTrailingWhite |
                                         NumberStyles.AllowLeadingSign |
                                         NumberStyles.AllowDecimalPoint |
                                         NumberStyles.AllowThousands |
                                         NumberStyles.AllowExponent,
                                         m_USCulture, out result);
        }

        public static string ToString(double value)
        {
            // Always uses "." and no grouping: 1234.5 gives "1234.5".
            return value.ToString(m_USCulture);
        }

        /// <summary>
        /// Exposes the shared instance so other code can format and parse with the same rules.
        /// </summary>
        public static CultureInfo Cult
        {
            get
            {
                return FixedConvert.m_USCulture;
            }
        }
    }
}
