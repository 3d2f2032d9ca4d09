/*
 * Looks up text by key through Strings.ResourceManager in Strings.Culture, treating any exception
 * as a missing key. One method falls back to a placeholder, one only reports whether a value
 * exists, and one looks up only brace-wrapped input.
 */
namespace Framework.UI.Localization
{
    public class LocalizedString
    {
        public static string GetStringResource(string key)
        {
            string name = null;
            try
            {
                global::System.Globalization.CultureInfo culture = Strings.Culture;
                name = Strings.ResourceManager.GetString(key, culture);
            }
            catch
            {
            }
            if (name == null)
            {
                // A missing key yields this fixed placeholder, so callers never receive null.
                name = "%s%";
            }
            return name;
        }

        public static bool DoesStringResourceExist(string key)
        {
            string text = null;
            try
            {
                global::System.Globalization.CultureInfo culture = Strings.Culture;
                text = Strings.ResourceManager.GetString(key, culture);
            }
            catch
            {
            }
            // Null here means the key was absent or the lookup threw.
            return text != null;
        }

        public static string GetStringResourceIfInsideCurlies(string possibleKey)
        {
            string result = possibleKey;
            if (possibleKey.Trim().StartsWith("{") && possibleKey.Trim().EndsWith("}"))
            {
                // Every brace is removed, so "{Save}" looks up "Save"; unwrapped input such as
                // "Save" is returned unchanged.
                result = GetStringResource(possibleKey.Replace("{", "").Replace("}", ""));
            }
            return result;
        }
    }
}
