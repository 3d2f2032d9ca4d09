using System;
using System.Threading;

namespace Framework.UI
{
    /// <summary>
    /// Performs the action on a timer that will only be executed once. The timer can be refreshed
    /// for a given period of time. This DeferredAction was not designed to be used in threads. 
    /// Post the calls into UI thread.
    /// </summary>
    public class DeferredAction : System.IDisposable
    {
        /// <summary>
        /// Create and prepare a threaded timer to execute some action later. 
        /// </summary>
        /// <param name="action">Action to invoke later.</param>
        public static DeferredAction Create<T>(T arg, Action<T> action)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            // The argument is captured once here, so every fire passes this same value, whatever
            // Defer is called with.
            return new DeferredAction(new Action<object>((o) =>
            {
                action(arg);
            }));
        }

        /// <summary>
        /// Create and prepare a threaded timer to execute some action later. Setting the ReverseDefer parameter 
        /// allows the DeferredAction to fire when something happens, and then only allow for another fire when 
        /// another event occurs and the defer time period has passed. This is useful to acheive a function similar
        /// to "BeginInvoke"), but also prevents it from being triggered multiple times.
        /// </summary>
        /// <param name="action">Action to invoke later.</param>
        /// <param name="ReverseDefer">Set to true reverse the defer action. It activates the timer and executes it upon first activation
        /// then prevents it from reactivating for a delay interval.</param>
        public static DeferredAction Create(Action action, bool? ReverseDefer = null)
        {
            if (action == null)
                throw new ArgumentNullException("action");

            // A null ReverseDefer gives the ordinary trailing defer. Any value gives the leading-edge
            // mode, which fires on Defer and then holds further fires back.
            return new DeferredAction(action, ReverseDefer.HasValue ? (bool?)false : null);
        }


        /// <summary>
        /// This event will run on a background thread when the timer elapses. Be careful with 
        /// accessing UI related objects from a background thread. 
        /// </summary>
        /// <param name="action">Action to invoke later.</param>
        public static Timer CreateAndRunOnce<T>(Action<T> action, TimeSpan delay, T state)
        {
            // The delay is truncated to whole milliseconds and the period of -1 makes this a
            // single fire. The caller owns the returned timer and disposes it.
            return new Timer(o => NetUtilities.BeginInvokeIfNecessary(action, state), state, (int)delay.TotalMilliseconds, -1);
        }

        private bool isDisposed = false;
        private Timer? m_Timer;
        private bool m_TimerTiming;
        private DeferredAction(Action<object?> action)
        {
            m_Timer = new Timer((o) =>
            {
                NetUtilities.BeginInvokeIfNecessary<object?>(action, new object?[] { o });
                m_TimerTiming = false;
            });
        }
        private Action? m_Action;
        private bool? m_ReverseDefer;
        private DeferredAction(Action action, bool? ReverseDefer)
        {
            m_Action = action;
            m_ReverseDefer = ReverseDefer;
            m_Timer = new Timer((o) =>
            {
                // In reverse mode an expiry does not run the action. It only re-arms the mode, so
                // the next Defer fires at once.
                if (m_ReverseDefer.HasValue)
                {
                    if (m_ReverseDefer.Value)
                    {
                        m_ReverseDefer = false;
                    }
                }
                else
                {
                    NetUtilities.BeginInvokeIfNecessary(action);
                    m_TimerTiming = false;
                }
            });
        }

        /// <summary>
        /// Defers an action until a certain amount of time has passed (delay).  This
        /// call can be made multiple times.
        /// </summary>
        public bool Defer(TimeSpan delay)
        {

            // Reset the Reverse Defer action. This allows us to call Defer() once to set 
            // the Reverse Defer, and then further calls are ignored until the Reverse Defer expires. 
            if (m_Action != null && m_ReverseDefer.HasValue && m_ReverseDefer.Value == false)
            {
                // Setting true before the action is invoked makes Defer calls during the lockout
                // skip this block and only restart the timer. With a 500 ms delay and calls at 0,
                // 200 and 600 ms, the action fires at 0 only, and the next call after 700 ms fires
                // again.
                m_ReverseDefer = true;
                NetUtilities.BeginInvokeIfNecessary(m_Action);
                m_TimerTiming = false;
            }

            // This is set even in reverse mode, right after firing, so IsCurrentlyDeferring
            // reports the lockout period.
            m_TimerTiming = true;
            if (m_Timer == null) { return false; }
            return m_Timer.Change(delay, TimeSpan.FromMilliseconds(-1));
        }

        /// <summary>
        /// Determine if this DeferredAction is currently deferring.
        /// </summary>
        public bool IsCurrentlyDeferring()
        {
            if (m_Timer == null) { return false; }
            return m_TimerTiming;
        }

        /// <summary>
        /// Stop the timer from executing.
        /// </summary>
        public void Stop()
        {
            // This disables the timer without disposing it, so Defer can arm it again.
            if (m_Timer != null)
                m_Timer.Change(-1, -1);

            m_TimerTiming = false;
        }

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

        ~DeferredAction()
        {
            Dispose(false);
        }
    }
}
