/*
 * Exercises the finder, the listener and the discovery settings view model against discovery
 * servers created inside each test, each test using an address of its own. Two tests build their
 * services directly with a HistoricalScheduler as the UI scheduler. The others take the host's
 * singletons through Resolve with a UiQueue in place, so anything the services post to the UI
 * thread waits until the test calls Run. Send makes senders and can add them to an advertiser.
 * Each test tears down its servers, senders and receivers in a finally block, so they are removed
 * even when an assertion fails.
 */
using System.Collections.Concurrent;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Data;
using Apps.Tests.Common;
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.DiscoveryService.UI.Services;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using NewTek;
using ReactiveUI;
using Xunit;
using Advanced = Application.TORRALIX.DiscoveryService.PInvoke.NDIlibAdvanced;
using Sender = Application_Network_TestPatterns.NDIlibAdvanced;

namespace Apps.Tests.Discovery;

/// <summary>
/// The discovery services against the runtime stand-in. The grouping of the lists for the screen and the
/// source menu need WPF, which can't load here: those steps fail and are passed over.
/// </summary>
public class DiscoveryTests
{
    /// <summary>
    /// What the discovery program's App registers, and what the host's scan would find in its assembly.
    /// </summary>
    internal static void Register(IServiceCollection services)
    {
        // These are singletons, so every test that calls Resolve shares one finder, one listener
        // and one settings view model.
        services.AddSingleton<FinderService>();
        services.AddSingleton<ListenerService>();
        services.AddSingleton<DiscoverySettingsViewModel>();
        services.AddSingleton<DiscoveryServiceSettings>();
        // Forwards to the DiscoveryServiceSettings singleton, so both registrations resolve to the
        // same instance.
        services.AddSingleton<ApplicationSettings>(s => s.GetRequiredService<DiscoveryServiceSettings>());
    }

    /// <summary>
    /// The UI thread's queue: what the services schedule waits until the test runs it. The steps that
    /// group the lists for the screen need WPF: they fail here and are passed over.
    /// </summary>
    private sealed class UiQueue : LocalScheduler
    {
        /// <summary>
        /// A ConcurrentQueue lets steps be added from any thread while Run drains it.
        /// </summary>
        private readonly ConcurrentQueue<Action> _steps = new();

        public override IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
        {
            // The due time is ignored: a step runs only when Run is called, in the order it was
            // scheduled.
            _steps.Enqueue(() => action(this, state));
            // Disposing the result cancels nothing, so a queued step still runs later.
            return Disposable.Empty;
        }

        public void Run()
        {
            // The loop dequeues until the queue is empty, so steps added while draining run in the
            // same call.
            while (_steps.TryDequeue(out var step))
            {
                try
                {
                    // Any exception other than FileNotFoundException ends Run at once and leaves
                    // the later steps queued.
                    step();
                }
                catch (FileNotFoundException)
                {
                }
            }
        }
    }

    /// <summary>
    /// Sets a fresh UiQueue on both shared services, so steps queued in an earlier test are never
    /// run by this one.
    /// </summary>
    private static (DiscoverySettingsViewModel Settings, FinderService Finder, ListenerService Listener, UiQueue Ui) Resolve()
    {
        var services = TestSupport.Host.Value.Services;
        var ui = new UiQueue();
        var finder = services.GetRequiredService<FinderService>();
        var listener = services.GetRequiredService<ListenerService>();
        // The chained assignment gives the finder and the listener the same queue, so a single Run
        // drains both.
        finder.UiScheduler = listener.UiScheduler = ui;
        return (services.GetRequiredService<DiscoverySettingsViewModel>(), finder, listener, ui);
    }

    /// <summary>
    /// Runs a command as the settings tab does; connecting ends by filling the source menu, made of WPF items.
    /// </summary>
    private static async Task Run(ReactiveCommand<Unit, Unit> command)
    {
        try
        {
            // Only the two exceptions named below are swallowed; any other failure of the command
            // fails the test.
            await command.Execute();
        }
        catch (Exception e) when (e is FileNotFoundException or TypeInitializationException)
        {
        }
    }

    private static IntPtr Send(string name, bool advertised)
    {
        // The name is handed to send_create as a UTF-8 string in COM task memory, which is freed
        // once the sender exists.
        IntPtr text = Marshal.StringToCoTaskMemUTF8(name);
        var settings = new NDIlib.send_create_t { p_ndi_name = text };
        IntPtr sender = NDIlib.send_create(ref settings);
        Marshal.FreeCoTaskMem(text);
        if (advertised)
        {
            // The tests expect the finder to report senders added to an advertiser with
            // IsAdvertiser set.
            Sender.send_advertiser_add_sender(new IntPtr(1), sender, true);
        }
        return sender;
    }

    [Fact]
    public async Task FinderListsAdvertisedAndOtherSendersAndCanShowAdvertisersOnly()
    {
        // The server address is unique to this test, and the server is destroyed in finally.
        Advanced.discovery_server_create("10.9.0.1");
        IntPtr advertised = Send("Finder Cam", true), plain = Send("Finder Screen", false);
        // A HistoricalScheduler runs work only when it is advanced, and this test never advances
        // it, so no UI step runs.
        var finder = new FinderService { UiScheduler = new HistoricalScheduler() };
        var added = new List<string>();
        finder.NewSource += (s, _) => added.Add(((SourceViewModel)s!).FullName);
        try
        {
            // The second argument is passed as false, as given.
            finder.Connect("10.9.0.1", false);

            // Sources are matched by full name, which NDIlib.FullName builds from the sender's own
            // name.
            var cam = finder.Sources.Single(x => x.FullName == NDIlib.FullName("Finder Cam"));
            var screen = finder.Sources.Single(x => x.FullName == NDIlib.FullName("Finder Screen"));
            Assert.True(cam.IsAdvertiser);
            Assert.False(screen.IsAdvertiser);
            // The machine name is expected in upper case, whatever case Environment.MachineName
            // has.
            Assert.Equal(Environment.MachineName.ToUpperInvariant(), cam.MachineName);
            Assert.Equal("Finder Cam", cam.Name);
            // NewSource is raised from a UI step, which never runs here, so nothing has been
            // added.
            Assert.Empty(added);

            // With true, only advertisers stay shown.
            finder.UpdateShownSources(true);
            Assert.True(cam.Show);
            Assert.False(screen.Show);
        }
        finally
        {
            // The finder is disconnected before the senders and the server it reads are destroyed.
            await finder.DisconnectAsync();
            NDIlib.send_destroy(advertised);
            NDIlib.send_destroy(plain);
            Advanced.discovery_server_destroy("10.9.0.1");
        }
    }

    [Fact]
    public async Task ReceiverIsRoutedToTheChosenSourceAndReportsItUnlessLocked()
    {
        Advanced.discovery_server_create("10.9.0.2");
        // The handle lets the test read the receiver's routed source straight from the advertiser,
        // and remove the receiver later.
        IntPtr handle = Advanced.recv_advertiser_add_receiver("Wall Monitor", string.Empty, true);
        var listener = new ListenerService { UiScheduler = new HistoricalScheduler() };
        try
        {
            listener.Connect("10.9.0.2");
            Assert.True(listener.IsConnected);
            var receiver = listener.Receivers.Single(x => x.FullName == NDIlib.FullName("Wall Monitor"));
            Assert.Equal("Wall Monitor", receiver.ReceiverName);
            Assert.True(receiver.IsAbleToConnect);

            // Routing succeeds, and the advertiser itself must now report the new source.
            Assert.True(listener.ConnectReceiver(receiver, "CAM-PC (Cam 1)"));
            Assert.Equal("CAM-PC (Cam 1)", Advanced.recv_advertiser_get_source(handle));
            // The receiver's view model shows the new source only after Refresh.
            listener.Refresh();
            Assert.Equal("CAM-PC (Cam 1)", receiver.SourceInformation.Name);

            // A locked receiver refuses to be routed: ConnectReceiver returns false and the
            // advertiser keeps the old source.
            receiver.IsLocked = true;
            Assert.False(listener.ConnectReceiver(receiver, "CAM-PC (Cam 2)"));
            Assert.Equal("CAM-PC (Cam 1)", Advanced.recv_advertiser_get_source(handle));
        }
        finally
        {
            await listener.DisconnectAsync();
            Advanced.recv_advertiser_del_receiver(handle);
            Advanced.discovery_server_destroy("10.9.0.2");
        }
    }

    [Fact]
    public void AddressesAreCheckedAndSearchMatchesParts()
    {
        var settings = new DiscoverySettingsViewModel();
        settings.CheckIfValidAddress("192.0.2.7");
        Assert.True(settings.IsValidIpAddress);
        settings.CheckIfValidAddress("not an address!");
        Assert.False(settings.IsValidIpAddress);
        // An empty string counts as invalid, just as a malformed address does.
        settings.CheckIfValidAddress("");
        Assert.False(settings.IsValidIpAddress);

        Assert.True(SearchUtil.IsSubstringMatch("cam", "CAM-PC (Cam 1)"));
        // The third argument is passed as 0, as given; an unrelated word must not match.
        Assert.False(SearchUtil.IsSubstringMatch("zebra", "CAM-PC (Cam 1)", 0));
    }

    [Fact]
    public async Task SendersComeAndGoOnTheUiThreadABadAddressKeepsTheConnectionAndDisconnectClears()
    {
        // Shared services with this test's UiQueue; the connect and disconnect commands come from
        // the settings view model.
        var (settings, finder, _, ui) = Resolve();
        Advanced.discovery_server_create("10.9.0.4");
        IntPtr sender = Send("Coming Cam", true);
        var events = new List<string>();
        finder.NewSource += (s, _) => events.Add("new " + ((SourceViewModel)s!).Name);
        finder.RemovedSource += (s, _) => events.Add("gone " + ((SourceViewModel)s!).Name);
        try
        {
            settings.IPAddressString = "10.9.0.4";
            // Connects the way the settings tab does, through the command and the address string.
            await Run(settings.ConnectCommand);
            Assert.Equal(EConnectionState.Connected, settings.ConnectionState);
            var coming = finder.Sources.Single(x => x.Name == "Coming Cam");
            // Raised in the UI step that lists it, after the connect.
            Assert.DoesNotContain("new Coming Cam", events);
            // As a search on the senders tab lists it.
            finder.SearchSources.Add(coming);

            // An invalid address marks the settings invalid but must not drop the connection
            // already made.
            settings.IPAddressString = "not an address!";
            await Run(settings.ConnectCommand);
            Assert.False(settings.IsValidIpAddress);
            Assert.Equal(EConnectionState.Connected, settings.ConnectionState);

            NDIlib.send_destroy(sender);
            // Refreshes three times; by then the destroyed sender must be gone from Sources.
            for (int i = 0; i < 3; i++)
            {
                finder.Refresh();
            }
            Assert.DoesNotContain(finder.Sources, x => x.Name == "Coming Cam");
            // Sources lose the sender during Refresh, but RemovedSource and the cleanup of the
            // search list wait in UiQueue until Run.
            Assert.DoesNotContain("gone Coming Cam", events);
            ui.Run();
            Assert.Contains("gone Coming Cam", events);
            Assert.DoesNotContain(coming, finder.SearchSources);

            // Disconnecting sets the state and status message and empties Sources.
            await Run(settings.DisconnectCommand);
            Assert.Equal(EConnectionState.Disconnected, settings.ConnectionState);
            Assert.Equal("Disconnected", settings.StatusMessage);
            Assert.Empty(finder.Sources);
        }
        finally
        {
            await Run(settings.DisconnectCommand);
            NDIlib.send_destroy(sender);
            Advanced.discovery_server_destroy("10.9.0.4");
        }
    }

    [Fact]
    public async Task ReceiversShowTheirSourcesDetailsAndAreClearedWhenTheServerIsLost()
    {
        var (settings, _, listener, _) = Resolve();
        Advanced.discovery_server_create("10.9.0.5");
        // data is a 16-byte buffer used as the video frame's pixel pointer. It is freed only in
        // finally, after the senders are destroyed.
        IntPtr sender = Send("Detail Cam", false), videoOnly = Send("Detail Screen", false), data = Marshal.AllocHGlobal(16);
        // The frame rate is 30000/1001, about 29.97, which the panel is expected to show as "29.97
        // fps".
        var video = new Sender.video_frame_v2_t { xres = 1920, yres = 1080, FourCC = Sender.FourCC_type_e.FourCC_type_UYVY, frame_rate_N = 30000, frame_rate_D = 1001, p_data = data };
        // Two audio channels give the "2" checked below. No audio is sent on videoOnly.
        var audio = new Sender.audio_frame_v2_t { sample_rate = 48000, no_channels = 2, no_samples = 48 };
        Sender.send_send_video_v2(sender, ref video);
        Sender.send_send_audio_v2(sender, ref audio);
        Sender.send_send_video_v2(videoOnly, ref video);
        IntPtr handle = Advanced.recv_advertiser_add_receiver("Detail Monitor", string.Empty, true);
        try
        {
            settings.IPAddressString = "10.9.0.5";
            await Run(settings.ConnectCommand);
            var monitor = listener.Receivers.Single(x => x.ReceiverName == "Detail Monitor");
            // The receiver is routed by full name, since that is how sources are named.
            Assert.True(listener.ConnectReceiver(monitor, NDIlib.FullName("Detail Cam")));
            listener.Refresh();

            var shown = monitor.SourceInformation;
            Assert.True(shown.IsConnected);
            Assert.Equal(NDIlib.FullName("Detail Cam"), shown.Name);
            // The URL must start with the receiver's address followed by a colon.
            Assert.StartsWith(monitor.ReceiverAddress + ":", shown.Url);
            Assert.Equal("1920x1080", shown.VideoResolution);
            Assert.Equal("29.97 fps", shown.VideoFrameRate);
            Assert.Equal("2", shown.AudioChannels);

            // Re-routed to a source with video only, the panel drops the old source's audio.
            Assert.True(listener.ConnectReceiver(monitor, NDIlib.FullName("Detail Screen")));
            listener.Refresh();
            Assert.False(shown.AudioPresent);
            Assert.Equal(string.Empty, shown.AudioChannels);

            // The server is destroyed while connected: after Refresh the receivers are cleared and
            // the settings fall back to Connecting.
            Advanced.discovery_server_destroy("10.9.0.5");
            listener.Refresh();
            Assert.Empty(listener.Receivers);
            Assert.Equal(EConnectionState.Connecting, settings.ConnectionState);
        }
        finally
        {
            await Run(settings.DisconnectCommand);
            Advanced.recv_advertiser_del_receiver(handle);
            NDIlib.send_destroy(sender);
            NDIlib.send_destroy(videoOnly);
            Marshal.FreeHGlobal(data);
            // The server is destroyed here as well, so it is removed when the test fails before
            // reaching that step.
            Advanced.discovery_server_destroy("10.9.0.5");
        }
    }
}
