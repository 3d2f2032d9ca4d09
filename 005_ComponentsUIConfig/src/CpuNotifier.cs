/*
 * Samples total processor usage on a timer and posts tiered notifications when it rises above 70,
 * 80 or 90 percent. The constructor hands off to InitializePerformanceCounters, which builds the
 * counter and the timer inside a thread-pool task. From then on, each timer tick stores a fresh
 * sample in cpuPercentageUsed, and GetCpuPercentageUsed returns that value. The tick handler
 * remembers the level of the last warning and the time spent below the warning bands, so a band is
 * announced once when it is entered rather than on every tick. Dispose releases the timer and the
 * counter.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Components.UI.Config
{
    public sealed class CpuNotifier : IDisposable
    {
        #region Range 0001→0100: *** FIELDS ***: InTurn indenting methods

        PerformanceCounter _CpuCounter;
        Timer _CpuTimer;
        /// <summary>
        /// Latest sample in percent; it stays 0 until the first tick has run.
        /// </summary>
        float cpuPercentageUsed = 0;
        /// <summary>
        /// Milliseconds accumulated on ticks at or below the medium threshold; reset to 0 whenever
        /// a warning is posted, and compared with the forced-update interval.
        /// </summary>
        double _MsSinceLastWarning = 0;
        double _FrequencyMilliseconds;
        /// <summary>
        /// CPU percentage that produced the last posted warning, or 0 after any tick at or below
        /// the medium threshold; the tick handler compares it with the band limits to tell which
        /// band was last announced.
        /// </summary>
        float _LastCpuWarningLevel = 0;

        #endregion Range 0001→0100: *** FIELDS ***: InTurn indenting methods

        #region Range 0101→0200: *** PROPERTIES ***: Consistent naming

        /// <summary>
        /// In minutes; the tick handler converts it to 60 * 60 * 1000 = 3,600,000 ms.
        /// </summary>
        public const int MinutesBetweenForcedUpdates = 60;
        public const double CpuWarningMedium = 70.0;
        public const double CpuWarningHigh = 80.0;
        public const double CpuWarningSevere = 90.0;

        #endregion Range 0101→0200: *** PROPERTIES ***: Consistent naming

        #region Range 0201→0300: *** CONSTRUCTORS ***: By Access Sequence
        /// <summary>
        /// Returns before the counter and timer exist, because their creation is awaited inside an
        /// async void method.
        /// </summary>
        public CpuNotifier(double frequencyMilliseconds)
        {
            InitializePerformanceCounters(frequencyMilliseconds);
        }
        #endregion Range 0201→0300: *** CONSTRUCTORS ***: By Access Sequence
        #region Range 0301→0400: *** GET-SET ***: Disposal and Garbage Collection

        #endregion Range 0301→0400: *** GET-SET ***: Disposal and Garbage Collection

        #region Range 0601→0700: *** DELEGATES AND EVENTS ***: Naming, Arguments, Layout
        #endregion Range 0601→0700: *** DELEGATES AND EVENTS ***: Naming, Arguments, Layout

        #region Range 1001→2000: *** METHODS *** (Sub-Grouped By Commonality)

        #region Region    **** 07.  PUBLIC METHODS ****: InTurn Initialization
        public async void InitializePerformanceCounters(double frequencyMilliseconds)
        {
            // The method returns to its caller at this await, so ticks begin only after the task
            // has created both the counter and the timer.
            await Task.Run(() =>
            {
                try
                {
                    _CpuCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                    _FrequencyMilliseconds = frequencyMilliseconds;
                    // System.Timers.Timer throws for an interval of zero or less, and that
                    // exception lands in the catch below just like a counter failure.
                    _CpuTimer = new Timer(frequencyMilliseconds);
                    // Elapsed is raised on a thread-pool thread, so OnCpuTimerTick runs off the
                    // caller's thread.
                    _CpuTimer.Elapsed += OnCpuTimerTick;
                    _CpuTimer.Start();
                }
                catch (Exception e)
                {
                    // Failure is reported as a low-priority notification; no timer is started, so
                    // no samples are ever taken.
                    NotificationSystem.Instance.AddMessage("Windows Performance Handler failed to start: " + e.ToString(), PriorityLevel.Low, false, false);
                }
            });
        }
        #endregion Region    **** 01.  PUBLIC METHODS ****: InTurn Initialization
        #region Region    **** 08.  PUBLIC METHODS ****: Setters

        #endregion Region    **** 3.1  PUBLIC METHODS ****: Setters

        #region Region    **** 08.  PUBLIC METHODS ****: Getters
        public float GetCpuPercentageUsed()
        {
            return cpuPercentageUsed;
        }
        #endregion Region    **** 08.  PUBLIC METHODS ****: Getters

        #region Region    **** 10.  PRIVATE AND PROTECTED METHODS ****: Utility

        #endregion Region    **** 4.1  PRIVATE AND PROTECTED METHODS ****: Utility

        #region Region    **** 11.  PRIVATE AND PROTECTED METHODS ****: Event Handlers
        void OnCpuTimerTick(object sender, ElapsedEventArgs e)
        {
            // For a rate counter such as % Processor Time the first NextValue returns 0, so the
            // first tick never warns.
            cpuPercentageUsed = _CpuCounter.NextValue();

            // True once more than an hour of quiet ticks has accrued, which lets a band post again
            // even if the last warning was in that same band.
            bool updateNow = (_MsSinceLastWarning > MinutesBetweenForcedUpdates * 60 * 1000);

            // Bands are checked from highest down. Trace: samples 85, 92, 88, 87 post High, then
            // Critical, then High again (the last level 92 is above 90), then nothing (the last
            // level 88 is already in the 80–90 band).
            if (cpuPercentageUsed > CpuWarningSevere)
            {
                if (_LastCpuWarningLevel <= CpuWarningSevere || updateNow)
                {
                    NotificationSystem.Instance.AddMessage("CPU usage Critical. System currently using " + cpuPercentageUsed.ToString("N1") + "% CPU.", PriorityLevel.High, false, false);

                    _LastCpuWarningLevel = cpuPercentageUsed;
                    _MsSinceLastWarning = 0;
                }
            }
            else if (cpuPercentageUsed > CpuWarningHigh)
            {
                // Posts when rising into this band (last level ≤ 80) or when falling from the
                // severe band (last level > 90).
                if ((_LastCpuWarningLevel <= CpuWarningHigh || _LastCpuWarningLevel > CpuWarningSevere) || updateNow)
                {
                    NotificationSystem.Instance.AddMessage("CPU usage High. System currently using " + cpuPercentageUsed.ToString("N1") + "% CPU.", PriorityLevel.Medium, false, false);

                    _LastCpuWarningLevel = cpuPercentageUsed;
                    _MsSinceLastWarning = 0;
                }
            }
            else if (cpuPercentageUsed > CpuWarningMedium)
            {
                // Posts when rising into this band (last level ≤ 70) or when falling from a higher
                // band (last level > 80).
                if ((_LastCpuWarningLevel <= CpuWarningMedium || _LastCpuWarningLevel > CpuWarningHigh) || updateNow)
                {
                    NotificationSystem.Instance.AddMessage("CPU usage Significant. System currently using " + cpuPercentageUsed.ToString("N1") + "% CPU.", PriorityLevel.Low, false, false);

                    _LastCpuWarningLevel = cpuPercentageUsed;
                    _MsSinceLastWarning = 0;
                }
            }
            else
            {
                // Only quiet ticks accrue time; clearing the last level makes the next crossing of
                // 70 post a message again.
                _MsSinceLastWarning += _FrequencyMilliseconds;
                _LastCpuWarningLevel = 0;
            }
        }

        #endregion Region    **** 11.  PRIVATE AND PROTECTED METHODS ****: Event Handlers

        #region Range 3001→3100: *** INTERFACE METHODS ***

        public void Dispose()
        {
            // Null-conditional because initialization may have failed or may not have finished.
            _CpuTimer?.Dispose();
            _CpuCounter?.Dispose();
        }
        #endregion Range 3001→3100: *** INTERFACE METHODS ***

        #endregion Range 1001→2000: *** METHODS *** (Sub-Grouped By Commonality)
    }
}
