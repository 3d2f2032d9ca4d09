using System;
using System.Threading;
using System.Threading.Tasks;

namespace Framework.UI
{
    /// <summary>
    /// Defers a given action after a specified time span.
    /// Example: 
    ///     DeferOneTimeActionDelay.DoDelayAction ( () => YourMethod(), TimeSpan.FromMilliseconds(50) );
    /// </summary>
    public static class DeferOneTimeActionDelay
    {
        public static void DoDelayAction<T>(Action<T> action, T TValue, TimeSpan TimerInMilliSeconds)
        {
            //define cancellation token.
            var cancelTokenSource = new CancellationTokenSource();
            var token = cancelTokenSource.Token;

            // The token is never cancelled, so the wait always runs the full span on a pool
            // thread. The action then runs on that thread, not the UI thread. Each call is
            // independent, and exceptions are not observed.
            Task.Factory.StartNew(obj =>
                {
                    //wait
                    token.WaitHandle.WaitOne(TimerInMilliSeconds);
                    //invoke action
                    action.Invoke((T)obj);
                }, TValue);
        }

        public static void DoDelayAction(Action action, TimeSpan TimerInMilliSeconds)
        {
            //define cancellation token.
            var cancelTokenSource = new CancellationTokenSource();
            var token = cancelTokenSource.Token;

            Task.Factory.StartNew(() =>
                {
                    //wait
                    token.WaitHandle.WaitOne(TimerInMilliSeconds);
                    //invoke action
                    action.Invoke();
                });
        }
    }
}
