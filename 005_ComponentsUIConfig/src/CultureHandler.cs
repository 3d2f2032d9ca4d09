using System;
using System.Globalization;

namespace Components.UI.Config
{
    public class CultureHandler
    {
        /// <summary>
        /// Created with useUserOverride false, so the user's changes to regional settings are
        /// ignored and "." stays the decimal separator; for example, "1,234.5" parses as 1234.5.
        /// </summary>
        private static readonly CultureInfo m_USCulture = new CultureInfo("en-US", false);
        public static CultureInfo GetUSCulture()
        {
            return m_USCulture;
        }

        /// <summary>
        /// For bool and numeric inputs Convert ignores the provider; true gives 1.0 and false gives
        /// 0.0.
        /// </summary>
        public static double ToDouble(bool value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(byte value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(char value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(DateTime value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(decimal value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(double value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(float value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(int value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(long value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        /// <summary>
        /// A null object yields 0; a string boxed in the object is parsed with the en-US culture.
        /// </summary>
        public static double ToDouble(object value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(sbyte value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(short value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        /// <summary>
        /// A null string yields 0; text that is not a number in en-US form throws FormatException.
        /// </summary>
        public static double ToDouble(string value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(uint value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(ulong value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
        public static double ToDouble(ushort value)
        {
            return Convert.ToDouble(value, GetUSCulture());
        }
    }
}
