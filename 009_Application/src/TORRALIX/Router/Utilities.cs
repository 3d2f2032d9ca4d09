/*
 * Builds file paths under the user's LocalApplicationData for the router configuration and
 * numbered presets. Missing folders are created on demand, with Modify rights added for the
 * built-in Users group. It also resolves a machine name from several sources and searches up the
 * WPF visual tree for an ancestor of a given type, optionally bounded by a root and filtered by a
 * predicate.
 */
using System;
using System.IO;
using System.Net;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Diagnostics;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using Framework.UI;

namespace Application.TORRALIX.Router
{
    public class Utilities
    {
        /// <summary>
        /// Both constants begin with a backslash because they are appended with + instead of
        /// Path.Combine.
        /// </summary>
        private const string TORRALIX_ROUTER_CONFIG_FILE = "\\TORRALIX\\TORRALIX_Router\\Application.TORRALIX.Router.json";
        private const string PRESET_NAME_FORMAT = "\\TORRALIX\\TORRALIX_Router\\Router_Preset_{0}.json";
        /// <summary>
        /// Resolved relative to the running executable's base directory, one folder up.
        /// </summary>
        public static readonly string STUDIO_MONITOR_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\Studio Monitor\Application.Network.StudioMonitor.x64.exe");

        /// <summary>
        /// If AllUsersProfile is unset, null concatenates as empty and the path starts at
        /// "\TORRALIX".
        /// </summary>
        private static readonly string CONFIG_FILE_PATH = System.Environment.GetEnvironmentVariable("AllUsersProfile") + @"\TORRALIX\torralix-config.v1.json";
        private const string HKLM_TORRALIX_KEY = "HKEY_LOCAL_MACHINE\\Software\\TORRALIX";

        /// <summary>
        /// Lookup order is the registry value, then "torralix"."machinename" in the shared config,
        /// then the DNS host name. Any error or empty result falls through to the next source.
        /// </summary>
        public static string FindMachineName()
        {
            string machineName = string.Empty;
            try
            {
                // GetValue returns null when the key is missing, and "as string" also gives null
                // for a value that is not a string. Both fall through to the next source.
                machineName = Registry.GetValue(HKLM_TORRALIX_KEY, "MachineName", null) as string;
            }
            catch { machineName = string.Empty; }

            if (string.IsNullOrEmpty(machineName))
            {
                try
                {
                    var jsonConfig = JObject.Parse(File.ReadAllText(CONFIG_FILE_PATH));
                    // The pattern check skips a missing or non-object "torralix" section instead
                    // of throwing.
                    if (jsonConfig["torralix"] is JObject torralixConfig && torralixConfig["machinename"] != null)
                        machineName = torralixConfig["machinename"].ToString();
                }
                catch { machineName = string.Empty; }
            }

            // The DNS host name is the last fallback, used when both earlier sources gave nothing.
            if (string.IsNullOrEmpty(machineName))
                machineName = Dns.GetHostName();

            return machineName;
        }

        public static string GetSerializationPath()
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + TORRALIX_ROUTER_CONFIG_FILE;
            String folderPath = Path.GetDirectoryName(path);
            // Each call creates the folder if it is missing, so callers can write to the path at
            // once.
            if (!Directory.Exists(folderPath)) CreateFolders(folderPath);
            return path;
        }
        
        public static string GetPresetFilePath(int index) 
        {
            // For example, index 3 gives ...\TORRALIX\TORRALIX_Router\Router_Preset_3.json.
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + string.Format(PRESET_NAME_FORMAT, index);
            String folderPath = Path.GetDirectoryName(path);
            if (!Directory.Exists(folderPath)) CreateFolders(folderPath);
            return path;
        }

        public static void CreateFolders(string applicationFolderPath)
        {
            // A null or empty path returns at once.
            if(string.IsNullOrEmpty(applicationFolderPath)) return;

            // The SID is the built-in Users group.
            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            if (!Directory.Exists(applicationFolderPath))
            {
                try
                {
                    DirectoryInfo di = Directory.CreateDirectory(applicationFolderPath);
                    DirectorySecurity ds = di.GetAccessControl();
                    AccessRule rule = new FileSystemAccessRule(everyone, FileSystemRights.Modify, AccessControlType.Allow);
                    // The out result is not checked. If any step throws, the error is only traced,
                    // and a directory already created by CreateDirectory stays in place.
                    bool result; ds.ModifyAccessRule(AccessControlModification.Add, rule, out result);
                    di.SetAccessControl(ds);
                }
                catch (System.Exception error) { Trace.WriteLine($"{error.Message}", "Creating Configuration failed!!"); };
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetVisualParent<T>(System.Windows.DependencyObject current) where T : System.Windows.DependencyObject
        {
            // With no root, the walk continues to the top of the tree.
            return GetVisualParent<T>(current, null, null);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetVisualParent<T>(System.Windows.DependencyObject current, System.Windows.DependencyObject root) where T : System.Windows.DependencyObject
        {
            return GetVisualParent<T>(current, root, null);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static T GetVisualParent<T>(System.Windows.DependencyObject current, System.Windows.DependencyObject root, System.Predicate<T> cond) where T : System.Windows.DependencyObject
        {
            // Walks upward from current itself. Reaching root stops the walk, so root itself is
            // never returned, and the result is default(T).
            while (current != null)
            {
                if (current == root) break;
                // With no predicate, cond?.Invoke yields null, and null != false is true, so any T
                // matches.
                if (current is T && cond?.Invoke((T)current) != false) 
                    return (T)current; 
                // GetParent throws for an element that is not a Visual or Visual3D; the catch
                // turns that into default(T).
                try { current = System.Windows.Media.VisualTreeHelper.GetParent(current); } catch { return default(T); }
            };
            return default(T);
        }
    }
}
