/*
 * Tests the shared reactive and hosting helpers: reactive properties, commands built from Handler
 * attributes, copying and binding between data definitions, the typed key/value store, host
 * registrations, settings saved to disk, and a host that drives a shell script as a child process.
 * The small classes at the top give the command builder a skipped property and one whose handler
 * name matches no method. ChildHost pairs an input binding with an output binding read through
 * AfterKeyExtractor and a string-to-uint converter. Every test that touches TestSupport.Host
 * shares its singletons and settings instances, so settings one test changes are seen by the
 * others.
 */
using System.Reactive;
using System.Reactive.Linq;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.UI.ViewModels;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.ValueConverters;
using Application.TORRALIX.DiscoveryService.UI.Data;
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using TORRALIX.Common;
using Xunit;

namespace Apps.Tests.Common;

/// <summary>
/// Its only property is marked DoNotBind, and the test expects it to still be null after
/// construction.
/// </summary>
public class SkippingHolder : ReactiveObjectBase
{
    [DoNotBind]
    public ReactiveCommand<Unit, Unit> SkippedCommand { get; set; }
}

/// <summary>
/// The handler name matches no method here, so the test expects the constructor to throw
/// ArgumentOutOfRangeException.
/// </summary>
public class BrokenCommandHolder : ReactiveObjectBase
{
    [Handler("Missing")]
    public ReactiveCommand<int, int> Command { get; set; }
}

public class AfterKeyExtractor : IValueExtractor
{
    /// <summary>
    /// Keeps the trimmed text after the first occurrence of key. For key "level" and a line "level
    /// 5", IndexOf gives 0, so the slice starts at 5 and " 5" trims to "5". If the key is absent,
    /// IndexOf gives -1 and the slice starts at key.Length - 1.
    /// </summary>
    public Func<string, string?>? ExtractionFunction(string key) => line => line[(line.IndexOf(key) + key.Length)..].Trim();
}

public class ChildHost : ProcessHost
{
    /// <summary>
    /// NullLogger.Instance discards whatever the base class logs; program and args are passed on
    /// unchanged.
    /// </summary>
    public ChildHost(string program, params string[] args) : base(program, NullLogger.Instance, args) { }

    /// <summary>
    /// Sent to the child under the name gain. The tests expect 9 to come back as level 9, and -1 to
    /// make the child fail.
    /// </summary>
    [Reactive, InputBinding("gain")]
    public int Gain { get; set; }

    /// <summary>
    /// Filled from the child's output: the extractor cuts out the text after the key, and the
    /// converter turns it into a uint.
    /// </summary>
    [Reactive, OutputBinding("level", typeof(AfterKeyExtractor), typeof(StringToUintValueConverter))]
    public uint Level { get; set; }
}

public class CommonLibraryTests
{
    /// <summary>
    /// A single host for the run, built the first time Value is read.
    /// </summary>
    private static Lazy<IHost> _host => TestSupport.Host;

    /// <summary>
    /// The script is expected beside the test binaries, in a Common folder.
    /// </summary>
    private static string ChildScript => Path.Combine(AppContext.BaseDirectory, "Common", "child.sh");

    [Fact]
    public void ReactivePropertyDrivesWhenAnyValueButEqualValuesDoNot()
    {
        var model = new DiscoverySettingsModel();
        var seen = new List<string>();
        // WhenAnyValue emits the current value when it subscribes, so the starting null is
        // recorded as "<null>" before any set.
        model.WhenAnyValue(x => x.IPAddressString).Subscribe(x => seen.Add(x ?? "<null>"));

        model.IPAddressString = "a";
        // Setting the same value again must raise no change, so seen gets no second "a".
        model.IPAddressString = "a";
        model.IPAddressString = "b";

        Assert.Equal(new[] { "<null>", "a", "b" }, seen);
    }

    [Fact]
    public void HandlerAttributeBuildsCommandsAndUnitCommandsGetANoOp()
    {
        // The test relies on construction having built the commands from their Handler attributes.
        var window = new ServiceWarningWindowViewModel();

        // Wait blocks until the command's observable completes and returns its last value, which
        // must echo the input true.
        Assert.True(window.MaximizeWindow.Execute(true).Wait());
        // Drag takes and returns Unit, so this only checks that its no-op handler completes.
        window.Drag.Execute().Wait();
        Assert.Null(new SkippingHolder().SkippedCommand);
        Assert.Throws<ArgumentOutOfRangeException>(() => new BrokenCommandHolder());
    }

    [Fact]
    public void CopyToCopiesOnlySharedDataDefinitionsAndFailsWithoutOne()
    {
        // Both properties are set on the source, but only IPAddressString is expected to be
        // copied.
        var from = new DiscoverySettingsViewModel { IPAddressString = "x", IsValidIpAddress = true };
        var to = new DiscoverySettingsViewModel();

        from.CopyTo(to);

        Assert.Equal("x", to.IPAddressString);
        Assert.False(to.IsValidIpAddress);
        // Assert.Throws wants exactly Exception, not a subclass, when the two types share no data
        // definition.
        Assert.Throws<Exception>(() => new DiscoverySettingsModel().CopyTo(new ProxyHXRoot()));
    }

    [Fact]
    public void ReactiveBindAndCopyFollowChanges()
    {
        // As the discovery window's settings tab and its saved model are joined.
        var source = new DiscoverySettingsModel { IPAddressString = "a", UseLocalHost = true };
        var copy = new DiscoverySettingsViewModel();
        // The values must be copied at once; they are checked before any change is made.
        source.ReactiveCopy(copy);
        Assert.Equal(("a", true), (copy.IPAddressString, copy.UseLocalHost));

        var oneWay = new DiscoverySettingsViewModel();
        // Pushes the current values on creation and later source changes, until the using block
        // disposes the binding.
        using (source.ReactiveBindOneWay(oneWay))
        {
            Assert.Equal("a", oneWay.IPAddressString);
            source.UseLocalHost = false;
            Assert.False(oneWay.UseLocalHost);
        }

        var twoWay = new DiscoverySettingsViewModel();
        // The view model calls and the model is the argument; changes must flow both ways while
        // the binding is alive.
        using (twoWay.ReactiveBindTwoWay(source))
        {
            twoWay.IPAddressString = "back";
            Assert.Equal("back", source.IPAddressString);
            source.IPAddressString = "model";
            Assert.Equal("model", twoWay.IPAddressString);
        }
    }

    [Fact]
    public void KeyValueServiceDeliversValuesOfTheAskedType()
    {
        var service = new KeyValueService();
        var seen = new List<int>();
        // A subscription for int gets only int values: the later string under the same key is not
        // delivered.
        using var subscription = service.Subscribe<int>("runtime_mode", seen.Add);

        service.SetValue("runtime_mode", 2);
        // Replaces the int, so afterwards TryGetValue<int> fails and TryGetValue<string> succeeds.
        service.SetValue("runtime_mode", "text");

        Assert.Equal(new[] { 2 }, seen);
        Assert.False(service.TryGetValue<int>("runtime_mode", out _));
        Assert.True(service.TryGetValue<string>("runtime_mode", out var text));
        Assert.Equal("text", text);
        Assert.False(service.TryGetValue<int>("missing", out _));
    }

    [Fact]
    public void BuildRegistersSingletonsSettingsAndTheHelpLauncher()
    {
        var services = _host.Value.Services;

        var keyValues = services.GetRequiredService<KeyValueService>();
        Assert.Contains(keyValues, services.GetServices<ISingletonService>());
        // NDISettings must be registered both as itself and as ApplicationSettings, and both must
        // resolve to a single instance.
        Assert.Same(services.GetRequiredService<NDISettings>(), services.GetServices<ApplicationSettings>().OfType<NDISettings>().Single());
        // Passes only because TestSupport.Host adds the help launcher before building.
        Assert.True(services.GetRequiredService<NDILauncherService>().LaunchCheck());
    }

    [Fact]
    public void SettingsAreSavedToTheProgramsFolderAndLoadedBack()
    {
        var services = _host.Value.Services;
        var settings = services.GetRequiredService<DiscoveryServiceSettings>();
        // The path is taken first so the finally block can delete the file whatever happens.
        var file = settings.GetSettingsFilePath();
        try
        {
            settings.SelectedTab = 1;
            services.GetRequiredService<ApplicationSettingsService>().Save<DiscoveryServiceSettings>();

            // The folder is named after the running program, which under the test runner is
            // testhost.
            Assert.Contains("testhost", file);
            var loaded = new DiscoveryServiceSettings();
            // A SettingsWrapper built around a fresh instance loads the saved file into it; the
            // wrapper itself is thrown away.
            new SettingsWrapper(null, loaded);
            Assert.Equal(1u, loaded.SelectedTab);

            File.WriteAllText(file, "{ not json");
            var afterBadJson = new DiscoveryServiceSettings();
            new SettingsWrapper(null, afterBadJson);
            // Unreadable JSON leaves the default value, which the test expects to be 2.
            Assert.Equal(2u, afterBadJson.SelectedTab);

            File.Delete(file);
            var afterMissingFile = new DiscoveryServiceSettings();
            new SettingsWrapper(null, afterMissingFile);
            Assert.Equal(2u, afterMissingFile.SelectedTab);
        }
        finally
        {
            // File.Delete does nothing if the file is already gone, as it is when the steps above
            // succeed.
            File.Delete(file);
        }
    }

    [Fact]
    public async Task ProcessHostBindsInputAndOutputAndStopsTheChild()
    {
        using var host = new ChildHost("/bin/sh", ChildScript);
        // Not awaited yet: run completes when the child exits, so it is awaited after StopAsync.
        var run = host.LaunchAsync();

        // Polls until the output binding has applied the first level the script reports.
        TestSupport.WaitUntil(() => host.Level == 5);
        host.Gain = 9;
        TestSupport.WaitUntil(() => host.Level == 9);

        await host.StopAsync();
        // WaitAsync bounds the wait, so a child that never exits fails the test instead of hanging
        // it.
        await run.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal(ProcessState.Exited, host.ProcessState);
        // A child stopped through StopAsync is expected to exit with code 0.
        Assert.Equal(0, host.Exit);
    }

    [Fact]
    public async Task ProcessHostReportsAChildThatFailsAndAMissingProgram()
    {
        using var host = new ChildHost("/bin/sh", ChildScript);
        var errors = new List<string>();
        using var subscription = host.Errors.Subscribe(errors.Add);
        var run = host.LaunchAsync();
        TestSupport.WaitUntil(() => host.Level == 5);

        // The test expects -1 to make the child end with exit code 3 and report exactly one error
        // line, "broken".
        host.Gain = -1;
        await run.WaitAsync(TimeSpan.FromSeconds(10));

        Assert.Equal(3, host.Exit);
        Assert.Equal(new[] { "broken" }, errors);

        // No such file: LaunchCheck must say false, and LaunchAsync must finish with no exit code
        // and without reaching Running.
        using var missing = new ChildHost(Path.Combine(AppContext.BaseDirectory, "no-such-helper"));
        Assert.False(missing.LaunchCheck());
        await missing.LaunchAsync();
        Assert.Null(missing.Exit);
        Assert.NotEqual(ProcessState.Running, missing.ProcessState);
    }
}
