/*
 * Builds the full paths of the memo, network and plugin configuration files, each in an NDI folder
 * under a Windows profile location, and creates those folders when the class is first used.
 */
using System;
using System.IO;
using System.Windows.Media.Animation;

namespace PrisaDex.NdiGroupEditor
{
    public static class Constants
    {
        private static readonly string NDI_CONFIG_DIR = Environment.GetEnvironmentVariable("AllUsersProfile") + "\\NDI\\";
        private static readonly string MEMO_CONFIG_DIR = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\NDI\\";
        private static readonly string PLUGIN_CONFIG_DIR = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\NDI\\";

        public static readonly string MEMO_CONFIG_PATH = MEMO_CONFIG_DIR + "ndiMemos.xml";
        public static readonly string NET_CONFIG_PATH = NDI_CONFIG_DIR + "ndi-config.v1.json";
        public static readonly string PLUGIN_CONFIG_PATH = PLUGIN_CONFIG_DIR + "ndi-plugins.v1.json";

        /// <summary>
        /// Field initializers run before this body, so the folders exist before callers can use the
        /// paths; CreateDirectory leaves folders that already exist in place.
        /// </summary>
        static Constants()
        {
            ValidateDirectories();
        }

        private static void ValidateDirectories()
        {
            Directory.CreateDirectory(NDI_CONFIG_DIR);
            Directory.CreateDirectory(MEMO_CONFIG_DIR);
            Directory.CreateDirectory(PLUGIN_CONFIG_DIR);
        }
    }
}
