using System.Reactive.Concurrency;
using System.Runtime.InteropServices;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Data;
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.DiscoveryService.UI.Services;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;
using NewTek;
using Xunit;
using Advanced = Application.TORRALIX.DiscoveryService.PInvoke.NDIlibAdvanced;
using Sender = Application_Network_TestPatterns.NDIlibAdvanced;

namespace Apps.Tests.Discovery;

/// <summary>
/// The discovery services against the runtime stand-in. The grouping of the lists for the screen needs
/// WPF, so those scheduled steps are held back here.
/// </summary>
public class DiscoveryTests
{
    private static IntPtr Send(string name, bool advertised)
    {
        IntPtr text = Marshal.StringToCoTaskMemUTF8(name);
        var settings = new NDIlib.send_create_t { p_ndi_name = text };
        IntPtr sender = NDIlib.send_create(ref settings);
        Marshal.FreeCoTaskMem(text);
        if (advertised)
        {
            Sender.send_advertiser_add_sender(new IntPtr(1), sender, true);
        }
        return sender;
    }

    [Fact]
    public async Task FinderListsAdvertisedAndOtherSendersAndCanShowAdvertisersOnly()
    {
        Advanced.discovery_server_create("10.9.0.1");
        IntPtr advertised = Send("Finder Cam", true), plain = Send("Finder Screen", false);
        var finder = new FinderService { UiScheduler = new HistoricalScheduler() };
        var added = new List<string>();
        finder.NewSource += (s, _) => added.Add(((SourceViewModel)s!).FullName);
        try
        {
            finder.Connect("10.9.0.1", false);

            var cam = finder.Sources.Single(x => x.FullName == NDIlib.FullName("Finder Cam"));
            var screen = finder.Sources.Single(x => x.FullName == NDIlib.FullName("Finder Screen"));
            Assert.True(cam.IsAdvertiser);
            Assert.False(screen.IsAdvertiser);
            Assert.Equal(Environment.MachineName.ToUpperInvariant(), cam.MachineName);
            Assert.Equal("Finder Cam", cam.Name);
            Assert.Contains(cam.FullName, added);

            finder.UpdateShownSources(true);
            Assert.True(cam.Show);
            Assert.False(screen.Show);
        }
        finally
        {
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
        IntPtr handle = Advanced.recv_advertiser_add_receiver("Wall Monitor", string.Empty, true);
        var listener = new ListenerService { UiScheduler = new HistoricalScheduler() };
        try
        {
            listener.Connect("10.9.0.2");
            Assert.True(listener.IsConnected);
            var receiver = listener.Receivers.Single(x => x.FullName == NDIlib.FullName("Wall Monitor"));
            Assert.Equal("Wall Monitor", receiver.ReceiverName);
            Assert.True(receiver.IsAbleToConnect);

            Assert.True(listener.ConnectReceiver(receiver, "CAM-PC (Cam 1)"));
            Assert.Equal("CAM-PC (Cam 1)", Advanced.recv_advertiser_get_source(handle));
            listener.Refresh();
            Assert.Equal("CAM-PC (Cam 1)", receiver.SourceInformation.Name);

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
    public async Task LostOrMissingServerLeavesTheListenerDisconnected()
    {
        var listener = new ListenerService { UiScheduler = new HistoricalScheduler() };
        try
        {
            listener.Connect("10.9.0.3");
            Assert.False(listener.IsConnected);

            Advanced.discovery_server_create("10.9.0.3");
            listener.Refresh();
            Assert.True(listener.IsConnected);

            Advanced.discovery_server_destroy("10.9.0.3");
            listener.Refresh();
            Assert.False(listener.IsConnected);
        }
        finally
        {
            await listener.DisconnectAsync();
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
        settings.CheckIfValidAddress("");
        Assert.False(settings.IsValidIpAddress);

        Assert.True(SearchUtil.IsSubstringMatch("cam", "CAM-PC (Cam 1)"));
        Assert.False(SearchUtil.IsSubstringMatch("zebra", "CAM-PC (Cam 1)", 0));
    }

    [Fact]
    public void ConnectionSettingsAreSavedAndRestored()
    {
        var settings = new DiscoveryServiceSettings { SelectedTab = 1 };
        settings.DiscoverySettingsModel.IPAddressString = "192.0.2.9";
        settings.DiscoverySettingsModel.UseLocalHost = true;
        try
        {
            new SettingsWrapper(null, settings).SaveSettings();

            var loaded = new DiscoveryServiceSettings();
            new SettingsWrapper(null, loaded);
            Assert.Equal(1u, loaded.SelectedTab);
            Assert.Equal("192.0.2.9", loaded.DiscoverySettingsModel.IPAddressString);
            Assert.True(loaded.DiscoverySettingsModel.UseLocalHost);
        }
        finally
        {
            File.Delete(settings.GetSettingsFilePath());
        }
    }
}
