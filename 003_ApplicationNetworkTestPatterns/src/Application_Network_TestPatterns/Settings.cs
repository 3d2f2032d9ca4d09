/*
 * Gives typed, named handles onto the persisted user settings in Properties.Settings.Default. Each
 * static field is a Settings<T> bound to one key string, and every read and write goes through
 * that shared store by key. Both directions swallow exceptions: a failed read yields default(T),
 * and a failed write is dropped silently.
 */
using Application_Network_TestPatterns.Properties;
using System;

namespace Application_Network_TestPatterns
{
    class Settings
    {
        /// <summary>
        /// Each key string must equal a property name in Properties.Settings exactly; otherwise the
        /// indexer throws, reads fall back to default(T) and writes are lost.
        /// </summary>
        public static readonly Settings<int> VOLUME = new Settings<int>("Volume");
        public static readonly Settings<string> LAST_IMPORT_DIR = new Settings<string>("LastImportDir");
        public static readonly Settings<int> LAST_SELECTED_MODE = new Settings<int>("LastSelectedMode");
        public static readonly Settings<int> OUTPUT_VIDEO_FORMAT = new Settings<int>("OutputVideoFormat");
        public static readonly Settings<string> LAST_SELECTED_SDR_PATTERN = new Settings<string>("LastSelectedSDRPattern");
        public static readonly Settings<string> LAST_SELECTED_HDR_PATTERN = new Settings<string>("LastSelectedHDRPattern");
        public static readonly Settings<int> WINDOW_TOP = new Settings<int>("WindowTop");
        public static readonly Settings<int> WINDOW_LEFT = new Settings<int>("WindowLeft");
        public static readonly Settings<double> WINDOW_WIDTH = new Settings<double>("WindowWidth");
        public static readonly Settings<double> WINDOW_HEIGHT = new Settings<double>("WindowHeight");
        public static readonly Settings<int> WINDOW_STATE = new Settings<int>("WindowState");
    }

    class Settings<T>
    {
        readonly string m_value;
        internal Settings(string value) { m_value = value; }
        public T GetValue()
        {
            try
            {
                // A wrong T also throws on the cast and falls through to default(T), which is 0
                // for int, 0.0 for double and null for string.
                return (T)Properties.Settings.Default[m_value];
            }
            catch (Exception)
            {
                return default(T);
            }
        }
        public void SetValue(T value)
        {
            try
            {
                Properties.Settings.Default[m_value] = value;
                // Save runs on every SetValue, so each change is persisted immediately.
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {
            }
        }
    }
}
