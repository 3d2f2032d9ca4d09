/*
 * Keeps a process-wide registry that maps each ShortcutType to an ordered list of directory paths
 * and a label of subdirectories to show even when empty. The static constructor seeds an empty
 * list and label for every declared enum value, so lookups by a single member find a key while
 * combined flag values do not. SetProperties normalizes a configured path and appends it to the
 * list. The readers pick the first existing directory, gather directories for a flag mask, re-root
 * recording directories onto each writable drive, or build session Capture, Import and share
 * paths. InvokeDirectoriesSet raises DirectoriesSet and then marks registration as complete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Components.UI.Config.Config2;

namespace Components.UI.Config
{
    public class DirectoryProperties
    {
        /// <summary>
        /// Single-bit values, so GetDirectories can take several types OR-ed together; Nada is 0,
        /// and HasFlag treats 0 as part of every mask.
        /// </summary>
        [Flags]
        public enum ShortcutType
        {
            Nada = 0,
            Clips = 1 << 0,
            Titles = 1 << 1,
            Stills = 1 << 2,
            Audio = 1 << 3,
            VirtualSets = 1 << 4,
            Transitions = 1 << 5,
            OverlayEffects = 1 << 6,
            ConfigFiles = 1 << 7,
            Sessions = 1 << 8,
            SessionsBackups = 1 << 9,
            SpeedEditProjects = 1 << 10,
            LiveTextProjects = 1 << 11,
            WatchFolder = 1 << 12,
            Bin32 = 1 << 13,
            AnimationStores = 1 << 14,
            FramebufferAnimations = 1 << 15,
            Borders = 1 << 16,
            LiveGraphicsEffects = 1 << 17,
            DataLinkWatch = 1 << 18,
            LensFlares = 1 << 19,
            CacheInputs = 1 << 20,
            WebPages = 1 << 21,
            Recent = 1 << 22,
            MyMedia = 1 << 23,
            Error = 1 << 24,
            ProgramData = 1 << 25,
            ProductProgramData = 1 << 26,
            WebSites = 1 << 27,
        }
        /// <summary>
        /// Keyed by the enum's integer value; registration order is kept, and the first entry is
        /// the default for the first-directory and session helpers.
        /// </summary>
        private static Dictionary<int, List<string>> m_DirList = new Dictionary<int, List<string>>();
        /// <summary>
        /// Per-type label text, replaced on each SetProperties call for that type.
        /// </summary>
        private static Dictionary<int, string> m_ShowEmptyList = new Dictionary<int, string>();
        /// <summary>
        /// Set only by InvokeDirectoriesSet.
        /// </summary>
        private static bool m_DirsSet = false;

        public static event EventHandler DirectoriesSet;

        public static bool IsDirectoriesSet()
        {
            return m_DirsSet;
        }

        /// <summary>
        /// Without this seeding, indexing m_DirList for a type that was never registered would
        /// throw KeyNotFoundException.
        /// </summary>
        static DirectoryProperties()
        {
            foreach (ShortcutType shortcutType in Enum.GetValues(typeof(ShortcutType)))
            {
                m_DirList[(int)shortcutType] = new List<string>();
                m_ShowEmptyList[(int)shortcutType] = string.Empty;
            }
        }

        /// <summary>
        /// Returns false when the tag has no key (a combined mask makes m_DirList[index] throw
        /// inside the try) or when re-rooting fails. Example with base directory C:\App\:
        /// "%AppDir%Media/Clips" becomes "C:\App\Media\Clips\" after slash conversion and the added
        /// trailing backslash. A duplicate path, compared case-sensitively, is not added again, but
        /// the label is still overwritten.
        /// </summary>
        public static bool SetProperties(ShortcutType tag, string path, string directoriesToShowIfEmpty = "")
        {
            bool success = false;

            string DEFAULT_PATH = AppDomain.CurrentDomain.BaseDirectory;

            string thePath = path;
            // %SessionDir% expands only if a Sessions directory is already registered, so Sessions
            // must be set first; otherwise the placeholder stays in the path.
            var firstSessDir = GetFirstDirectory(ShortcutType.Sessions);
            if (path.Contains("%AppDir%"))
                thePath = path.Replace("%AppDir%", DEFAULT_PATH);

            if (path.Contains("%SessionDir%")
                && !string.IsNullOrEmpty(firstSessDir))
                thePath = path.Replace("%SessionDir%",
                    firstSessDir + SessionHandler.GetSessionHandler().GetSessionName() + "\\");

            // Collapsing doubled backslashes would also shrink a UNC prefix, so the share marker
            // is captured first and the extra leading backslash restored afterwards: \\srv\media
            // ends as \\srv\media\.
            thePath = thePath.Replace("/", "\\");
            bool isSharePath = thePath.StartsWith("\\\\");
            thePath = thePath.Replace("\\\\", "\\");
            if (isSharePath)
                thePath = "\\" + thePath;

            // This runs before the try, so an empty path throws IndexOutOfRangeException here
            // instead of returning false; a null path throws even earlier, at Contains.
            if (thePath[thePath.Length - 1] != '\\' && thePath[thePath.Length - 1] != '/')
                thePath = thePath + "\\";

            try
            {
                var driveRoot = Path.GetPathRoot(thePath);
                // A local path on a drive letter that does not exist here is moved to the drive
                // holding the executing assembly; for example, Q:\Media\ becomes C:\Media\ when
                // the assembly is on C:. A relative path has an empty root, and Replace with an
                // empty old value throws, so such a path returns false.
                if (!driveRoot.StartsWith("\\\\") && !Directory.GetLogicalDrives().Contains(driveRoot, StringComparer.OrdinalIgnoreCase))
                {
                    var alRoot = Path.GetPathRoot(Assembly.GetExecutingAssembly().Location);
                    thePath = thePath.Replace(driveRoot, alRoot);
                }

                int index = (int)tag;

                if (m_DirList[index] == null)
                    m_DirList[index] = new List<string>();

                m_ShowEmptyList[index] = directoriesToShowIfEmpty;

                if (m_DirList.ContainsKey((int)tag) && !m_DirList[index].Contains(thePath))
                    m_DirList[index].Add(thePath);


                success = true;
            }
            catch
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Prefers the first registered directory that exists on disk, then the first registered
        /// one even if it is missing, then an empty string. It returns null with an empty label
        /// only when the tag is not a key, as with combined flags.
        /// </summary>
        public static string GetFirstDirectory(ShortcutType tag, out string subdirectoriesShownEvenIfEmpty)
        {
            String returnString;
            int index = (int)tag;
            if (m_DirList.ContainsKey(index))
            {
                subdirectoriesShownEvenIfEmpty = m_ShowEmptyList[index] ?? "";

                // A lazy query: Any and First each re-run Directory.Exists from the start,
                // stopping at the first match.
                var dirs = m_DirList[index].Where(dstr => Directory.Exists(dstr));
                if (dirs.Any())
                {
                    returnString = dirs.First();
                }
                else
                {

                    if (m_DirList[index].Count > 0)
                    {
                        returnString = (m_DirList[index])[0];
                    }
                    else
                    {
                        returnString = string.Empty;
                    }
                }
            }
            else
            {
                subdirectoriesShownEvenIfEmpty = "";
                return null;
            }

            return returnString;
        }
        /// <summary>
        /// Unlike the single-type getters, this accepts a mask. Each declared member present in tag
        /// contributes its directories in enum order, and its label followed by "|". Because Nada
        /// is 0 it always matches, so Clips alone with the label "Capture" gives "|Capture|".
        /// </summary>
        public static IEnumerable<string> GetDirectories(ShortcutType tag, string sessionName, out string subdirectoriesShownEvenIfEmpty)
        {
            subdirectoriesShownEvenIfEmpty = string.Empty;

            var labels = new StringBuilder();
            var dirsToReturn = new List<string>();
            foreach (object obj in Enum.GetValues(typeof(ShortcutType)).Cast<ShortcutType>())
            {
                ShortcutType ctag = (ShortcutType)obj;
                if (tag.HasFlag(ctag))
                {
                    labels.Append(m_ShowEmptyList[(int)ctag] ?? "").Append("|");
                    foreach (var dir in m_DirList[(int)ctag])
                    {
                        // The session name is appended unless the directory already contains it;
                        // with a null or empty name the directory comes back unchanged.
                        var sdir = !string.IsNullOrEmpty(sessionName) && dir.Contains(sessionName) ? dir : dir + sessionName;
                        dirsToReturn.Add(sdir);
                    }
                }
            }

            subdirectoriesShownEvenIfEmpty = labels.ToString();
            return dirsToReturn;
        }

        /// <summary>
        /// Returns the full path in the first of the type's directories that holds the file, or an
        /// empty string for a blank name or no match.
        /// </summary>
        public static string GetPathContaining(ShortcutType directoryType, string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
            {
                return string.Empty;
            }
            var dirPaths = GetDirectories(directoryType);
            foreach (var dirPath in dirPaths)
            {
                var combined = Path.Combine(dirPath, filename);
                if (File.Exists(combined))
                {
                    return combined;
                }
            }
            return string.Empty;
        }

        public static string GetFirstDirectory(ShortcutType tag)
        {
            string subdirectoriesShownEvenIfEmpty = null;

            return GetFirstDirectory(tag, out subdirectoriesShownEvenIfEmpty);
        }
        public static IEnumerable<string> GetDirectories(ShortcutType tag)
        {
            string subdirectoriesShownEvenIfEmpty = null;

            return GetDirectories(tag, out subdirectoriesShownEvenIfEmpty);
        }
        public static IEnumerable<string> GetDirectories(ShortcutType tag, out string subdirectoriesShownEvenIfEmpty)
        {
            return GetDirectories(tag, null, out subdirectoriesShownEvenIfEmpty);
        }

        /// <summary>
        /// Sends Clips into the per-drive expansion below, with the Capture subfolder included.
        /// </summary>
        public static List<string> GetAllRecordDirectories(bool includeNonexistentDirectories = true)
        {
            return GetAllRecordDirectories(ShortcutType.Clips, includeNonexistentDirectories);
        }
        public static List<string> GetAllRecordDirectoriesForAudio(bool includeNonexistentDirectories = true)
        {
            return GetAllRecordDirectories(ShortcutType.Audio, includeNonexistentDirectories);
        }
        /// <summary>
        /// Re-roots each registered path onto every writable drive. Example: with D:\Media\Clips\
        /// registered and writable drives C: and E:, the result is C:\Media\Clips\Capture and
        /// E:\Media\Clips\Capture; D: appears only if it is also writable. Equivalent paths are
        /// dropped case-insensitively, and includeNonexistentDirectories set to false keeps only
        /// paths that exist.
        /// </summary>
        public static List<string> GetAllRecordDirectories(ShortcutType shortcutType, bool includeNonexistentDirectories = true, bool includeCapture = true)
        {
            List<string> ret = new();
            int index = (int)shortcutType;
            if (m_DirList.ContainsKey(index))
            {
                foreach (var path in m_DirList[index])
                {
                    // Splits at the first volume separator; a path without one, such as a UNC
                    // share, has no second element and throws IndexOutOfRangeException.
                    string pathWithoutDrive = path.Split(Path.VolumeSeparatorChar, 2)[1];
                    foreach (var d in GetAvailableRecordDrives())
                    {
                        // The root C:\ splits to C, which is then rejoined with the separator and
                        // the remainder of the path that has no drive.
                        string driveRoot = d.RootDirectory.FullName.Split(Path.VolumeSeparatorChar)[0];
                        // With includeCapture false, Path.Combine receives an empty second part
                        // and returns the first path unchanged.
                        string pathForThisDrive = Path.Combine(driveRoot + Path.VolumeSeparatorChar + pathWithoutDrive, includeCapture ? "Capture" : string.Empty);
                        bool alreadyContainsEquivalentPath = false;
                        foreach (var alreadyAdded in ret)
                        {
                            if (string.Compare(pathForThisDrive, alreadyAdded, true) == 0)
                            {
                                alreadyContainsEquivalentPath = true;
                            }
                        }
                        if (!alreadyContainsEquivalentPath)
                        {
                            if (includeNonexistentDirectories || Directory.Exists(pathForThisDrive))
                            {
                                ret.Add(pathForThisDrive);
                            }
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Same expansion as the synchronous version, but the drive list is fetched again for each
        /// registered path, and existence checks run on the thread pool. Cancellation is checked
        /// before each path and each drive and throws OperationCanceledException.
        /// </summary>
        public static async Task<List<string>> GetAllRecordDirectoriesAsync(ShortcutType shortcutType, bool includeNonexistentDirectories = true, bool includeCapture = true, bool onlyNetworkDrives = false, CancellationToken ct = default)
        {
            List<string> ret = new();
            int index = (int)shortcutType;
            if (m_DirList.ContainsKey(index))
            {
                foreach (string path in m_DirList[index])
                {
                    ct.ThrowIfCancellationRequested();
                    string pathWithoutDrive = path.Split(Path.VolumeSeparatorChar, 2)[1];
                    foreach (var d in await GetAvailableRecordDrivesAsync(onlyNetworkDrives, ct))
                    {
                        ct.ThrowIfCancellationRequested();
                        string driveLetter = d.RootDirectory.FullName.Split(Path.VolumeSeparatorChar)[0];
                        string pathForThisDrive = Path.Combine(driveLetter + Path.VolumeSeparatorChar + pathWithoutDrive, includeCapture ? "Capture" : string.Empty);
                        bool alreadyContainsEquivalentPath = false;
                        foreach (var alreadyAdded in ret)
                        {
                            if (string.Compare(pathForThisDrive, alreadyAdded, true) == 0)
                            {
                                alreadyContainsEquivalentPath = true;
                            }
                        }
                        if (!alreadyContainsEquivalentPath)
                        {
                            if (includeNonexistentDirectories || await DirectoryExistsAsync(pathForThisDrive, ct))
                            {
                                ret.Add(pathForThisDrive);
                            }
                        }
                    }
                }
            }
            return ret;
        }

        public static async Task<List<DriveInfo>> GetAvailableRecordDrivesAsync(bool onlyNetworkDrives = false, CancellationToken ct = default)
        {
            List<DriveInfo> writableDrives = new();
            // UseWMI chooses which DiskManager query lists the ready drives; both queries receive
            // the same arguments.
            if (DiskManager.Inst.UseWMI)
            {
                writableDrives = await DiskManager.Inst.GetReadyDrivesWMIAsync(0, false, true, onlyNetworkDrives, ct);
            }
            else
            {
                writableDrives = await DiskManager.Inst.GetReadyDrivesAsync(0, false, true, onlyNetworkDrives, ct);
            }
            return writableDrives;
        }
        public static async Task<bool> DirectoryExistsAsync(string path, CancellationToken ct = default)
        {
            // The token only stops the task from starting; once Directory.Exists is running, it
            // completes.
            return await Task.Run(() => Directory.Exists(path), ct);
        }
        public static List<DriveInfo> GetAvailableRecordDrives()
        {
            return DiskManager.Inst.GetWritableDrives(0, false, true);
        }
        /// <summary>
        /// Returns the root of the first registered path, such as D:\ for D:\Media\Clips\, or null
        /// when nothing is registered or the first entry is empty.
        /// </summary>
        public static string GetDrive(ShortcutType tag)
        {
            var index = (int)tag;
            if (m_DirList.ContainsKey(index))
            {
                if (m_DirList[index].Count > 0 && !string.IsNullOrEmpty(m_DirList[index][0]))
                {
                    return Path.GetPathRoot(m_DirList[index][0]);
                }
            }
            return null;
        }

        /// <summary>
        /// Gathers each media type's directories with the session name appended, plus the session's
        /// own folder. It then adds the first Clips directory re-rooted onto each writable drive
        /// whose root differs from the Sessions root and from roots already added. Example: with
        /// Clips at D:\Media\Clips\, Sessions on D: and drives C: and D:, only C:\Media\Clips\ is
        /// added. Duplicates in the first part are kept.
        /// </summary>
        public static string[] GetSessionSearchPaths(string sessionName)
        {
            List<string> dirPaths = new();
            dirPaths.AddRange(GetDirectories(ShortcutType.Clips).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.Titles).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.Audio).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.Stills).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.Transitions).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.VirtualSets).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.OverlayEffects).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.LiveTextProjects).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.AnimationStores).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.FramebufferAnimations).Select(dir => dir + sessionName));
            dirPaths.AddRange(GetDirectories(ShortcutType.WatchFolder).Select(dir => dir + sessionName));
            dirPaths.Add(GetFirstDirectory(ShortcutType.Sessions) + sessionName);

            List<string> drivePaths = new();
            foreach (var drive in GetAvailableRecordDrives())
            {
                bool directoryExists = false;
                string driveLetter = drive.RootDirectory.FullName.Split(Path.VolumeSeparatorChar)[0];
                // If no Clips directory is registered, GetFirstDirectory returns an empty string,
                // and indexing [1] after Split throws.
                string pathWithoutDrive = GetFirstDirectory(ShortcutType.Clips).Split(Path.VolumeSeparatorChar, 2)[1];
                string existingPath = driveLetter + Path.VolumeSeparatorChar + pathWithoutDrive;

                directoryExists = string.Compare(Path.GetPathRoot(existingPath), Path.GetPathRoot(GetFirstDirectory(ShortcutType.Sessions)), true) == 0;
                foreach (var s in drivePaths)
                {
                    if (string.Compare(Path.GetPathRoot(existingPath), Path.GetPathRoot(s), true) == 0)
                    {
                        directoryExists = true;
                    }
                }
                if (!directoryExists)
                {
                    drivePaths.Add(existingPath);
                }
            }
            return dirPaths.Concat(drivePaths).ToArray();
        }

        /// <summary>
        /// Requires an active session and answers only for Clips and Stills; any other tag gets an
        /// empty string. D:\Media\Clips\ resolves to D:\Media\Clips\Capture\, because GetFullPath
        /// drops the "./" segment and normalizes the slashes.
        /// </summary>
        public static string GetCaptureDirectory(ShortcutType tag)
        {
            if (!string.IsNullOrEmpty(SessionHandler.GetSessionHandler().GetSessionName()))
            {
                if (tag == ShortcutType.Clips || tag == ShortcutType.Stills)
                {
                    if (m_DirList[(int)tag] != null && m_DirList[(int)tag].FirstOrDefault() != null)
                    {
                        return Path.GetFullPath(m_DirList[(int)tag].FirstOrDefault() + "./Capture/");
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Like GetCaptureDirectory but for four types, and the session name is joined directly
        /// onto the first directory before "./Capture/".
        /// </summary>
        public static string Get3PlayCaptureDirectory(ShortcutType tag)
        {
            if (!string.IsNullOrEmpty(SessionHandler.GetSessionHandler().GetSessionName()))
            {
                if (tag == ShortcutType.Clips || tag == ShortcutType.Stills || tag == ShortcutType.Audio || tag == ShortcutType.Titles)
                {
                    if (m_DirList[(int)tag] != null && m_DirList[(int)tag].FirstOrDefault() != null)
                    {
                        return Path.GetFullPath(m_DirList[(int)tag].FirstOrDefault() + SessionHandler.GetSessionHandler().GetSessionName() + "./Capture/");
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Same session and type rules as the 3Play capture helper, resolving the first directory
        /// plus Import without the session name.
        /// </summary>
        public static string GetImportDirectory(ShortcutType tag)
        {
            if (!string.IsNullOrEmpty(SessionHandler.GetSessionHandler().GetSessionName()))
            {
                if (tag == ShortcutType.Clips || tag == ShortcutType.Stills || tag == ShortcutType.Audio || tag == ShortcutType.Titles)
                {
                    if (m_DirList[(int)tag] != null && m_DirList[(int)tag].FirstOrDefault() != null)
                    {
                        return Path.GetFullPath(m_DirList[(int)tag].FirstOrDefault() + "./Import/");
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The session-named Import path is created on disk when missing, so a call has a
        /// file-system side effect and can throw for an unwritable location.
        /// </summary>
        public static string Get3PlayImportDirectory(ShortcutType tag)
        {
            if (!string.IsNullOrEmpty(SessionHandler.GetSessionHandler().GetSessionName()))
            {
                if (tag == ShortcutType.Clips || tag == ShortcutType.Stills || tag == ShortcutType.Audio || tag == ShortcutType.Titles)
                {
                    if (m_DirList[(int)tag] != null && m_DirList[(int)tag].FirstOrDefault() != null)
                    {
                        string fullpath = Path.GetFullPath(m_DirList[(int)tag].FirstOrDefault() + SessionHandler.GetSessionHandler().GetSessionName() + "./Import/");
                        if (!Directory.Exists(fullpath))
                        {
                            Directory.CreateDirectory(fullpath);
                        }
                        return fullpath;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the first registered path as stored, without GetFullPath normalization, for four
        /// media types and Sessions.
        /// </summary>
        public static string GetShareDirectory(ShortcutType tag)
        {
            if (!string.IsNullOrEmpty(SessionHandler.GetSessionHandler().GetSessionName()))
            {
                if (tag == ShortcutType.Clips ||
                    tag == ShortcutType.Stills ||
                    tag == ShortcutType.Audio ||
                    tag == ShortcutType.Titles ||
                    tag == ShortcutType.Sessions)
                {
                    if (m_DirList[(int)tag] == null || m_DirList[(int)tag].Count < 1)
                        return string.Empty;

                    return m_DirList[(int)tag].First();
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Combines the first Clips directory with Encodings\; with no Clips entry that directory
        /// is an empty string, and the result is the relative path Encodings\.
        /// </summary>
        public static string GetSavedStreamsDirectory()
        {
            string toReturn = "";

            if (GetFirstDirectory(ShortcutType.Clips) != null)
                toReturn = Path.Combine(GetFirstDirectory(ShortcutType.Clips), "Encodings\\");


            return toReturn;
        }
        /// <summary>
        /// Matches exact lowercase names case-sensitively; any other text, including null, maps to
        /// Error, and members such as Recent, MyMedia and WebSites have no name here.
        /// </summary>
        public static ShortcutType GetShortcutType(string c_style_string)
        {
            if (c_style_string == "clips")
                return ShortcutType.Clips;
            else if (c_style_string == "titles")
                return ShortcutType.Titles;
            else if (c_style_string == "stills")
                return ShortcutType.Stills;
            else if (c_style_string == "audio")
                return ShortcutType.Audio;
            else if (c_style_string == "virtualsets")
                return ShortcutType.VirtualSets;
            else if (c_style_string == "transitions")
                return ShortcutType.Transitions;
            else if (c_style_string == "overlay_effects")
                return ShortcutType.OverlayEffects;
            else if (c_style_string == "config_files")
                return ShortcutType.ConfigFiles;
            else if (c_style_string == "sessions")
                return ShortcutType.Sessions;
            else if (c_style_string == "sessions_backups")
                return ShortcutType.SessionsBackups;
            else if (c_style_string == "livetext_projects")
                return ShortcutType.LiveTextProjects;
            else if (c_style_string == "animation_stores")
                return ShortcutType.AnimationStores;
            else if (c_style_string == "framebuffer_animations")
                return ShortcutType.FramebufferAnimations;
            else if (c_style_string == "borders")
                return ShortcutType.Borders;
            else if (c_style_string == "watch_folder")
                return ShortcutType.WatchFolder;
            else if (c_style_string == "bin32")
                return ShortcutType.Bin32;
            else if (c_style_string == "live_graphics_effects")
                return ShortcutType.LiveGraphicsEffects;
            else if (c_style_string == "lens_flares")
                return ShortcutType.LensFlares;
            else if (c_style_string == "watch_folder_datalink")
                return ShortcutType.DataLinkWatch;
            else if (c_style_string == "cache_inputs")
                return ShortcutType.CacheInputs;
            else if (c_style_string == "web_files")
                return ShortcutType.WebPages;
            else
                return ShortcutType.Error;
        }

        /// <summary>
        /// Handlers run before m_DirsSet becomes true, so IsDirectoriesSet called from a handler
        /// still returns false.
        /// </summary>
        public static void InvokeDirectoriesSet(object sender)
        {
            if (DirectoriesSet != null)
                DirectoriesSet.Invoke(sender, new System.EventArgs());
            m_DirsSet = true;
        }
    }
}
