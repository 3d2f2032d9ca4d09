using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Framework.UI
{
    /// <summary>
    /// Created this method for defering an event call such as Closed.  Do to the way Closed works on a window
    /// the current method for defering an event call would not work with the Application.Restart when
    /// a window is closing.
    /// </summary>
    public class DeferAction<T, U, V> : IDisposable
    {
        T m_Data;
        U m_UData;
        V m_VData;
        Timer? m_Timer;
        bool m_TimerTiming;
        public DeferAction(Action<T, U, V> action,
                                DispatcherPriority priority = DispatcherPriority.Normal, bool UseInvoke = false)
        {
            // The timer is created without a due time, so nothing fires until Defer arms it. The
            // callback runs on a thread-pool thread and reads the fields only when it fires, so
            // the values from the latest Defer are the ones passed.
            m_Timer = new Timer((o) =>
            {
                // Without a running Application nothing is dispatched, and the flag below is not
                // cleared.
                if (Application.Current != null)
                {
                    if (UseInvoke)
                    {
                        // Invoke holds the timer thread until the action has finished on the UI
                        // thread, so the flag stays set while the action runs.
                        Application.Current.Dispatcher.Invoke(action, priority, [m_Data, m_UData, m_VData]);
                    }
                    else
                    {
                        // BeginInvoke only queues the action, so the flag is cleared before the
                        // action has run.
                        Application.Current.Dispatcher.BeginInvoke(action, priority, [m_Data, m_UData, m_VData]);
                    }
                    m_TimerTiming = false;
                }
            });
        }

        /// <summary>
        /// Returns true if successfully called; false if not.
        /// </summary>
        /// <remarks>
        /// Defers an action until a certain amount of time has passed (delay).  This
        /// call can be made multiple times, but only uses the latest parameter newData.
        /// </remarks>
        public bool Defer(TimeSpan delay, T newData, U newUData, V newVData)
        {
            m_Data = newData;
            m_UData = newUData;
            m_VData = newVData;
            m_TimerTiming = true;
            // A period of -1 makes the timer one-shot. Each call restarts the countdown, so calls
            // within the delay become one call: with a 300 ms delay and calls at 0 and 200 ms, the
            // action runs once, near 500 ms, with the second call's data.
            return m_Timer!.Change(delay, TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Return true if deferring the call.
        /// </summary>
        public bool IsCurrentlyDeferring()
        {    
            // After Dispose this always reports false.
            if (m_Timer == null) { return false; }
            return m_TimerTiming;
        }

        private bool isDisposed = false;
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            // The finalizer passes false and leaves the timer alone, because it may already have
            // been finalized.
            if (disposing && m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DeferAction()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Created this method for defering an event call such as Closed.  Do to the way Closed works on a window
    /// the current method for defering an event call would not work with the Application.Restart when
    /// a window is closing.
    /// </summary>
    public class DeferAction<T, U, V, W> : IDisposable
    {
        T m_Data;
        U m_UData;
        V m_VData;
        W m_WData;
        Timer? m_Timer;
        bool m_TimerTiming;
        public DeferAction(Action<T, U, V, W> action,
                                DispatcherPriority priority = DispatcherPriority.Normal, bool UseInvoke = false)
        {
            // Same scheme as the three-argument version: one-shot, and values are read when the
            // timer fires.
            m_Timer = new Timer((o) =>
            {
                if (Application.Current != null)
                {
                    if (UseInvoke)
                    {
                        // Blocks the timer thread until the action completes.
                        Application.Current.Dispatcher.Invoke(action, priority, [m_Data, m_UData, m_VData, m_WData]);
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(action, priority, [m_Data, m_UData, m_VData, m_WData]);
                    }
                    m_TimerTiming = false;
                }
            });
        }

        /// <summary>
        /// Returns true if successfully called; false if not.
        /// </summary>
        /// <remarks>
        /// Defers an action until a certain amount of time has passed (delay).  This
        /// call can be made multiple times, but only uses the latest parameter newData.
        /// </remarks>
        public bool Defer(TimeSpan delay, T newData, U newUData, V newVData, W newWData)
        {
            m_Data = newData;
            m_UData = newUData;
            m_VData = newVData;
            m_WData = newWData;
            m_TimerTiming = true;
            // Restarts the one-shot countdown; only the last set of values is delivered.
            return m_Timer!.Change(delay, TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Return true if deferring the call.
        /// </summary>
        public bool IsCurrentlyDeferring()
        {    
            if (m_Timer == null) { return false; }
            return m_TimerTiming;
        }

        private bool isDisposed = false;
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing && m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DeferAction()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Created this method for defering an event call such as Closed.  Do to the way Closed works on a window
    /// the current method for defering an event call would not work with the Application.Restart when
    /// a window is closing.
    /// </summary>
    public class DeferAction<T, U, V, W, X> : IDisposable
    {
        T m_Data;
        U m_UData;
        V m_VData;
        W m_WData;
        X m_XData;
        Timer? m_Timer;
        bool m_TimerTiming;
        public DeferAction(Action<T, U, V, W, X> action,
                                DispatcherPriority priority = DispatcherPriority.Normal, bool UseInvoke = false)
        {
            // Same scheme as the three-argument version: one-shot, and values are read when the
            // timer fires.
            m_Timer = new Timer((o) =>
            {
                if (Application.Current != null)
                {
                    if (UseInvoke)
                    {
                        // Blocks the timer thread until the action completes.
                        Application.Current.Dispatcher.Invoke(action, priority, [m_Data, m_UData, m_VData, m_WData, m_XData]);
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(action, priority, [m_Data, m_UData, m_VData, m_WData, m_XData]);
                    }
                    m_TimerTiming = false;
                }
            });
        }

        /// <summary>
        /// Returns true if successfully called; false if not.
        /// </summary>
        /// <remarks>
        /// Defers an action until a certain amount of time has passed (delay).  This
        /// call can be made multiple times, but only uses the latest parameter newData.
        /// </remarks>
        public bool Defer(TimeSpan delay, T newData, U newUData, V newVData, W newWData, X newXData)
        {
            m_Data = newData;
            m_UData = newUData;
            m_VData = newVData;
            m_WData = newWData;
            m_XData = newXData;
            m_TimerTiming = true;
            // Restarts the one-shot countdown; only the last set of values is delivered.
            return m_Timer!.Change(delay, TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Return true if deferring the call.
        /// </summary>
        public bool IsCurrentlyDeferring()
        {    
            if (m_Timer == null) { return false; }
            return m_TimerTiming;
        }

        private bool isDisposed = false;
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            if (disposing && m_Timer != null)
            {
                m_Timer.Dispose();
                m_Timer = null;
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DeferAction()
        {
            Dispose(false);
        }
    }
}
