/*
 * Finds the machine's drives, filters them by type, readiness, free space and whether they hold
 * the system drive or the application root, and tells listeners when the filtered set changes; it
 * can also eject a drive by running an external RemoveDrive.exe. One shared instance is made by
 * InitDiskManager or lazily by Inst. Construction starts an asynchronous query into m_drives, and
 * an optional 3-second DispatcherTimer re-runs that query, raising DiskEnumEvent when the drive
 * names differ. The query reads drives through WMI or DriveInfo.GetDrives, chosen once from a
 * registry value, and both paths share a static 20-second raw-list cache guarded by a static
 * semaphore. A separate writable-drive path keeps a static name-to-flag dictionary and a
 * per-instance list, rescanned when older than 20 seconds, and bounds its IsReady probes with
 * timeouts so a drive that does not answer cannot stall the caller past them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using FrameWork.Win32Utilities;
using Framework.UI;

namespace Components.UI.Config.Config2
{
    /// <summary>
    /// This class wraps a singleton class to manage system drive discovery/eject/notification duties.
    /// </summary>
    public class DiskManager
    {
        /// <summary>
        /// Raw drive list shared by GetReadyDrivesAsync and GetReadyDrivesWMIAsync across all
        /// instances; whichever method refreshed it last supplies the list the other filters until
        /// _cacheDuration passes. Null means it has not been loaded yet.
        /// </summary>
        private static List<DriveInfo> _cachedDrives;
        /// <summary>
        /// Age in seconds after which the writable-drive cache and dictionary are rescanned, read
        /// on every call by GetWritableDrives and GetWritableDrivesAsync. _cacheDuration copies
        /// this value once when the type is initialised, so changing it later does not alter the
        /// ready-drive cache.
        /// </summary>
        public static int MinSecondsBetweenWritableDriveTests = 20;
        /// <summary>
        /// Wait limit for the pool-thread IsReady probe in the synchronous GetWritableDrives; a
        /// drive that does not answer within it counts as not ready.
        /// </summary>
        public static int MillisecondTimeOutForDriveReadyQuery = 2000;
        /// <summary>
        /// Seconds between timer ticks, also the cancellation budget set by ResetTokenSrcWithTimer
        /// and the default wait before RunGetDrivesWithSelfDestruct ends the process.
        /// </summary>
        const int SecTimerInterval = 3;
        public const int cMinSecondsBetweenWritableDriveTests = 3;
        #region Drive Write Test Async

        #region Private Variable
        /// <summary>
        /// Time _cachedDrives was last loaded; together with the null check it forces the first
        /// load.
        /// </summary>
        private static DateTime _lastUpdate = DateTime.MinValue;
        /// <summary>
        /// Guards _cachedDrives and _lastUpdate. Being static, it serialises both ready-drive
        /// queries across all instances, and a count of one makes it a lock that can be held across
        /// awaits.
        /// </summary>
        private static readonly SemaphoreSlim _semaphore = new(1, 1);
        /// <summary>
        /// Fixed at 20 seconds, because static initialisers run in textual order and
        /// MinSecondsBetweenWritableDriveTests is set above this line.
        /// </summary>
        private static readonly TimeSpan _cacheDuration = TimeSpan.FromSeconds(MinSecondsBetweenWritableDriveTests);
        #endregion
        #region Private Methods
        #endregion

        #endregion

        #region Drive Write Test
        /// <summary>
        /// Static map from a drive name such as "E:\" to a writable flag, shared by every instance.
        /// Entries are dropped when a drive disappears, and a newly seen drive is recorded as true
        /// without any write being attempted.
        /// </summary>
        private static Dictionary<string, bool> m_DriveWritabilityDictionary = new Dictionary<string, bool>();
        #endregion

        #region Private Variables
        /// <summary>
        /// Filter settings for the constructor and timer queries; m_b_min_gig is a free-space floor
        /// in whole gigabytes. Only the two-argument constructor and AllowSystemDrive change them.
        /// </summary>
        private bool m_b_fixed_drives_only = true;
        private bool m_b_allow_network_drives = true;
        private bool m_b_allow_system_drive = false;
        private long m_b_min_gig = 32;
        /// <summary>
        /// Last filtered result from the constructor or a timer tick; it is replaced as a whole
        /// rather than edited, and GetDrives hands it out.
        /// </summary>
        private List<DriveInfo> m_drives = new List<DriveInfo>();
        /// <summary>
        /// Drives that passed the readiness probes in the last writable-drive rescan; filtered
        /// again on every call.
        /// </summary>
        private List<DriveInfo> m_CachedWriteableDrives = new List<DriveInfo>();
        /// <summary>
        /// Time of the last writable-drive rescan; MinValue forces a rescan on the next call, which
        /// ClearCache relies on.
        /// </summary>
        private DateTime m_LastDriveQuery = DateTime.MinValue;
        /// <summary>
        /// Per-instance lock used only by GetWritableDrivesAsyncLocked, separate from the static
        /// _semaphore.
        /// </summary>
        private SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Source of the token for the current timer query; replaced on every tick.
        /// </summary>
        private CancellationTokenSource _ctGetWrtDrvs = new CancellationTokenSource();
        private DispatcherTimer m_timer;
        private static DiskManager ms_Instance = null;
        /// <summary>
        /// These two are matched as substrings of drive names to keep the system drive and the
        /// drive holding the application out of results unless AllowSystemDrive is set. For
        /// example, with SystemDrive "C:" and the application under D:\App, m_appRoot is "D:\" and
        /// both C:\ and D:\ are excluded.
        /// </summary>
        private static string m_systemDrive = Environment.GetEnvironmentVariable("SystemDrive");
        private static string m_appRoot = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Root.ToString();
        #endregion

        #region Public Method

        /// <summary>
        /// Chosen once in ctor from the registry; selects WMI or DriveInfo.GetDrives for the
        /// constructor and timer queries.
        /// </summary>
        public bool UseWMI { get; set; }

        public DiskManager()
        {
            // The returned task is discarded, so the constructor returns as soon as ctor reaches
            // its first pending await. m_drives may still be empty then; callers should wait for
            // InitialEnumerationComplete or check HasCompletedInitialEnumeration.
            _ = ctor();
        }
        public DiskManager(bool b_fixed_only, long min_gig)
        {
            m_b_fixed_drives_only = b_fixed_only;
            m_b_min_gig = min_gig;
            // The fields must be assigned before ctor runs, because ctor passes them straight to
            // the first query.
            _ = ctor();
        }
        private async Task ctor()
        {
            try
            {
                UseWMI = GetOrCreateUseWMIRegistryValue(@"SOFTWARE\Selroto\Feature", "UseWMI", "1");
            }
            catch (Exception ex)
            {
                // Any registry failure, for example lacking write access to HKEY_LOCAL_MACHINE, is
                // logged and WMI is used.
                Utilities.FrameworkDebugOutput(ex.ToString(), "WPF");
                UseWMI = true;
            }
            if (UseWMI)
            {
                var drives = await GetReadyDrivesWMIAsync(m_b_min_gig, m_b_fixed_drives_only, m_b_allow_network_drives);
                m_drives = drives;
            }
            else
            {
                var drives = await GetReadyDrivesAsync(m_b_min_gig, m_b_fixed_drives_only, m_b_allow_network_drives);
                m_drives = drives;
            }
            
            // Set and raised only after m_drives holds the first result; if the query throws,
            // neither happens.
            HasCompletedInitialEnumeration = true;
            InitialEnumerationComplete?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the key under HKEY_LOCAL_MACHINE, creating it if absent. An existing value counts
        /// as enabled only when its text is exactly "1". A missing value is written with
        /// defaultValue and the method returns true whatever defaultValue is, so a default of "0"
        /// gives true now and false on later reads. A null key returns false.
        /// </summary>
        public static bool GetOrCreateUseWMIRegistryValue(string subKeyPath = @"SOFTWARE\Selroto\Feature",  string valueName = "UseWMI", string defaultValue = "1")
        {
            using var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(subKeyPath, writable: true);
            if (key != null)
            {
                var existingValue = key.GetValue(valueName);

                if (existingValue != null)
                {
                    return existingValue.ToString() == "1";
                }
                else
                {
                    key.SetValue(valueName, defaultValue);
                    return true; // default is now true
                }
            }

            return false;
        }


        /// <summary>
        /// Creates the shared instance only if none exists. A later call, or a call after Inst has
        /// already made a default instance, changes nothing, including whether monitoring starts.
        /// </summary>
        public static void InitDiskManager(bool b_fixed_only, long min_gig, bool b_start_monitoring)
        {
            if (ms_Instance != null)
            {
                return;
            }
            ms_Instance = new DiskManager(b_fixed_only, min_gig);
            if (b_start_monitoring)
            {
                ms_Instance.DriveMonitoring_Start();
            }
        }
        public static DiskManager Inst
        {
            get
            {
                if (ms_Instance == null)
                {
                    // Default instance: fixed drives only and a 32 GB floor; monitoring is not
                    // started.
                    ms_Instance = new DiskManager();
                }
                return ms_Instance;
            }
        }

        public bool AllowSystemDrive
        {
            get
            {
                return m_b_allow_system_drive;

            }
            set
            {
                // The event fires only on a real change and before m_drives is recomputed; the new
                // rule takes effect on the next query, such as the next timer tick, which raises
                // the event again if the list differs.
                if (m_b_allow_system_drive != value)
                {
                    m_b_allow_system_drive = value;
                    SignalDiskEnumEvent();
                }
            }
        }
        /// <summary>
        /// Forces the next writable-drive call to rescan and flag every drive again; the static
        /// ready-drive cache and m_drives are left as they are.
        /// </summary>
        public void ClearCache()
        {
            m_DriveWritabilityDictionary.Clear();
            m_LastDriveQuery = DateTime.MinValue;
        }
        /// <summary>
        /// Synchronous writable-drive query: when the last rescan is too old it rebuilds the
        /// dictionary and m_CachedWriteableDrives, then filters that cache by readiness, dictionary
        /// flag, type, system-drive rule and free space. The first probe per drive waits at most
        /// MillisecondTimeOutForDriveReadyQuery; the later IsReady reads here have no limit.
        /// </summary>
        public List<DriveInfo> GetWritableDrives(long minSizeGBytes, bool fixedDrivesOnly, bool allowNetworkDrives)
        {

            if (m_DriveWritabilityDictionary == null)
            {
                return new List<DriveInfo>();
            }

            // With MinSecondsBetweenWritableDriveTests at 20, a call 25 s after the last rescan
            // refreshes and one 5 s after reuses the cache. The rescan sits outside the try below,
            // so its exceptions reach the caller.
            if (DateTime.Now - m_LastDriveQuery > TimeSpan.FromSeconds(MinSecondsBetweenWritableDriveTests))
            {
                // flush our writeable Location cache
                m_CachedWriteableDrives.Clear();

                List<DriveInfo> drives = DriveInfo.GetDrives().OfType<DriveInfo>().ToList();
                List<string> removal_list = new List<string>();
                // Collects names that are in the dictionary but no longer among the current
                // drives, so an unplugged drive loses its entry.
                foreach (string exist_drive_name in m_DriveWritabilityDictionary.Keys.OfType<string>().ToList())
                {
                    bool drive_exists = false;
                    foreach (DriveInfo new_drive_info in drives)
                    {
                        if (new_drive_info.Name == exist_drive_name)
                        {
                            drive_exists = true;
                            break;
                        }
                    }

                    if (!drive_exists)
                    {
                        removal_list.Add(exist_drive_name);
                    }

                }
                foreach (string drive_name in removal_list)
                {
					if (m_DriveWritabilityDictionary.ContainsKey(drive_name))
						m_DriveWritabilityDictionary.Remove(drive_name);
                }
                foreach (DriveInfo drive in drives)
                {
                    if (drive != null)
                    {
                        bool isDriveReady = false;
                        // Reads IsReady on a pool thread and waits at most
                        // MillisecondTimeOutForDriveReadyQuery. On timeout the result is ignored
                        // and isDriveReady stays false, so the drive counts as not ready even
                        // though the probe may finish later.
                        PerformAndWaitForTaskWithTimeout(_ =>
                        {
                            isDriveReady = drive.IsReady;
                        }, TimeSpan.FromMilliseconds(MillisecondTimeOutForDriveReadyQuery));

                        // A drive that is not ready loses its entry and will be flagged writable
                        // again when it next answers.
                        if (!isDriveReady)
                        {
                            if (m_DriveWritabilityDictionary.ContainsKey(drive.Name))
                                m_DriveWritabilityDictionary.Remove(drive.Name);
                        }
                        else
                        {
                            if (!m_DriveWritabilityDictionary.ContainsKey(drive.Name))
                            {
                                // Added as false and then set to true, so every ready drive seen
                                // for the first time ends up flagged writable.
                                m_DriveWritabilityDictionary.Add(drive.Name, false);
                                try
                                {
                                    m_DriveWritabilityDictionary[drive.Name] = true;
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
                // Builds the cache from a fresh IsReady read, without the timeout used above.
                foreach (DriveInfo drive in drives)
                {
                    if (drive.IsReady)
                        m_CachedWriteableDrives.Add(drive);
                }

                m_LastDriveQuery = DateTime.Now;

            }
            try
            {
                List<DriveInfo> retDrives = new List<DriveInfo>();
                foreach (DriveInfo drive in m_CachedWriteableDrives.ToList())
                {
                    // Readiness is checked again because a drive can go away between rescans, and
                    // the drive must still have a true dictionary entry.
                    if (drive.IsReady &&
						m_DriveWritabilityDictionary.ContainsKey(drive.Name) &&
						m_DriveWritabilityDictionary[drive.Name])
                    {
                        // Fixed always passes, Removable only when fixedDrivesOnly is false,
                        // Network only when allowNetworkDrives is true; every other drive type is
                        // dropped.
                        if (drive.DriveType == DriveType.Fixed ||
                            (drive.DriveType == DriveType.Removable && !fixedDrivesOnly) ||
                            (drive.DriveType == DriveType.Network && allowNetworkDrives))
                        {
                            if (m_b_allow_system_drive || !(drive.Name.Contains(m_appRoot) || drive.Name.Contains(m_systemDrive)))
                            {
                                if (minSizeGBytes > 0)
                                {
                                    // Integer division floors to whole gigabytes, so 31.9 GiB free
                                    // gives 31 and fails a 32 GB floor. A floor of zero or less
                                    // skips the check.
                                    if (drive.AvailableFreeSpace / (1024 * 1024 * 1024) >= minSizeGBytes)
                                    {
                                        retDrives.Add(drive);
                                    }
                                }
                                else
                                {
                                    retDrives.Add(drive);
                                }
                            }
                        }
                    }
                }

                return retDrives;
            }
            catch (Exception e)
            {
                // Any exception while filtering, such as a drive vanishing while its free space is
                // read, is reported, logged with the first nonzero source line in the stack trace
                // (0 when no frame has line information) and answered with an empty list.
                NotificationSystem.Instance.AddMessage("Exception with m_CachedWriteableDrives.", PriorityLevel.Medium, false, false);
                StackTrace st = new StackTrace(e, true);
                int linNumb = 0;
                for (int i = 0; i < st.FrameCount && linNumb < 1; i++)
                {
                    StackFrame sf = st.GetFrame(i);
                    linNumb = sf.GetFileLineNumber();
                }
                Utilities.FrameworkDebugOutput("Exception on Line Number: " + linNumb.ToString(), "WPF");
                Utilities.FrameworkDebugOutput(e.ToString(), "WPF");
            }

            return new List<DriveInfo>();
        }

        // NEW METHOD: Asynchronously returns a list of ready drives meeting certain criteria

        public async Task<List<DriveInfo>> GetReadyDrivesAsync(long minSizeGBytes, bool fixedDrivesOnly, bool allowNetworkDrives, bool onlyNetworkDrives = false, CancellationToken ct = default)
        {
            // The wait comes before the try, so a cancelled wait throws without releasing a slot
            // it never took.
            await _semaphore.WaitAsync(ct); // Acquire the semaphore
            try
            {
                // Reloads the shared raw list when it is missing or older than _cacheDuration.
                // Within those 20 s the list is reused, even if the WMI method loaded it, and only
                // the filter runs again.
                if (_cachedDrives == null || DateTime.Now - _lastUpdate > _cacheDuration)
                {
                    ct.ThrowIfCancellationRequested(); // Check for cancellation before expensive tasks

                    // 1. Use Task.Run to offload the blocking GetDrives() call to the ThreadPool
                    _cachedDrives = await Task.Run(() => DriveInfo.GetDrives().ToList(), ct);
                    _lastUpdate = DateTime.Now;
                }
                // Filtering runs on the pool because IsReady and AvailableFreeSpace query the
                // device; IsReady here has no time limit.
                return await Task.Run(() => _cachedDrives.Where(d =>
                {
                    ct.ThrowIfCancellationRequested(); // Check during iteration

                    bool isReady = false;
                    bool driveTypeMatches = false;
                    bool spaceAvailableMatches = false;
                    bool allowSystemDriveValue = false;
                    try
                    {
                        isReady = d.IsReady;
                        if (isReady)
                        {
                            allowSystemDriveValue = m_b_allow_system_drive || !(d.Name.Contains(m_appRoot) || d.Name.Contains(m_systemDrive));
                            // onlyNetworkDrives overrides the other type flags and accepts Network
                            // drives alone.
                            driveTypeMatches = onlyNetworkDrives ? d.DriveType == DriveType.Network : d.DriveType == DriveType.Fixed || (d.DriveType == DriveType.Removable && !fixedDrivesOnly) || (d.DriveType == DriveType.Network && allowNetworkDrives);
                            // A floor of exactly zero skips the check; otherwise free space is
                            // floored to whole gigabytes, so a negative floor always passes.
                            spaceAvailableMatches = minSizeGBytes == 0 || (d.AvailableFreeSpace / (1024 * 1024 * 1024) >= minSizeGBytes);
                        }
                    }
                    catch (IOException ex)
                    {
                        // An IOException leaves all flags false, so the drive is excluded. Any
                        // other exception, including cancellation, ends the whole query.
                        Utilities.FrameworkDebugOutput(ex.ToString(), "WPF");
                    }

                    return allowSystemDriveValue && isReady && driveTypeMatches && spaceAvailableMatches;
                }).ToList(), ct);
            }
            finally
            {
                _semaphore.Release(); // Release the semaphore
            }
        }

        // NEW METHOD: Asynchronously returns a list of ready drives meeting certain criteria

        public async Task<List<DriveInfo>> GetReadyDrivesWMIAsync(long minSizeGBytes, bool fixedDrivesOnly, bool allowNetworkDrives, bool onlyNetworkDrives = false, CancellationToken ct = default)
        {
            await _semaphore.WaitAsync(ct); // Acquire the semaphore
            try
            {
                if (_cachedDrives == null || DateTime.Now - _lastUpdate > _cacheDuration)
                {
                    ct.ThrowIfCancellationRequested(); // Check for cancellation before expensive tasks

                    // The WMI query already drops disks without a volume name, free space or size,
                    // which is why readiness is taken as given below.
                    _cachedDrives = await GetLogicalDisksAsync(SecTimerInterval, ct);
                    _lastUpdate = DateTime.Now;
                }
                // Unlike the DriveInfo variant, this filter runs on the thread that resumed after
                // the WMI query, while _semaphore is still held.
                return _cachedDrives.Where(d =>
                {
                    ct.ThrowIfCancellationRequested(); // Check during iteration

                    bool isReady = false;
                    bool driveTypeMatches = false;
                    bool spaceAvailableMatches = false;
                    bool allowSystemDriveValue = false;
                    try
                    {
                        isReady = true; // WMI already provides flags, so we do not need to check the condition here.
                        if (isReady)
                        {
                            allowSystemDriveValue = m_b_allow_system_drive || !(d.Name.Contains(m_appRoot) || d.Name.Contains(m_systemDrive));
                            driveTypeMatches = onlyNetworkDrives ? d.DriveType == DriveType.Network : d.DriveType == DriveType.Fixed || (d.DriveType == DriveType.Removable && !fixedDrivesOnly) || (d.DriveType == DriveType.Network && allowNetworkDrives);
                            spaceAvailableMatches = minSizeGBytes == 0 || (d.AvailableFreeSpace / (1024 * 1024 * 1024) >= minSizeGBytes);
                        }
                    }
                    catch (IOException ex)
                    {
                        // AvailableFreeSpace can still throw IOException if the disk stopped
                        // answering after the WMI query; the drive is then excluded.
                        Utilities.FrameworkDebugOutput(ex.ToString(), "WPF");
                    }

                    return allowSystemDriveValue && isReady && driveTypeMatches && spaceAvailableMatches;
                }).ToList();
            }
            finally
            {
                _semaphore.Release(); // Release the semaphore
            }
        }

        /// <summary>
        /// Races DriveInfo.GetDrives against a delay of timeoutInSecs. If the scan finishes first,
        /// its result or exception is returned. If the delay finishes first and ct is cancelled,
        /// OperationCanceledException is thrown; otherwise the process ends with exit code 1, so
        /// the final return is never reached.
        /// </summary>
        public async Task<List<DriveInfo>> RunGetDrivesWithSelfDestruct(int timeoutInSecs = SecTimerInterval, CancellationToken ct = default)
        {
            // Start your actual scanning task
            var getDrivesTask = Task.Run(() =>
            {
                ct.ThrowIfCancellationRequested();
                return DriveInfo.GetDrives().ToList();
            }, ct);

            // Wait for the scan to finish OR the timeout
            // We use Task.Delay as a competitive task
            if (await Task.WhenAny(Task.Delay(TimeSpan.FromSeconds(timeoutInSecs), ct), getDrivesTask) == getDrivesTask)
            {
                return await getDrivesTask; // Success: Returned within timeout
            }
            else
            {
                ct.ThrowIfCancellationRequested();
                // FAILURE: The scan is hanging at a C++ level.
                Utilities.FrameworkDebugOutput($@"Drive retrieval hung. Terminating process...", "MEDIA.BROWSER");

                // NOTE: You cannot 'catch' this OS level freeze. 
                // You must exit the process to satisfy your need.
                Environment.Exit(1);
                return null;
            }
        }
        /// <summary>
        /// Runs a WMI Win32_LogicalDisk query on the pool and turns each DeviceID such as "E:" into
        /// a DriveInfo whose Name is "E:\". This matches the names DriveInfo.GetDrives gives, so
        /// AreDriveListsEqual and the name checks work with either source. Cancellation is checked
        /// once, before the query runs.
        /// </summary>
        public async Task<List<DriveInfo>> GetLogicalDisksAsync(int timeoutInSecs = SecTimerInterval, CancellationToken ct = default)
        {
            return await Task.Run(() =>
            {
                var list = new List<DriveInfo>();
                using (var searcher = new System.Management.ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_LogicalDisk"))
                {
                    ct.ThrowIfCancellationRequested();
                    using (var results = searcher.Get())
                    {
                        foreach (System.Management.ManagementObject disk in results)
                        {
                            // Disks missing any of VolumeName, FreeSpace or Size are skipped.
                            if (disk["VolumeName"] != null && disk["FreeSpace"] != null && disk["Size"] != null)
                            {
                                var name = disk["DeviceID"]?.ToString();
                                if (!string.IsNullOrEmpty(name))
                                {
                                    list.Add(new DriveInfo(name));
                                }
                            }
                            
                        }
                    }
                }
                return list;
            }, ct);
        }

        /// <summary>
        /// This runs in parallel, and is the main call for the various widgets.
        /// </summary>
        /// <param name="minSizeGBytes"></param>
        /// <param name="fixedDrivesOnly"></param>
        /// <param name="allowNetworkDrives"></param>
        /// <returns></returns>
        public async Task<List<DriveInfo>> GetWritableDrivesAsyncLocked(long minSizeGBytes, bool fixedDrivesOnly, bool allowNetworkDrives, CancellationToken ct = default)
        {
            // Serialises calls on this instance so two callers cannot rebuild
            // m_CachedWriteableDrives at once; a cancelled wait throws before the lock is taken.
            await semaphoreSlim.WaitAsync(ct); // Acquire exclusive access
            try
            {
                // Perform the GetWritableDrives logic here
                var returnVal = await GetWritableDrivesAsync(minSizeGBytes, fixedDrivesOnly, allowNetworkDrives, ct);
                return returnVal;
            }
            finally
            {
                semaphoreSlim.Release(); // Release the lock
            }

        }

        /// <summary>
        /// This runs in parallel, and is the main call for the various widgets.
        /// </summary>
        /// <param name="minSizeGBytes"></param>
        /// <param name="fixedDrivesOnly"></param>
        /// <param name="allowNetworkDrives"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        /// 
        private async Task<List<DriveInfo>> GetWritableDrivesAsync(long minSizeGBytes, bool fixedDrivesOnly, bool allowNetworkDrives, CancellationToken ct = default)
        {
            if (m_DriveWritabilityDictionary == null)
            {
                return new List<DriveInfo>(); // return empty if needed dependancies aren't intialized.
            }

            // Async counterpart of GetWritableDrives in which every IsReady probe is bounded by
            // 3000 ms; it is reached through GetWritableDrivesAsyncLocked, which holds the
            // instance lock.
            ct.ThrowIfCancellationRequested();

            // Cancellation anywhere in this rescan reaches the caller. By then
            // m_CachedWriteableDrives is already cleared and m_LastDriveQuery is unchanged, so the
            // next call rescans.
            if (DateTime.Now - m_LastDriveQuery > TimeSpan.FromSeconds(MinSecondsBetweenWritableDriveTests))
            {
                // start of Query
                // flush our writeable Location cache
                m_CachedWriteableDrives.Clear();

                // Returns only drives whose IsReady answered within 3 s, probed one after another,
                // so n unresponsive drives delay this by about n × 3 s.
                var drives = await GetDrivesAsync(ct);               
                List<string> removal_list = new List<string>();
                // Iterate through the dictionary keys to locate stale drive names (this is an easy method to handle drive removed all cases)
                foreach (string exist_drive_name in m_DriveWritabilityDictionary.Keys.OfType<string>().ToList())
                {
                    ct.ThrowIfCancellationRequested();

                    bool drive_exists = false;
                    foreach (DriveInfo new_drive_info in drives)
                    {
                        ct.ThrowIfCancellationRequested();

                        if (new_drive_info.Name == exist_drive_name)
                        {
                            drive_exists = true;
                            break;
                        }
                    }

                    if (!drive_exists)
                    {
                        removal_list.Add(exist_drive_name);
                    }

                }
                // Iterate through our stale keys and remove from dictionary
                foreach (string drive_name in removal_list)
                {
                    if (m_DriveWritabilityDictionary.ContainsKey(drive_name))
                        m_DriveWritabilityDictionary.Remove(drive_name);
                }

                // Iterate through all the drives
                foreach (DriveInfo drive in drives)
                {
                    // GetDrivesAsync has already kept only ready drives, so no readiness check is
                    // needed here; each new name is flagged writable.
                    if (drive != null && !m_DriveWritabilityDictionary.ContainsKey(drive.Name))
                    {
                        m_DriveWritabilityDictionary.Add(drive.Name, false);

                        try
                        {
                            m_DriveWritabilityDictionary[drive.Name] = true;
                        }
                        catch
                        { }
                    }
                }

                // we need OS filesystem status check of isReady() call, so this is last.
                foreach (DriveInfo drive in drives)
                {
                    ct.ThrowIfCancellationRequested();
                    // Readiness is probed again here and a third time in the filter below, each
                    // time with its own 3 s limit.
                    bool isReady = await CheckIsReadyWithTimeout(drive, 3000, ct);

                    // Keeps each drive name in the cache at most once.
                    if (isReady && !m_CachedWriteableDrives.Any(d => d.Name == drive.Name))
                    {
                        m_CachedWriteableDrives.Add(drive);
                    }
                }

                m_LastDriveQuery = DateTime.Now;

            }
            try
            {
                List<DriveInfo> retDrives = new List<DriveInfo>();
                foreach (DriveInfo drive in m_CachedWriteableDrives.ToList())
                {
                    // This try catches every exception, so a cancellation here ends in the
                    // notification and an empty list instead of reaching the caller.
                    // CheckIsReadyWithTimeout turns a cancelled probe into false.
                    ct.ThrowIfCancellationRequested();

                    bool isReady = await CheckIsReadyWithTimeout(drive, 3000, ct);
                    if (isReady && 
                        m_DriveWritabilityDictionary.ContainsKey(drive.Name) && m_DriveWritabilityDictionary[drive.Name])
                    {
                        if (drive.DriveType == DriveType.Fixed ||
                            (drive.DriveType == DriveType.Removable && !fixedDrivesOnly) ||
                            (drive.DriveType == DriveType.Network && allowNetworkDrives))
                        {
                            if (m_b_allow_system_drive || !(drive.Name.Contains(m_appRoot) || drive.Name.Contains(m_systemDrive)))
                            {
                                if (minSizeGBytes > 0)
                                {
                                    if (drive.AvailableFreeSpace / (1024 * 1024 * 1024) >= minSizeGBytes)
                                    {
                                        retDrives.Add(drive);
                                    }
                                }
                                else
                                {
                                    retDrives.Add(drive);
                                }
                            }
                        }
                    }
                }

                return retDrives;
            }
            catch (Exception e)
            {
                NotificationSystem.Instance.AddMessage("Exception with m_CachedWriteableDrives.", PriorityLevel.Medium, false, false);
                StackTrace st = new StackTrace(e, true);
                int linNumb = 0;
                for (int i = 0; i < st.FrameCount && linNumb < 1; i++)
                {
                    StackFrame sf = st.GetFrame(i);
                    linNumb = sf.GetFileLineNumber();
                }
                Utilities.FrameworkDebugOutput("Exception on Line Number: " + linNumb.ToString(), "WPF");
                Utilities.FrameworkDebugOutput(e.ToString(), "WPF");
            }

            return new List<DriveInfo>();
        }

        /// <summary>
        /// Enumerates drives and keeps those whose IsReady answers true within 3000 ms. ct is
        /// checked between drives, and a probe already started still waits out its 3 s.
        /// </summary>
        public async Task<IEnumerable<DriveInfo>> GetDrivesAsync(CancellationToken ct = default)
        {
            // Run the synchronous GetDrives method asynchronously
            // and filter to only drives that are ready

            var drives = new List<DriveInfo>();

            foreach (var drive in DriveInfo.GetDrives())
            {
                ct.ThrowIfCancellationRequested();

                if (await IsDriveReadyWithTimeout(drive, 3000))
                {
                    drives.Add(drive);
                }
            }

            return drives;
        }

        /// <summary>
        /// Returns true only when IsReady finishes within timeoutMilliseconds and reports true. A
        /// timeout, a cancelled ct (the delay then finishes first) or an exception from IsReady
        /// yields false, and the probe task is left running on the pool.
        /// </summary>
        public static async Task<bool> IsDriveReadyWithTimeout(DriveInfo drive, int timeoutMilliseconds, CancellationToken ct = default)
        {
            try
            {
                var readyTask = Task.Run(() => drive.IsReady, ct);
                return (await Task.WhenAny(readyTask, Task.Delay(timeoutMilliseconds, ct)) == readyTask) && (await readyTask);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads IsReady on the pool without a time limit. Cancellation takes effect only before
        /// the read starts and then surfaces as OperationCanceledException.
        /// </summary>
        public async Task<bool> IsDriveReadyAsync(DriveInfo driveinfo, CancellationToken ct = default)
        {
            // Check if the drive is ready to access (such as an optical
            // drive with a CD inserted into the drive)
            // Run the synchronous IsReady method asynchronously
            return await Task.Run(() =>
            {
                ct.ThrowIfCancellationRequested();
                return driveinfo.IsReady;
            }, ct);                         
        }
        #region helper
        /// <summary>
        /// Same logic as IsDriveReadyWithTimeout: false on timeout, cancellation or error.
        /// </summary>
        private async Task<bool> CheckIsReadyWithTimeout(DriveInfo drive, int timeoutMs, CancellationToken ct = default)
        {
            try
            {
                var task = Task.Run(() => drive.IsReady, ct);
                if (await Task.WhenAny(task, Task.Delay(timeoutMs, ct)) == task)
                    return await task;
            }
            catch { }
            return false; // timed out
        }
        #endregion
        /// <summary>
        /// This performs a static comparison between disks to determine if they have changed.
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool AreDriveListsEqual(List<DriveInfo> lhs, List<DriveInfo> rhs)
        {
            // Compares names case-insensitively and ignores order. Only lhs names are looked up in
            // rhs, so with duplicates ["C:\", "C:\"] and ["C:\", "D:\"] compare equal.
            if (lhs.Count != rhs.Count)
            {
                return false;
            }
            for (int i = 0; i < lhs.Count; i++)
            {
                string lhsName = lhs[i].Name.ToLower();
                bool found = false;
                for (int j = 0; j < rhs.Count && !found; j++)
                {
                    found = rhs[j].Name.ToLower() == lhsName;
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Ejects the selected p_drive, and returns success or failure.
        /// </summary>
        /// <param name="drive_name"></param>
        /// <returns></returns>
        public bool Eject(string drive_name)
        {
            string AppRootDirectory = @"C:\";
            DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);


            if (di != null)
            {
                AppRootDirectory = di.FullName + @"\";
            }
            // Candidate tool locations in order: RemoveDrive.exe relative to the current working
            // directory, then Utilities and cmd under the application directory, then a path two
            // levels up. The last candidate is used even when it is absent, and Process.Start then
            // throws.
            string fullname = "RemoveDrive.exe";

            if (!System.IO.File.Exists(fullname))
            {
                fullname = AppRootDirectory + @"Utilities\RemoveDrive.exe";
            }

            if (!System.IO.File.Exists(fullname))
            {
                fullname = AppRootDirectory + @"cmd\RemoveDrive.exe";
            }

            if (!System.IO.File.Exists(fullname))
            {
                fullname = AppRootDirectory + @"..\..\Common\Bin\Debug\Utilities\RemoveDrive.exe";
            }

            ProcessStartInfo start_info = new ProcessStartInfo();
            start_info.WindowStyle = ProcessWindowStyle.Hidden;
            start_info.RedirectStandardOutput = true;
            start_info.UseShellExecute = false;
            start_info.CreateNoWindow = true;
            // The tool receives the drive name without backslashes, so "E:\" is passed as "E:".
            start_info.Arguments = drive_name.Replace(@"\", "");
            start_info.FileName = fullname;
            // This later assignment replaces the Hidden style set above.
            start_info.WindowStyle = ProcessWindowStyle.Normal;

            // Blocks until the tool exits. Success means exit code 0; a null process gives false.
            Process process = System.Diagnostics.Process.Start(start_info);
            if (process != null && !process.HasExited)
            {
                process.WaitForExit();
            }

            return (0 == process?.ExitCode);
        }

        /// <summary>
        /// Returns a DriveInfo array of all drives on machine, except System/OS Drive and Floppy Disks.  Only drives that are mounted and ready
        /// will be returned.
        /// </summary>
        /// <returns></returns>
        public List<DriveInfo> GetDrives(bool b_gig_sort)
        {
            // Unsorted, the live m_drives list itself is returned. Because the timer replaces
            // m_drives rather than editing it, a caller sees newer results only by calling again.
            if (!b_gig_sort)
            {
                return m_drives;
            }

            // sort our return data
            List<DriveInfo> sorted_drives = new List<DriveInfo>(m_drives);

            // Sorted copy with the largest free space first; each comparison queries the drives'
            // free space again.
            sorted_drives.Sort(CompareDriveInfoBySpaceAvailable);

            return sorted_drives;
        }

        /// <summary>
        /// Custom comparer that compares on available free space
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static int CompareDriveInfoBySpaceAvailable(DriveInfo a, DriveInfo b)
        {

            if (a.AvailableFreeSpace == b.AvailableFreeSpace)
            {
                return 0;
            }
            // Returning -1 for the larger value orders the list descending, so a drive with 100 GB
            // free sorts before one with 20 GB free.
            if (a.AvailableFreeSpace > b.AvailableFreeSpace)
            {
                return -1;
            }
            return 1;

        }
        #region drive monitoring
        /// <summary>
        /// Starts drive monitoring.  If you chage files, then you need to start monitoring.
        /// </summary>
        public void DriveMonitoring_Start()
        {
            // Only one timer per instance; repeated calls do nothing. A DispatcherTimer ticks on
            // the thread that created it, so this must be called from a thread with a running
            // dispatcher.
            if (m_timer == null)
            {
                m_timer = new DispatcherTimer();
                m_timer.Interval = TimeSpan.FromSeconds(SecTimerInterval);

                m_timer.Tick += OnTimerEvent;
                m_timer.Start();
            }
        }
        /// <summary>
        /// Stops drive monitoring.  When p_timer is stopped, there is no CPU impact, so try not to stop it.
        /// </summary>
        public void DriveMonitoring_Stop()
        {
            if (m_timer == null)
            {
                return;
            }
            // Unsubscribing and clearing the field lets a later DriveMonitoring_Start build a new
            // timer.
            m_timer.Stop();
            m_timer.Tick -= OnTimerEvent;
            m_timer = null;
        }
        /// <summary>
        /// Called when p_timer fires
        /// </summary>
        /// <param name="someobject"></param>
        /// <param name="e"></param>
        public async void OnTimerEvent(object someobject, EventArgs e)
        {
            // Each tick queries with a fresh token that cancels itself after SecTimerInterval and
            // also cancels the previous tick's query if that query is still waiting or filtering.
            // A cancelled query leaves m_drives unchanged. Other exceptions are not caught here.
            List<DriveInfo> drives = null;

            try
            {
                if (UseWMI)
                {
                   drives = await GetReadyDrivesWMIAsync(m_b_min_gig, m_b_fixed_drives_only, m_b_allow_network_drives, ct: ResetTokenSrcWithTimer());
                }
                else
                {
                    drives = await GetReadyDrivesAsync(m_b_min_gig, m_b_fixed_drives_only, m_b_allow_network_drives, ct: ResetTokenSrcWithTimer());
                }
                // Compared by drive name only, so a change in free space alone raises no event.
                if ((drives != null) && AreDriveListsEqual(drives, m_drives))
                {
                    return;
                }
                m_drives = drives;
                SignalDiskEnumEvent();
            }
            // This token source is instanced at OnTimerEvent just in-case this task times out.
            catch (OperationCanceledException)
            {

            }
        }
        #endregion
        /// <summary>
        /// Cancels and disposes the previous source before replacing it, so an older timer query
        /// stops. The new token cancels after 3 s, matching the tick interval.
        /// </summary>
        public CancellationToken ResetTokenSrcWithTimer()
        {
            _ctGetWrtDrvs?.Cancel();
            _ctGetWrtDrvs?.Dispose();
            _ctGetWrtDrvs = new CancellationTokenSource();
            _ctGetWrtDrvs?.CancelAfter(TimeSpan.FromSeconds(SecTimerInterval));
            return _ctGetWrtDrvs.Token;
        }
        public event EventHandler DiskEnumEvent;
        public void SignalDiskEnumEvent()
        {
            // Raised on the timer's thread after a changed result, and on whichever thread sets
            // AllowSystemDrive.
            DiskEnumEvent?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler InitialEnumerationComplete;
        public bool HasCompletedInitialEnumeration { get; private set; } = false;

        #endregion
        /// <summary>
        /// Runs callBack on a pool thread and blocks the caller until it returns or the timeout
        /// passes, returning true only in the first case. The combined delegate runs callBack first
        /// and the completion signal second on the same thread. If callBack throws, the signal is
        /// never set and the wait ends by timeout; a timed-out callback keeps running.
        /// </summary>
        public static bool PerformAndWaitForTaskWithTimeout(WaitCallback callBack, TimeSpan timeout)
        {
            ManualResetEvent taskCompletedEvent = new ManualResetEvent(false);

            // Wrap the original callback to signal completion

            WaitCallback wrappedCallback = (_) =>
            {
                taskCompletedEvent.Set();
            };

            // Queue the task with the wrapped callback
            ThreadPool.QueueUserWorkItem(callBack + wrappedCallback);

            // Wait for task completion or timeout
            return taskCompletedEvent.WaitOne(timeout);
        }
        /// <summary>
        /// Run your task and wait for it to complete within a specified timeout.
        /// </summary>
        public static bool PerformAndWaitForTaskWithTimeout(WaitCallback callBack, object state, TimeSpan timeout)
        {
            // Same as the overload above, except that state is passed to callBack; the completion
            // delegate ignores it.
            ManualResetEvent taskCompletedEvent = new ManualResetEvent(false);

            // Wrap the original callback to signal completion

            WaitCallback wrappedCallback = (_) =>
            {
                taskCompletedEvent.Set();
            };

            // Queue the task with the wrapped callback
            ThreadPool.QueueUserWorkItem(callBack + wrappedCallback, state);

            // Wait for task completion or timeout
            return taskCompletedEvent.WaitOne(timeout);
        }

    }

    /// <summary>
    /// Plain holder for a drive name and the two integer fields m_camA and m_camB, all public and
    /// left at their defaults by the empty constructor; nothing in DiskManager reads or writes it.
    /// </summary>
    public class ShowDrive
    {
        public string m_drive_name;
        public int m_camA;
        public int m_camB;
        public ShowDrive()
        {

        }
    }
}
