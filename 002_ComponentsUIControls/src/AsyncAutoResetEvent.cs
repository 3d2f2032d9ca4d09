/*
 * Lets async callers wait for a signal that releases one waiter per Set, in the order they called
 * WaitAsync. A Set with nobody waiting is kept as a single pending signal, and the next WaitAsync
 * consumes it at once.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Components.UI.Controls
{
	public class AsyncAutoResetEvent
	{
		private readonly Queue<TaskCompletionSource<bool>> _waits = new();
		private bool _signaled;

		public Task WaitAsync()
		{
			Task completedTask;
			lock ( _waits )
			{
				if ( _signaled )
				{
					_signaled = false;
					completedTask = Completed;
				}
				else
				{
					TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
					_waits.Enqueue( tcs );
					completedTask = tcs.Task;
				}
			}
			return completedTask;
		}

		public void Set()
		{
			TaskCompletionSource<bool>? toRelease = null;
			lock ( _waits )
			{
				if ( _waits.Count > 0 )
				{
					toRelease = _waits.Dequeue();
				}
				else if ( !_signaled )
				{
					_signaled = true;
				}
			}
			// SetResult is called outside the lock, so the released waiter's continuations never
			// run while the lock is held.
			toRelease?.SetResult( true );
		}

		private static readonly Task Completed = Task.FromResult( true );
	}
}
