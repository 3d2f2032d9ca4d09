/*
 * Loads help video files from a fixed relative folder into a lookup keyed by part of each file
 * name, and exposes a help-enabled flag with change notification. A single lazily created instance
 * holds all state. Init fills its dictionary once and TryGetUri reads from it, so lookups made
 * before Init find nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Framework.UI
{
    public class GlobalHelpModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        #region Singleton
        private static readonly Lazy<GlobalHelpModel> lazy =
            new Lazy<GlobalHelpModel>(() => new GlobalHelpModel());

        /// <summary>
        /// Set only by the first Init call; later calls keep that first value.
        /// </summary>
        public static IntPtr _SwitcherHWND { get; private set; }

        public static GlobalHelpModel Instance
        {
            get { return lazy.Value; }
        }

        #endregion

        /// <summary>
        /// Init stores every key in lowercase, so lookups ignore case.
        /// </summary>
        private readonly Dictionary<string, Uri> m_videoDictionary = new Dictionary<string, Uri>();

        private bool m_isHelpEnabled;
        private volatile bool m_initialized = false;

        /// <summary>
        /// Initialize the class as a singleton
        /// </summary>
        private GlobalHelpModel() { }

        public bool IsHelpEnabled
        {
            get
            {
                return this.m_isHelpEnabled;
            }

            set
            {
                SetAndRaiseIfChanged(ref this.m_isHelpEnabled, value);
            }
        }

        public static void Init(IntPtr hwnd)
        {
            if (Instance.m_initialized)
            {
                return;
            }

            // This flag is set before the directory check, so if Init throws, later calls return
            // without retrying the load.
            Instance.m_initialized = true;
            _SwitcherHWND = hwnd;

            if (!Directory.Exists("GlobalHelp/HelpVideos"))
            {
                throw new Exception("The help video directory could not be found");
            }

            // The folder path is relative to the current working directory, and only .mp4 files
            // whose names start with "help_" in any case are loaded.
            foreach (var file in new DirectoryInfo("GlobalHelp/HelpVideos").GetFiles("*.mp4").Where(x => x.Name.ToLowerInvariant().StartsWith("help_")))
            {
                // The key is the second underscore-separated part of the name, e.g.
                // "Help_Login_v2.mp4" gives "login".
                string key = Path.GetFileNameWithoutExtension(file.Name).ToLowerInvariant().Split('_')[1];

                // Two files with the same key, such as help_login_a and help_login_b, make Init
                // throw.
                if (Instance.m_videoDictionary.ContainsKey(key))
                {
                    throw new Exception("The help video dictionary already contains a key " + key);
                }

                Instance.m_videoDictionary.Add(key, new Uri(file.FullName));
            }
        }

        /// <summary>
        /// Depending on the key map to some media element
        /// </summary>
        /// <param name="videokey">Key to the media dictionary</param>
        /// <param name="mediaElement">Media Element found from Key</param>
        /// <returns>True indicates the key was found successfully</returns>
        public bool TryGetUri(string videokey, out Uri mediaElement)
        {
            mediaElement = null;

            // Lowercased to match how Init stores keys.
            string key = videokey.ToLowerInvariant();

            if (!m_videoDictionary.ContainsKey(key))
            {
                return false;
            }

            mediaElement = m_videoDictionary[key];

            return true;
        }

        private void SetAndRaiseIfChanged<T>(ref T backingValue, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // PropertyChanged is raised only when the value actually changes.
            if (backingValue.Equals(value) || string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            backingValue = value;

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
