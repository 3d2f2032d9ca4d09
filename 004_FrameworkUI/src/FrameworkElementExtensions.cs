using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace Framework.UI
{
	public static class FrameworkElementExtensions
	{
		/// <summary>
		/// Calls an Action once on FrameworkElement render completion.
		/// </summary>
		/// <param name="element">The <see cref="FrameworkElement"/> to be rendered.</param>
		/// <param name="callback">The <see cref="Action"/> to be invoked.</param>
		/// <param name="timeout">The Amount of time to wait before considering the rendering process complete. Null is infinite time.</param>
		/// <param name="invokeOnTimeout">If true, invoke the <see cref="Action"/> if the timeout value has passed. If false, skip callback invocation if the timeout value has passed.</param>
		public static void OnRenderComplete(this FrameworkElement element, Action callback, TimeSpan? timeout = null, bool invokeOnTimeout = false)
		{
			// A null argument makes the call a no-op, and the callback never runs.
			if ((callback == null) || (element == null))
			{
				return;
			}

			Task timeoutTask = null;
			System.Threading.CancellationTokenSource timeoutCancellationSource = null;
			if (timeout != null)
			{
				timeoutCancellationSource = new System.Threading.CancellationTokenSource();
				timeoutTask = Task.Delay(timeout.Value, timeoutCancellationSource.Token);
			}

			// Invoked on the first rendering pass in which the element is loaded, visible and has a size.
			EventHandler renderHandler = null;
			// Rendering fires once per frame, so the handler checks every frame until the element
			// is loaded, visible and non-empty.
			renderHandler = async (renderSender, renderArgs) =>
			{
				if (element.IsLoaded && (element.IsVisible) && (element.RenderSize.Width > 0) && (element.RenderSize.Height > 0))
				{
					// Clearing the captured flag stops the timeout continuation from also invoking
					// the callback after cancellation.
					invokeOnTimeout = false;
					if (timeoutCancellationSource != null)
					{
						timeoutCancellationSource.Cancel();
					}
					CompositionTarget.Rendering -= renderHandler;
					// ContextIdle runs the callback after the pending layout and render work.
					await element.Dispatcher.InvokeAsync(callback, DispatcherPriority.ContextIdle);
				}
			};

			if (timeoutTask != null)
			{
				// The continuation also runs when the delay is cancelled. By then the flag is
				// false, so it only unsubscribes.
				Task.WhenAny(timeoutTask).ContinueWith(async (a) =>
				{
					if (timeoutCancellationSource != null)
					{
						timeoutCancellationSource.Cancel();
					}
					await element.Dispatcher.InvokeAsync(() => { CompositionTarget.Rendering -= renderHandler; });
					if (invokeOnTimeout)
					{
						await element.Dispatcher.InvokeAsync(callback, DispatcherPriority.ContextIdle);
					}
				});
			}

			CompositionTarget.Rendering += renderHandler;
		}
	}
}
