/*
 * Each method reads a locale name from the registry and returns its CultureInfo. Any exception,
 * such as a missing key or value or an unknown culture name, makes it fall back to
 * CultureInfo.CurrentUICulture.
 */
using System;
using System.Globalization;
using Microsoft.Win32;

namespace Framework.UI
{
    public static class CultureUtil
    {
        // Locale from installer
        public static CultureInfo GetSetupCulture()
        {
            try
            {
                // A missing key makes OpenSubKey return null, so GetValue throws and the catch
                // supplies the fallback.
                return CultureInfo.GetCultureInfo((string)Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ZennoNia\Version", false).GetValue("locale"));
            }
            catch
            {
                return CultureInfo.CurrentUICulture;
            }
        }

        // Regional and language settings
        public static CultureInfo GetSystemCulture()
        {
            try
            {
                // Reads the current user's regional setting rather than the machine-wide value.
                return CultureInfo.GetCultureInfo((string)Registry.CurrentUser.OpenSubKey(@"Control Panel\International", false).GetValue("LocaleName"));
            }
            catch
            {
                return CultureInfo.CurrentUICulture;
            }
        }
    }
}
