using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Framework.UI
{
    /// <summary>
    /// Helper class for deferring an action after a specified amount of time
    /// </summary>
    /// <typeparam name="T">Data type</typeparam>
    public class DeferAction<T> : IDisposable
    {
        /// <summary>
        /// Action data
        /// </summary>
        T m_Data;

        /// <summary>
        /// Actual timer object
        /// </summary>
        Timer m_Timer;

        /// <summary>
        /// Is deferral timing ongoing
        /// </summary>
        bool m_TimerTiming = false;

        private bool isDisposed = false;

        /// <summary>
        /// Creates new Defer helper
        /// </summary>
        /// <param name="action">Action to perform</param>
        /// <param name="priority">Dispatcher priority if you're using different thread</param>
        /// <param name="UseInvoke">True to perform action with .Invoke(), false to perform action with .BeginInvoke()</param>
        public DeferAction(Action<T> action, DispatcherPriority priority = DispatcherPriority.Normal, bool UseInvoke = false)
        {
            // Create timer with no timing and action to perform when time elapsed
            m_Timer = new Timer(o =>
            {
                // Without a current Application the action is dropped and IsCurrentlyDeferring
                // keeps returning true.
                if (Application.Current != null)
                {
                    if (UseInvoke)
                    {
                        // Invoke holds the timer thread until the action finishes on the
                        // dispatcher. BeginInvoke only queues it, so the flag below is cleared
                        // before the action runs.
                        Application.Current.Dispatcher.Invoke(action, priority, new object[] { m_Data });
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(action, priority, new object[] { m_Data });
                    }
                    m_TimerTiming = false;
                }
            });
        }

        /// <summary>
        /// Defers action
        /// </summary>
        /// <param name="delay">Delay</param>
        /// <param name="newData">New data for action</param>
        /// <returns>True if deferred</returns>
        public bool Defer(TimeSpan delay, T newData)
        {
            // Calling Defer again before the timer fires replaces the data and restarts the delay,
            // so only the last call's data is delivered.
            m_Data = newData;
            // Set before Change, so a zero delay that fires at once still ends with the flag
            // cleared.
            m_TimerTiming = true;
            // change the delay of the timer firing: (once, and not at intervals)
            return m_Timer.Change(delay, TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Is action currently deferring?
        /// </summary>
        /// <returns>True if defer timing is ongoing</returns>
        public bool IsCurrentlyDeferring()
        {
            // Reports false once disposed.
            if (m_Timer == null) { return false; }
            return m_TimerTiming;
        }

        #region IDisposable Members

        // Protected implementation of Dispose pattern. 
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            // On the finalizer path the timer is left to its own finalization.
            if (disposing)
            {
                // Free any other managed objects here. 
                if (m_Timer != null)
                {
                    m_Timer.Dispose();
                    m_Timer = null;
                }
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DeferAction() { Dispose(false); }
        #endregion IDisposable Members
    }

    /// <summary>
    /// Same as DeferAction&lt;T&gt;, with two values delivered in one call.
    /// </summary>
    public class DeferAction<T, U> : IDisposable
    {
        /// <summary>
        /// Action data
        /// </summary>
        T m_Data;
        U m_UData;

        /// <summary>
        /// Actual timer object
        /// </summary>
        Timer m_Timer;

        /// <summary>
        /// Is deferral timing ongoing
        /// </summary>
        bool m_TimerTiming = false;

        private bool isDisposed = false;

        /// <summary>
        /// Creates new Defer helper
        /// </summary>
        /// <param name="action">Action to perform</param>
        /// <param name="priority">Dispatcher priority if you're using different thread</param>
        /// <param name="UseInvoke">True to perform action with .Invoke(), false to perform action with .BeginInvoke()</param>
        public DeferAction(Action<T, U> action, DispatcherPriority priority = DispatcherPriority.Normal, bool UseInvoke = false)
        {
            // Create timer with no timing and action to perform when time elapsed
            m_Timer = new Timer(o =>
            {
                // As in DeferAction<T>, with no current Application the call is dropped and the
                // flag stays set.
                if (Application.Current != null)
                {
                    if (UseInvoke)
                    {
                        Application.Current.Dispatcher.Invoke(action, priority, new object[] { m_Data, m_UData });
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(action, priority, new object[] { m_Data, m_UData });
                    }
                    m_TimerTiming = false;
                }
            });
        }

        public bool Defer(TimeSpan delay, T newData, U newUData)
        {
            // A later call replaces both values and restarts the delay.
            m_Data = newData;
            m_UData = newUData;
            m_TimerTiming = true;
            // change the delay of the timer firing: (once, and not at intervals)
            return m_Timer.Change(delay, TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Is action currently deferring?
        /// </summary>
        /// <returns>True if defer timing is ongoing</returns>
        public bool IsCurrentlyDeferring()
        {
            if (m_Timer == null) { return false; }
            return m_TimerTiming;
        }

        #region IDisposable Members

        // Protected implementation of Dispose pattern. 
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
                return;

            if (disposing)
            {
                // Free any other managed objects here. 
                if (m_Timer != null)
                {
                    m_Timer.Dispose();
                    m_Timer = null;
                }
            }

            isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DeferAction() { Dispose(false); }
        #endregion IDisposable Members
    }
}
