using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;
using ReactiveUI;
using static Application.TORRALIX.DiscoveryService.PInvoke.NDIlibAdvanced;

namespace Application.TORRALIX.DiscoveryService.UI.Services;

/// <summary>
/// Finds the senders known to the discovery servers it is connected to, once a second: advertised senders
/// (with their details) and every other source. Sources are grouped by machine into Devices on the UI
/// thread; a source missing from three finds in a row is removed.
/// </summary>
public sealed class FinderService : ISingletonService, IDisposable
{
	private const int MissesBeforeRemoval = 3;

	private readonly ConcurrentDictionary<string, SourceViewModel> _sources = new();
	private readonly List<IntPtr> _listeners = new();
	private readonly object _lock = new();
	private IDisposable? _poll;
	private bool _advertisersOnly;

	/// <summary>
	/// Where the bound collections change and the events are raised: the UI thread (ReactiveUI's main thread).
	/// </summary>
	internal IScheduler UiScheduler { get; set; } = RxApp.MainThreadScheduler;

	/// <summary>Raised with the new SourceViewModel as sender.</summary>
	public event EventHandler? NewSource;

	/// <summary>Raised with the removed SourceViewModel as sender.</summary>
	public event EventHandler? RemovedSource;

	public IEnumerable<SourceViewModel> Sources => _sources.Values;

	public ObservableCollection<DeviceViewModel> Devices { get; } = new();

	public ObservableCollection<SourceViewModel> SearchSources { get; } = new();

	/// <summary>
	/// Connects to every server in the comma-separated list and finds at once, then every second.
	/// </summary>
	public void Connect(string addressList, bool showSenderAdvertiserOnly)
	{
		lock (_lock)
		{
			Stop();
			_advertisersOnly = showSenderAdvertiserOnly;
			foreach (string address in addressList.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
			{
				_listeners.Add(listener_create(address));
			}
			Refresh();
			_poll = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ => Refresh());
		}
	}

	public Task DisconnectAsync() => Task.Run(() =>
	{
		lock (_lock)
		{
			Stop();
			foreach (SourceViewModel source in _sources.Values.ToList())
			{
				Remove(source);
			}
		}
	});

	/// <summary>
	/// Shows every source, or only the advertised ones.
	/// </summary>
	public void UpdateShownSources(bool? advertisersOnly)
	{
		_advertisersOnly = advertisersOnly == true;
		foreach (SourceViewModel source in _sources.Values)
		{
			source.Show = !_advertisersOnly || source.IsAdvertiser;
		}
		UiScheduler.Schedule(() =>
		{
			foreach (DeviceViewModel device in Devices)
			{
				device.Show = device.Sources.Any(x => x.Show);
			}
		});
	}

	/// <summary>
	/// One find over every connected server.
	/// </summary>
	public void Refresh()
	{
		lock (_lock)
		{
			var found = new Dictionary<string, SourceViewModel>();
			foreach (IntPtr listener in _listeners.Where(listener_is_connected))
			{
				IntPtr sources = listener_get_sources(listener, out int count);
				for (int i = 0; i < count; i++)
				{
					var source = new SourceViewModel(Marshal.PtrToStructure<NDIlib_source_v2_t>(IntPtr.Add(sources, i * Marshal.SizeOf<NDIlib_source_v2_t>())));
					found.TryAdd(source.FullName, source);
				}

				// An advertised sender's record is the fuller one, so it replaces the plain source.
				IntPtr senders = listener_get_senders(listener, out count);
				for (int i = 0; i < count; i++)
				{
					var sender = new SourceViewModel(Marshal.PtrToStructure<NDIlib_sender_t>(IntPtr.Add(senders, i * Marshal.SizeOf<NDIlib_sender_t>())));
					found[sender.FullName] = sender;
				}
			}

			foreach (SourceViewModel source in found.Values)
			{
				source.Show = !_advertisersOnly || source.IsAdvertiser;
				if (_sources.TryGetValue(source.FullName, out SourceViewModel? known))
				{
					known.Update(source);
				}
				else if (_sources.TryAdd(source.FullName, source))
				{
					UiScheduler.Schedule(() =>
					{
						AddToDevice(source);
						NewSource?.Invoke(source, EventArgs.Empty);
					});
				}
			}

			foreach (SourceViewModel known in _sources.Values.Where(x => !found.ContainsKey(x.FullName)).ToList())
			{
				known.MissingCount++;
				known.GoingOffline();
				if (known.MissingCount >= MissesBeforeRemoval)
				{
					Remove(known);
				}
			}
		}
	}

	private void Remove(SourceViewModel source)
	{
		if (_sources.TryRemove(source.FullName, out _))
		{
			UiScheduler.Schedule(() =>
			{
				RemoveFromDevice(source);
				RemovedSource?.Invoke(source, EventArgs.Empty);
			});
		}
	}

	private void AddToDevice(SourceViewModel source)
	{
		DeviceViewModel? device = Devices.FirstOrDefault(x => x.MachineName == source.MachineName);
		if (device == null)
		{
			Devices.Add(new DeviceViewModel(source));
			return;
		}
		device.Sources.Add(source);
		device.HasSenderAdvertisers |= source.IsAdvertiser;
		device.Show = device.Sources.Any(x => x.Show);
	}

	private void RemoveFromDevice(SourceViewModel source)
	{
		DeviceViewModel? device = Devices.FirstOrDefault(x => x.Sources.Contains(source));
		device?.Sources.Remove(source);
		SearchSources.Remove(source);
		if (device != null && device.Sources.Count == 0)
		{
			Devices.Remove(device);
		}
	}

	private void Stop()
	{
		_poll?.Dispose();
		_poll = null;
		_listeners.ForEach(listener_destroy);
		_listeners.Clear();
	}

	public void Dispose()
	{
		lock (_lock)
		{
			Stop();
		}
	}
}
