using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using static Application.TORRALIX.DiscoveryService.PInvoke.NDIlibAdvanced;

namespace Application.TORRALIX.DiscoveryService.UI.Services;

/// <summary>
/// Follows the receivers known to a discovery server once a second: their list, grouped by machine into
/// Listeners on the UI thread, their events (what each shows), and the connection to the server. It also
/// sends a receiver the command to show a source.
/// </summary>
public sealed class ListenerService : ReactiveObjectBase, ISingletonService
{
	private readonly ConcurrentDictionary<string, ReceiverViewModel> _receivers = new();
	private readonly object _lock = new();
	private IntPtr _listener;
	private IDisposable? _poll;

	/// <summary>
	/// Where the bound collections change and the events are raised: the UI thread (ReactiveUI's main thread).
	/// </summary>
	internal IScheduler UiScheduler { get; set; } = RxApp.MainThreadScheduler;

	[Reactive] public bool IsConnected { get; set; }
	[Reactive] public bool HasLockedReceivers { get; set; }

	/// <summary>Raised with the new ReceiverViewModel as sender.</summary>
	public event EventHandler? NewReceiver;

	public ObservableCollection<ListenerViewModel> Listeners { get; } = new();

	public ObservableCollection<ReceiverViewModel> SearchReceivers { get; } = new();

	public IEnumerable<ReceiverViewModel> Receivers => _receivers.Values;

	public void Connect(string address)
	{
		lock (_lock)
		{
			Stop();
			_listener = listener_create(address);
			Refresh();
			_poll = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ => Refresh());
		}
	}

	public Task DisconnectAsync() => Task.Run(() =>
	{
		lock (_lock)
		{
			Stop();
			IsConnected = false;
			foreach (ReceiverViewModel receiver in _receivers.Values.ToList())
			{
				Remove(receiver);
			}
		}
	});

	/// <summary>
	/// Sends the receiver the command to show the source; refused while the receiver is locked or
	/// takes no remote control.
	/// </summary>
	public bool ConnectReceiver(ReceiverViewModel receiver, string sourceName)
	{
		lock (_lock)
		{
			return !receiver.IsLocked && receiver.IsAbleToConnect && _listener != IntPtr.Zero
				&& listener_send_connect(_listener, receiver.ReceiverId, sourceName);
		}
	}

	/// <summary>
	/// One look at the server: connection, receivers, then events.
	/// </summary>
	public void Refresh()
	{
		lock (_lock)
		{
			IsConnected = _listener != IntPtr.Zero && listener_is_connected(_listener);
			var seen = new HashSet<string>();
			int count = 0;
			IntPtr receivers = IsConnected ? listener_get_receivers(_listener, out count) : IntPtr.Zero;
			for (int i = 0; i < count; i++)
			{
				var receiver = new ReceiverViewModel(Marshal.PtrToStructure<NDIlib_receiver_t>(IntPtr.Add(receivers, i * Marshal.SizeOf<NDIlib_receiver_t>())));
				seen.Add(receiver.ReceiverId);
				if (_receivers.TryGetValue(receiver.ReceiverId, out ReceiverViewModel? known))
				{
					if (known.InputName != receiver.InputName)
					{
						string inputName = receiver.InputName;
						UiScheduler.Schedule(() => Listeners.FirstOrDefault(x => x.MachineName == known.MachineName)?.MoveReceiver(known, inputName));
					}
				}
				else if (_receivers.TryAdd(receiver.ReceiverId, receiver))
				{
					receiver.BuildTooltip();
					UiScheduler.Schedule(() =>
					{
						AddToListener(receiver);
						NewReceiver?.Invoke(receiver, EventArgs.Empty);
					});
				}
			}

			// A lost server keeps no receiver listed, as a disconnect does.
			foreach (ReceiverViewModel gone in _receivers.Values.Where(x => !seen.Contains(x.ReceiverId)).ToList())
			{
				Remove(gone);
			}
			if (!IsConnected)
			{
				return;
			}

			IntPtr events = listener_get_events(_listener, out count);
			var touched = new HashSet<ReceiverViewModel>();
			for (int i = 0; i < count; i++)
			{
				var e = new EventModel(Marshal.PtrToStructure<NDIlib_listener_event>(IntPtr.Add(events, i * Marshal.SizeOf<NDIlib_listener_event>())));
				if (_receivers.TryGetValue(e.Id, out ReceiverViewModel? receiver))
				{
					receiver.SourceInformation.ParseEvent(e);
					touched.Add(receiver);
				}
			}
			foreach (ReceiverViewModel receiver in touched)
			{
				receiver.SourceInformation.PostEventsProcess();
			}
		}
	}

	private void Remove(ReceiverViewModel receiver)
	{
		if (_receivers.TryRemove(receiver.ReceiverId, out _))
		{
			UiScheduler.Schedule(() => RemoveFromListener(receiver));
		}
	}

	private void AddToListener(ReceiverViewModel receiver)
	{
		ListenerViewModel? listener = Listeners.FirstOrDefault(x => x.MachineName == receiver.MachineName);
		if (listener == null)
		{
			Listeners.Add(new ListenerViewModel(receiver));
		}
		else
		{
			listener.AddReceiver(receiver);
		}
	}

	private void RemoveFromListener(ReceiverViewModel receiver)
	{
		ListenerViewModel? listener = Listeners.FirstOrDefault(x => x.MachineName == receiver.MachineName);
		listener?.RemoveReceiver(receiver);
		SearchReceivers.Remove(receiver);
		if (listener != null && listener.Receivers!.Count == 0 && listener.InputReceivers!.Count == 0)
		{
			Listeners.Remove(listener);
		}
	}

	private void Stop()
	{
		_poll?.Dispose();
		_poll = null;
		if (_listener != IntPtr.Zero)
		{
			listener_destroy(_listener);
			_listener = IntPtr.Zero;
		}
	}

	public override void Dispose()
	{
		lock (_lock)
		{
			Stop();
		}
		base.Dispose();
	}
}
