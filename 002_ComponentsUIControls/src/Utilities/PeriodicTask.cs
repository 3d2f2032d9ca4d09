/*
 * Runs actions on a fixed delay loop or as a timed chain of tasks. The Run overloads wait one
 * period before each call, so the first call comes one period after start. They repeat until the
 * token is cancelled or an optional iteration limit is reached, and the overloads with arguments
 * pass the same values on every call. The RunSuccessive overloads queue actions one after another
 * as task continuations, wait the period between them, and return the last task of the chain.
 */
namespace Components.UI.Controls.Utilities;

public static class PeriodicTask {
    public static async Task Run(Action action, TimeSpan period, CancellationToken cancellationToken) {
        while (!cancellationToken.IsCancellationRequested) {
            // Task.Delay with a cancelled token ends by throwing, so cancellation during the wait
            // ends the returned task as cancelled instead of completing it normally.
            await Task.Delay(period, cancellationToken);
            // Re-checks the token after the wait in case cancellation came in just as the delay
            // ended.
            if (!cancellationToken.IsCancellationRequested)
                action();
        }
    }

    public static async Task Run(Action action, TimeSpan period, int maxIterations, CancellationToken cancellationToken) {
        var iter = 0;
        // A limit of zero or less makes no calls; for example, maxIterations 3 with a one-second
        // period calls action at about 1 s, 2 s and 3 s, and an iteration counts even when a late
        // cancellation skipped the call.
        while (maxIterations > 0 && iter < maxIterations && !cancellationToken.IsCancellationRequested) {
            await Task.Delay(period, cancellationToken);
            if (!cancellationToken.IsCancellationRequested)
                action();
            ++iter;
        }
    }

    public static Task Run(Action action, TimeSpan period) {
        // Without a token, the loop stops only when action throws.
        return Run(action, period, CancellationToken.None);
    }

    public static async Task Run<T>(Action<T> action, T t, TimeSpan period, CancellationToken cancellationToken) {
        while (!cancellationToken.IsCancellationRequested) {
            await Task.Delay(period, cancellationToken);
            if (!cancellationToken.IsCancellationRequested)
                action(t);
        }
    }

    public static async Task Run<T>(Action<T> action, T t, TimeSpan period, int maxIterations, CancellationToken cancellationToken) {
        var iter = 0;
        while (maxIterations > 0 && iter < maxIterations && !cancellationToken.IsCancellationRequested) {
            await Task.Delay(period, cancellationToken);
            if (!cancellationToken.IsCancellationRequested)
                action(t);
            ++iter;
        }
    }

    public static async Task Run<T, U>(Action<T, U> action, T t, U u, TimeSpan period, CancellationToken cancellationToken) {
        while (!cancellationToken.IsCancellationRequested) {
            await Task.Delay(period, cancellationToken);
            if (!cancellationToken.IsCancellationRequested)
                action(t, u);
        }
    }

    public static async Task Run<T, U>(Action<T, U> action, T t, U u, TimeSpan period, int maxIterations, CancellationToken cancellationToken) {
        var iter = 0;
        while (maxIterations > 0 && iter < maxIterations && !cancellationToken.IsCancellationRequested) {
            await Task.Delay(period, cancellationToken);
            if (!cancellationToken.IsCancellationRequested)
                action(t, u);
            ++iter;
        }
    }

    public static async Task Run<T, U, V>(Action<T, U, V> action, T t, U u, V v, TimeSpan period, CancellationToken cancellationToken) {
        while (!cancellationToken.IsCancellationRequested) {
            await Task.Delay(period, cancellationToken);
            if (!cancellationToken.IsCancellationRequested)
                action(t, u, v);
        }
    }

    public static async Task Run<T, U, V>(Action<T, U, V> action, T t, U u, V v, TimeSpan period, int maxIterations, CancellationToken cancellationToken) {
        var iter = 0;
        while (maxIterations > 0 && iter < maxIterations && !cancellationToken.IsCancellationRequested) {
            await Task.Delay(period, cancellationToken);
            if (!cancellationToken.IsCancellationRequested)
                action(t, u, v);
            ++iter;
        }
    }

    public static Task? RunSuccessive(TimeSpan period, CancellationToken cancellationToken, params Action[] actions) {
        // Stays null for an empty array, and null is then returned.
        Task? t = null;
        for (var i = 0; i < actions.Count(); ++i)
            if (i == 0) {
                // The first action starts at once with no wait before it; the token only keeps it
                // from starting if it is already cancelled.
                t = Task.Factory.StartNew(() => { actions[0](); }, cancellationToken);
            } else {
                // Copies the loop index because the lambda runs later, after i has moved on;
                // capturing i directly would read its final value.
                var ii = i;
                // ContinueWith runs each step after the previous one ends, whether it finished,
                // faulted or was cancelled, so a failing action does not stop the rest; a
                // cancelled token cancels the remaining continuations.
                t = t!.ContinueWith(ant => {
                                        if (cancellationToken.IsCancellationRequested)
                                            return;
                                        // A null entry is skipped along with its wait, and the
                                        // chain moves on.
                                        if (actions[ii] == null)
                                            return;
                                        if (period.TotalMilliseconds > 0)
                                            cancellationToken.WaitHandle.WaitOne(period);
                                        actions[ii]();
                                    }, cancellationToken);
            }
        return t;
    }

    public static Task? RunSuccessive<T>(TimeSpan period, CancellationToken cancellationToken, Action<T>[] actions, T[] Ts) {
        // Returns null without running anything when the action and argument arrays differ in
        // length; otherwise each action gets the argument at its own index.
        if (actions.Count() != Ts.Count())
            return null;
        Task? t = null;
        for (var i = 0; i < actions.Count(); ++i)
            if (i == 0) {
                t = Task.Factory.StartNew(() => { actions[0](Ts[0]); }, cancellationToken);
            } else {
                var ii = i;
                t = t!.ContinueWith(ant => {
                                        if (cancellationToken.IsCancellationRequested)
                                            return;
                                        if (actions[ii] == null)
                                            return;
                                        if (period.TotalMilliseconds > 0)
                                            cancellationToken.WaitHandle.WaitOne(period);
                                        actions[ii](Ts[ii]);
                                    }, cancellationToken);
            }
        return t;
    }

    public static Task? RunSuccessive<T, U>(TimeSpan period, CancellationToken cancellationToken, Action<T, U>[] actions, T[] Ts, U[] Us) {
        if (actions.Count() != Ts.Count())
            return null;
        Task? t = null;
        for (var i = 0; i < actions.Count(); ++i)
            if (i == 0) {
                // Each action gets the arguments at its own index in every array.
                t = Task.Factory.StartNew(() => { actions[0](Ts[0], Us[0]); }, cancellationToken);
            } else {
                var ii = i;
                t = t!.ContinueWith(ant => {
                                        if (cancellationToken.IsCancellationRequested)
                                            return;
                                        if (actions[ii] == null)
                                            return;
                                        if (period.TotalMilliseconds > 0)
                                            cancellationToken.WaitHandle.WaitOne(period);
                                        actions[ii](Ts[ii], Us[ii]);
                                    }, cancellationToken);
            }
        return t;
    }

    public static Task? RunSuccessive<T, U, V>(TimeSpan period, CancellationToken cancellationToken, Action<T, U, V>[] actions, T[] Ts, U[] Us, V[] Vs) {
        if (actions.Count() != Ts.Count())
            return null;
        Task? t = null;
        for (var i = 0; i < actions.Count(); ++i)
            if (i == 0) {
                t = Task.Factory.StartNew(() => { actions[0](Ts[0], Us[0], Vs[0]); }, cancellationToken);
            } else {
                var ii = i;
                t = t!.ContinueWith(ant => {
                                        if (cancellationToken.IsCancellationRequested)
                                            return;
                                        if (actions[ii] == null)
                                            return;
                                        if (period.TotalMilliseconds > 0)
                                            cancellationToken.WaitHandle.WaitOne(period);
                                        actions[ii](Ts[ii], Us[ii], Vs[ii]);
                                    }, cancellationToken);
            }
        return t;
    }
}
