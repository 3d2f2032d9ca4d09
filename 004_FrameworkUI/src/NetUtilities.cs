/*
 * Sends actions to the WPF application's dispatcher thread. Each method reads the current
 * dispatcher and runs the action at once on the calling thread when there is no dispatcher or the
 * caller already has access to it.
 */
using System;
using System.Windows.Threading;

namespace Framework.UI
{
    /// <summary>
    /// Runs work on the application's dispatcher unless the caller is already on it (or there is no application).
    /// </summary>
    public static class NetUtilities
    {
        private static Dispatcher Dispatcher => System.Windows.Application.Current?.Dispatcher;

        public static void InvokeIfNecessary(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            var dispatcher = Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                // Blocks the caller until the dispatcher has run the action at the given priority.
                dispatcher.Invoke(action, priority);
            }
        }

        public static void BeginInvokeIfNecessary(Action action)
        {
            var dispatcher = Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                // Returns at once, and the dispatcher runs the action later at Normal priority.
                dispatcher.BeginInvoke(action);
            }
        }

        public static void BeginInvokeIfNecessary<T>(Action<T> action, T argument) => BeginInvokeIfNecessary(() => action(argument));
    }
}
