/*
 * Uppercases the first character with the current culture and keeps the rest as is; null and empty
 * input come back unchanged.
 */
using System;
using System.Windows.Media.Effects;

namespace Components.UI.Controls
{
    public class StringUtilities
    {
        public static string FirstCharToUpper(string input)
        {
            if (input == null) return null;
            if (input.Length == 0) return input;
            return input[0].ToString().ToUpper() + input.Substring(1);
        }
    }
}
