/*
 * Runs work repeatedly on an interval in three styles. PeriodicAsync awaits an async action on a
 * PeriodicTimer, and RunPeriodicAsync loops on Task.Delay until a caller's token is cancelled.
 * RunPeriodicAsyncSelfToken does the same but cancels itself after a fixed lifetime. Cancellation
 * ends each loop without reaching the caller.
 */
using System.Diagnostics;

namespace Components.UI.Controls.Utilities;

#pragma warning disable IDE1006
public static class PeriodicTaskFactory
#pragma warning restore IDE1006
{
    public static async Task PeriodicAsync(Func<Task>      action,
                                           TimeSpan        interval,
                                           CancellationToken cancellationToken,
                                           bool            StartIntervalImmediately = true) {
        using var timer = new PeriodicTimer(interval);
        try {
            // True runs the action once before the first tick; false waits a full interval first.
            if (StartIntervalImmediately) {
                do {
                    await action();
                    // A cancelled token makes the wait throw OperationCanceledException, which is
                    // caught below; a false result also ends the loop.
                    if (!await timer.WaitForNextTickAsync(cancellationToken))
                        break;
                } while (!cancellationToken.IsCancellationRequested);
            } else {
                while (await timer.WaitForNextTickAsync(cancellationToken) && !cancellationToken.IsCancellationRequested)
                    await action();
            }
        } catch (OperationCanceledException) {
        } catch (Exception e) {
            // Any other exception from the action is traced and ends the loop instead of reaching
            // the caller.
            Trace.WriteLine(e);
        }
    }

    public static async Task RunPeriodicAsync(Action          onTick,
                                              TimeSpan        dueTime,
                                              TimeSpan        interval,
                                              CancellationToken   cts,
                                              bool            StartIntervalImmediately = true) {
        var counter = 0;
        try {
            // A negative dueTime matches neither branch, so the method returns without ticking.
            if (dueTime == TimeSpan.Zero) {
                do {
                    // counter++ == 0 holds only on the first pass, so with
                    // StartIntervalImmediately the first delay is zero; for example, a 5 s
                    // interval gives ticks at about 0, 5 and 10 s, and otherwise at 5, 10 and 15
                    // s.
                    await Task.Delay(StartIntervalImmediately && counter++ == 0 ? TimeSpan.FromSeconds(0) : interval, cts).ConfigureAwait(false);
                    onTick();
                } while (!cts.IsCancellationRequested);
            } else if (dueTime > TimeSpan.Zero) {
                // This first wait takes no token, so cancellation is only seen once it ends.
                await Task.Delay(dueTime).ConfigureAwait(false);

                do {
                    await Task.Delay(StartIntervalImmediately && counter++ == 0 ? TimeSpan.FromSeconds(0) : interval, cts).ConfigureAwait(false);
                    onTick();
                } while (!cts.IsCancellationRequested);
            }
        } catch (TaskCanceledException) {
        }
    }

    public static async Task RunPeriodicAsyncSelfToken(Action          onTick,
                                       TimeSpan        dueTime,
                                       TimeSpan        interval,
                                                       TimeSpan        endTime,
                                       bool            StartIntervalImmediately = true) {
        var counter = 0;
        try {
            // The source cancels itself endTime after this line, so the lifetime includes dueTime;
            // for example, dueTime 2 s and endTime 10 s leave about 8 s of ticks.
            var cts = new CancellationTokenSource( endTime );
            if (dueTime == TimeSpan.Zero) {
                do {
                    await Task.Delay(StartIntervalImmediately && counter++ == 0 ? TimeSpan.FromSeconds(0) : interval, cts.Token).ConfigureAwait(false);
                    onTick();
                } while (!cts.IsCancellationRequested);
            } else if (dueTime > TimeSpan.Zero) {
                await Task.Delay(dueTime).ConfigureAwait(false);

                do {
                    await Task.Delay(StartIntervalImmediately && counter++ == 0 ? TimeSpan.FromSeconds(0) : interval, cts.Token).ConfigureAwait(false);
                    onTick();
                } while (!cts.IsCancellationRequested);
            }
        } catch (TaskCanceledException) {
        }
    }
}
