using System.Net;
using System.Reactive.Linq;
using System.Text.Json;
using Application.TORRALIX.Bridge.Common;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Logging;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.Common.ValueExtractors;
using Application.TORRALIX.Bridge.Common.ViewModels;
using Application.TORRALIX.Bridge.UI.ViewModels;
using Application.TORRALIX.Common;
using Apps.Tests.Common;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using Xunit;

namespace Apps.Tests.Bridge;

/// <summary>
/// The Bridge's jobs through its view models and services, against the helper stand-ins in stubs/BridgeHelpers.
/// The services are shared singletons, so these tests run one after another in this class.
/// </summary>
public class BridgeTests
{
    /// <summary>
    /// What the Bridge's App registers, and what the host's scan would find in its assembly.
    /// </summary>
    public static void Register(IHostBuilder builder)
    {
        // The logging test relies on entries written through the host's ILoggerFactory reaching
        // LogSink._Instance, which is registered below, and its LogEntries.
        builder.ConfigureLogging(logging => logging.AddProvider(new LogSinkProvider()));
        builder.ConfigureServices((_, services) =>
        {
            // Each settings type is registered as itself and again as ApplicationSettings, through
            // a factory that resolves it by type, so asking for every ApplicationSettings yields
            // the very same singletons. The foreach variable is fresh in each pass, so each
            // factory keeps its own type.
            foreach (var type in new[] { typeof(BridgeSettings), typeof(BridgeConfig), typeof(SourceSettings), typeof(DestinationSettings) })
            {
                services.AddSingleton(type);
                services.AddSingleton(typeof(ApplicationSettings), s => s.GetRequiredService(type));
            }
            // Same two-way registration for the helper services: resolving ISingletonService gives
            // the instances that Get<PortForwardingService>() and the others return.
            foreach (var type in new[] { typeof(DiscoveryService), typeof(VPNService), typeof(ProxyHXService), typeof(ProxyHXTestService), typeof(PortForwardingService) })
            {
                services.AddSingleton(type);
                services.AddSingleton(typeof(ISingletonService), s => s.GetRequiredService(type));
            }
            services.AddSingleton(LogSink._Instance);
            services.AddSingleton(new LaunchArgumentsService([]));
            services.AddSingleton<MainWindowViewModel>();
            services.AddSingleton<HostViewModel>();
            services.AddSingleton<ConnectionViewModel>();
            services.AddSingleton<LocalViewModel>();
            // Transient view models are built anew on every Get, so the encoder settings,
            // statistics and compatibility tests each start from a fresh instance. The four
            // singletons above carry their state from one test to the next.
            services.AddTransient<LoggingWindowViewModel>();
            services.AddTransient<SystemStatsViewModel>();
            services.AddTransient<HXEncoderSettingsViewModel>();
            services.AddTransient<CompatibilityCheckViewModel>();
            services.AddTransient<ConnectionTestViewModel>();
        });
    }

    /// <summary>
    /// Every test resolves from the provider of TestSupport.Host.Value, so the singletons
    /// registered above are shared by all tests that reach it.
    /// </summary>
    private static IServiceProvider Services => TestSupport.Host.Value.Services;

    private static T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    /// <summary>
    /// Parses the whole settings file on each call, so it sees what the service last wrote.
    /// GetProperty throws KeyNotFoundException when the section is absent, which fails the test.
    /// </summary>
    private static JsonElement ReadJson(ApplicationSettings settings, string section) =>
        JsonDocument.Parse(File.ReadAllText(settings.GetSettingsFilePath())).RootElement.GetProperty(section);

    /// <summary>
    /// StartCommand both starts and stops a tab, so Toggle flips the state and then waits for
    /// IsRunning to reach the wanted value. A call made when that state is already reached would
    /// flip it away, which is why each true call is paired with a false call in finally.
    /// </summary>
    private static void Toggle(LocalViewModel viewModel, bool running)
    {
        // A ReactiveUI command runs only once its Execute observable is subscribed, so this empty
        // Subscribe is what executes it.
        viewModel.StartCommand.Execute().Subscribe();
        TestSupport.WaitUntil(() => viewModel.IsRunning == running);
    }

    [Fact]
    public void HostingWritesTheEnteredPortAndANewKeyAndShowsTheClientsFromTheHelper()
    {
        var window = Get<MainWindowViewModel>();
        var host = window.HostViewModel;
        // The port test has run with the default port and found the public address (this machine's, from the stand-in).
        TestSupport.WaitUntil(() => IPAddress.TryParse(host.IPAddressString, out var address) && !IPAddress.IsLoopback(address) && !host.IsPortValidationRunning);

        // Set before starting, so the config written at start carries port 6001, as asserted
        // below.
        host.PortString = "6001";
        // Wait blocks until the command yields, and the returned key is what the config's secure
        // field must hold.
        var key = host.ResetEncryptionCommand.Execute().Wait();
        Toggle(host, true);
        try
        {
            TestSupport.WaitUntil(() => host.StatusMessage == "Bridge is active with 1 client connections.");
            TestSupport.WaitUntil(() => host.BandwidthMessage == "Send: 1000 Kbit/s; Receive: 2 Mbit/s");
            var launch = ReadJson(Get<BridgeConfig>(), "bridge");
            Assert.Equal(6001, launch.GetProperty("port").GetInt32());
            Assert.Equal(key, launch.GetProperty("secure").GetString());
            Assert.True(launch.GetProperty("host").GetBoolean());
            // The discovery address sits under networks in the torralix section, in the same
            // settings file as the bridge section.
            Assert.Equal("127.0.0.1:5960", ReadJson(Get<BridgeConfig>(), "torralix").GetProperty("networks").GetProperty("discovery").GetString());
            // The entered port is the saved one.
            Assert.Equal(6001, Get<BridgeSettings>().HostModel.Port);
        }
        finally
        {
            Toggle(host, false);
        }
    }

    [Fact]
    public void JoiningWritesTheHostsAddressAndShowsTheLink()
    {
        var join = Get<MainWindowViewModel>().JoinViewModel;
        // A shortened address fails the address rule, which keeps Start off.
        join.IPAddressString = "192.0.2";
        Assert.False(join.ViewModelStateIsValid);
        join.IPAddressString = "192.0.2.10";
        // ReceiveOnly is expected back as receiveonly true in the bridge section below.
        join.ReflectionMode = EReflectionMode.ReceiveOnly;

        Toggle(join, true);
        try
        {
            TestSupport.WaitUntil(() => join.StatusMessage == "Connected to host.");
            var launch = ReadJson(Get<BridgeConfig>(), "bridge");
            Assert.True(launch.GetProperty("join").GetBoolean());
            Assert.Equal("192.0.2.10", launch.GetProperty("address").GetString());
            Assert.True(launch.GetProperty("receiveonly").GetBoolean());
        }
        finally
        {
            Toggle(join, false);
        }
    }

    [Fact]
    public void TheLocalProxyWritesItsConfigsWithTheChosenCodecAndShowsItsBandwidth()
    {
        var local = Get<MainWindowViewModel>().LocalViewModel;
        var model = Get<BridgeSettings>().LocalModel;
        // These are set before Start, so the proxy config written at start carries them; only
        // Quality is changed again once the proxy runs.
        model.InputsToEncode = EInputsToEncode.ALL;
        model.OutputEncoder = EOutputEncoderType.HEVC;
        model.NDI4CompatibilityMode = true;
        model.Quality = 50;
        local.SendGroupNames = "studio";

        Toggle(local, true);
        try
        {
            // Two channels at the config's 0.5 Mbit/s and the audio; a new quality reaches the running proxy.
            TestSupport.WaitUntil(() => Get<ProxyHXService>().TotalKbits == 1256);
            // Worked numbers: 1256 Kbit/s is the two 0.5 Mbit/s channels, 1000, plus 256 for the
            // audio. After Quality goes to 100, the shown bandwidth becomes 2.3 Mbit/s.
            model.Quality = 100;
            TestSupport.WaitUntil(() => local.BandwidthMessage == "2.3 Mbit/s");
            Assert.Equal("NDI Bridge is running.", local.StatusMessage);
            var proxy = ReadJson(Get<DestinationSettings>(), "proxyhx");
            Assert.Equal("passthrough_hevc_aac", proxy.GetProperty("codec").GetString());
            // This is read after the quality change, and the file's bitrate is still 0.5.
            Assert.Equal(0.5, proxy.GetProperty("bitrate").GetDouble(), 2);
            Assert.True(proxy.GetProperty("machinefilter").GetBoolean());
            // Two video channels, matching the two channels in the 1256 total.
            Assert.Equal(2u, Get<ProxyHXService>().NumOfVidHChannels);
        }
        finally
        {
            Toggle(local, false);
        }
    }

    [Fact]
    public void TheLocalTabShowsTheGpuAlertWhenTheProxyCantOpenAnEncoder()
    {
        var local = Get<MainWindowViewModel>().LocalViewModel;
        var model = Get<BridgeSettings>().LocalModel;
        model.InputsToEncode = EInputsToEncode.TORRALIX_HIGH_BANDWIDTH;
        model.OutputEncoder = EOutputEncoderType.HEVC10;

        Toggle(local, true);
        try
        {
            TestSupport.WaitUntil(() => local.GPULimitsReached);
        }
        finally
        {
            Toggle(local, false);
        }
    }

    [Fact]
    public void AFailingOrMissingHelperIsReportedAsAnError()
    {
        var local = Get<MainWindowViewModel>().LocalViewModel;
        var errors = new List<string>();
        // Error messages the tab raises are gathered here, and the using ends the subscription
        // when the test returns.
        using var subscription = local.ErrorCommand.Subscribe(errors.Add);
        // The GPU test shares the proxy's program: it has run before the program is taken away.
        TestSupport.WaitUntil(() => Get<ProxyHXTestService>().TestCompleted);
        // The real helper is moved aside rather than deleted, so finally can put it back for the
        // tests that follow.
        string helper = Path.Combine(AppContext.BaseDirectory, "Application.NDI.ProxyHX.x64.exe"), aside = helper + ".aside";
        File.Move(helper, aside);
        try
        {
            // SetUnixFileMode throws PlatformNotSupportedException on Windows, so this step needs
            // a Unix-like system where a shell script can stand in for the helper. The script
            // writes to stderr and exits with 3.
            File.WriteAllText(helper, "#!/bin/sh\necho \"bad config\" >&2\nexit 3\n");
            File.SetUnixFileMode(helper, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            local.StartCommand.Execute().Subscribe();
            // Both conditions are awaited: the message carries the script's exit code 3, and the
            // tab must be back to not running.
            TestSupport.WaitUntil(() => errors.Contains("ProxyHX stopped with exit code 3.") && !local.IsRunning);

            // With no file at the path at all, launching fails, which gives the second message.
            File.Delete(helper);
            local.StartCommand.Execute().Subscribe();
            TestSupport.WaitUntil(() => errors.Contains("ProxyHX could not be started.") && !local.IsRunning);
        }
        finally
        {
            // File.Delete does nothing when the file is already gone, so this works whichever step
            // failed before the original is moved back.
            File.Delete(helper);
            File.Move(aside, helper);
        }
    }

    [Fact]
    public async Task APortChangedDuringItsTestIsRetestedAndQuitStopsTheRetest()
    {
        var host = Get<MainWindowViewModel>().HostViewModel;
        var portTest = Get<PortForwardingService>();
        var lines = new List<string>();
        // Waits out any port test already running, so the lines gathered below belong only to the
        // tests started here.
        TestSupport.WaitUntil(() => !host.IsPortValidationRunning);
        using var subscription = portTest.Output.Subscribe(lines.Add);
        try
        {
            // Turning verification on starts a port test, and the port is changed while that test
            // runs.
            host.VerifyIPSettings = true;
            TestSupport.WaitUntil(() => portTest.IsRunning);
            host.PortString = "6020";

            // The retest starts once the first test has given its result, and holds its own process.
            TestSupport.WaitUntil(() => lines.Count(x => x.StartsWith("public")) == 2);
            // After two public lines, one per test, the retest's own process is running and
            // reports memory use.
            Assert.Equal(ProcessState.Running, portTest.ProcessState);
            Assert.True(portTest.MemoryUse > 0);

            // Quit stops every helper: the retest ends before its result.
            await portTest.StopAsync();
            TestSupport.WaitUntil(() => portTest.ProcessState == ProcessState.Exited);
            // Of the two tests, only the first wrote an external line.
            Assert.Single(lines, x => x.StartsWith("external"));
        }
        finally
        {
            // Restored so the shared host view model leaves this test as it found it.
            host.VerifyIPSettings = false;
        }
    }

    [Fact]
    public void TheConnectionTestAdviceIsCappedAtTheBridgesMaximumAndApplied()
    {
        var host = Get<MainWindowViewModel>().HostViewModel;
        Toggle(host, true);
        try
        {
            var test = host.ConnectionTestViewModel;
            TestSupport.WaitUntil(() => test.HasConnectionTestRequirements);
            // 20 Mbit/s needs 10 s of buffer on the stand-in's link, more than the bridge's 2000 ms.
            test.Bitrate = 20;
            test.ToggleConnectionTestStateCommand.Execute().Subscribe();
            TestSupport.WaitUntil(() => test.RecommendedBufferLength == 2000);
            Assert.Equal("Recommended Buffer: 2000 ms", test.TestTextBox);

            test.ApplyBufferCommand.Execute().Subscribe();
            // Apply sets the host view model's BufferLength at once, while the VPN service
            // receives it later, hence the wait on the next line.
            Assert.Equal(2000u, host.BufferLength);
            TestSupport.WaitUntil(() => Get<VPNService>().BufferLength == 2000);
        }
        finally
        {
            Toggle(host, false);
        }
    }

    [Fact]
    public void EncoderSettingsOfferTheCodecsTheGpuTestFoundAndMapQualityToBitrate()
    {
        var settings = Get<HXEncoderSettingsViewModel>();
        TestSupport.WaitUntil(() => settings.GPUList?.Count == 1);

        Assert.Equal(["Test GPU"], settings.GPUList);
        // The listed GPU is chosen as soon as the list arrives.
        Assert.Equal("Test GPU", settings.SelectedGPU);
        Assert.Equal([EOutputEncoderType.H264, EOutputEncoderType.NDI_HIGH_BANDWIDTH], settings.OutputEncoderTypes!.Keys);
        // A codec found later reaches the list's views with the whole list.
        var offered = new List<int>();
        // Skip(1) drops the value WhenAnyValue gives on subscribing, so offered records only
        // changes. A single entry of 3 means enabling HEVC10 replaced the list once, adding a
        // third codec to the two above.
        using (settings.WhenAnyValue(x => x.OutputEncoderTypes).Skip(1).Subscribe(x => offered.Add(x!.Count)))
            settings.HEVC10EncodingEnabled = true;
        Assert.Equal([3], offered);
        // A name not in GPUList is refused, and the selection stays on the listed GPU.
        settings.SelectedGPU = "unknown";
        Assert.Equal("Test GPU", settings.SelectedGPU);

        settings.MediumQualityCommand.Execute().Subscribe();
        Assert.True(settings.IsMediumQuality);
        Assert.Equal("8Mbit at 1080p60", settings.QualityMbitDescription);

        // With nothing to encode, high bandwidth output falls back to a codec the GPU offers.
        settings.OutputEncoder = EOutputEncoderType.NDI_HIGH_BANDWIDTH;
        // With the output set to high bandwidth first, choosing no inputs moves it to H264, the
        // first codec listed above, and disables the settings.
        settings.InputsToEncode = EInputsToEncode.NONE;
        Assert.Equal(EOutputEncoderType.H264, settings.OutputEncoder);
        Assert.False(settings.SettingsEnabled);
    }

    [Fact]
    public void TheCompatibilityCheckShowsWhatTheGpuTestReported()
    {
        var check = Get<CompatibilityCheckViewModel>();
        // A fresh instance, which reads the GPU test's report once TestCompleted is set.
        TestSupport.WaitUntil(() => check.TestCompleted);

        Assert.True(check.HasCompatibleGPU);
        Assert.True(check.SupportsH264Encoding && check.SupportsH264Decoding);
        Assert.False(check.HasHEVCCodec);
        Assert.False(check.TestFailedToComplete);
        Assert.False(check.ShowError);
    }

    [Fact]
    public void StatisticsShowTheHelpersTrafficWhileRunning()
    {
        var local = Get<MainWindowViewModel>().LocalViewModel;
        var stats = Get<SystemStatsViewModel>();
        Toggle(local, true);
        try
        {
            TestSupport.WaitUntil(() => stats.ProcessGPUEncodeString == "12.5 %" && stats.UpTime > TimeSpan.Zero);
            // A helper line that names a statistic without its value reads as nothing.
            Assert.Null(new VPNStatsValueExtrator().ExtractionFunction("latency")("latency unknown"));
        }
        finally
        {
            Toggle(local, false);
        }
        // Once the tab is stopped, the uptime returns to zero.
        TestSupport.WaitUntil(() => stats.UpTime == TimeSpan.Zero);
    }

    [Fact]
    public void LoggedEntriesKeepTheirFacilityAndValueThroughTheExportedJson()
    {
        // The log window's own queue needs WPF's dispatcher, so this follows the entries its export writes
        // and its readback reads; an entry holding an exception used to stop the export.
        var logger = Get<ILoggerFactory>().CreateLogger("test");
        var seen = new List<LogEntry>();
        using var subscription = LogSink._Instance.LogEntries.Subscribe(seen.Add);
        // The EventId name "ProxyHX:Total (Kbit/s)" is expected back as facility ProxyHX and event
        // name Total (Kbit/s), with 4756 from the message as the entry's value.
        logger.Log(LogLevel.Information, new EventId((int)LogType.TimeSeries, "ProxyHX:Total (Kbit/s)"), "[ProxyHX:Total (Kbit/s)] value: 4756");
        // The exception travels with the entry, which the export must get through; the readback
        // checks this entry's facility, level and message.
        logger.Log(LogLevel.Error, new EventId((int)LogType.General, "Bridge"), new InvalidOperationException("boom"), "helper failed");
        // Entries are filtered by facility because the sink also receives what the running
        // services log. Logging order puts the ProxyHX entry first.
        var entries = seen.Where(x => x.Facility is "ProxyHX" or "Bridge").ToList();

        // A round trip through System.Text.Json stands in for the export and its readback.
        var readback = JsonSerializer.Deserialize<List<LogEntry>>(JsonSerializer.Serialize(entries))!;

        Assert.Equal(4756, readback[0].Value);
        Assert.Equal(("ProxyHX", "Total (Kbit/s)", LogType.TimeSeries), (readback[0].Facility, readback[0].EventName, readback[0].Type));
        Assert.Equal(("Bridge", LogLevel.Error, "helper failed"), (readback[1].Facility, readback[1].LogLevel, readback[1].Message));
    }

    [Fact]
    public void LaunchFlagsMatchAnywhereInTheArgumentsWhateverTheCase()
    {
        // "/HOST" matches despite its case, and "--/autorun" matches despite its leading dashes;
        // the three other flags stay off.
        var flags = new LaunchArgumentsService(["/HOST", "--/autorun"]);
        Assert.True(flags.HostFlag && flags.AutorunFlag);
        Assert.False(flags.JoinFlag || flags.LocalFlag || flags.NoGuiFlag);
    }

    [Fact]
    public void BadPortTextIsIgnoredAndTheNextGoodOneIsTaken()
    {
        var join = Get<MainWindowViewModel>().JoinViewModel;
        join.PortString = "6010";
        // 70000 lies above 65535, the largest port number, so the text is ignored and Port keeps
        // 6010; the next good text, 6011, is then taken.
        join.PortString = "70000";
        Assert.Equal(6010, join.Port);
        join.PortString = "6011";
        Assert.Equal(6011, join.Port);
    }

    [Fact]
    public void BandwidthTextDoesNotWrapAboveFourGigabit()
    {
        // 600,000,000 bytes are 4,800,000,000 bits, above uint.MaxValue of 4,294,967,295, so a bit
        // count kept in a uint would wrap; the text must read 4.8 Gbit/s.
        Assert.Equal("4.8 Gbit/s", 600_000_000u.ToBandwidthUnitFromBytes());
        // 5,000,000 Kbit/s is 5 Gbit/s in decimal units, shown without a decimal place.
        Assert.Equal("5 Gbit/s", 5_000_000u.ToBandwidthUnitFromKbits());
    }
}
