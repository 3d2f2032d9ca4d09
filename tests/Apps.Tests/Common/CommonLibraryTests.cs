using System.Reactive;
using System.Reactive.Linq;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.ValueConverters;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging.Abstractions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Extensions;
using Xunit;

namespace Apps.Tests.Common;

public interface IPersonData : IDataDefinition
{
    string Name { get; set; }
}

public class Person : ReactiveObjectBase, IPersonData
{
    [Reactive] public string Name { get; set; }
    [Reactive] public int Age { get; set; }
}

public class Other : ReactiveObjectBase, IDataDefinition
{
    [Reactive] public string Name { get; set; }
}

public class CommandHolder : ReactiveObjectBase
{
    [Handler(nameof(Double))]
    public ReactiveCommand<int, int> DoubleCommand { get; set; }

    public ReactiveCommand<Unit, Unit> PlainCommand { get; set; }

    [DoNotBind]
    public ReactiveCommand<Unit, Unit> SkippedCommand { get; set; }

    private int Double(int value) => value * 2;
}

public class BrokenCommandHolder : ReactiveObjectBase
{
    [Handler("Missing")]
    public ReactiveCommand<int, int> Command { get; set; }
}

public class AddressViewModel : BaseViewModel
{
    [Reactive] public string Address { get; set; }

    public AddressViewModel()
    {
        this.ValidationRule(x => x.Address, this.WhenAnyValue(x => x.Address, x => x == "ok"), "bad address");
    }
}

public class TestSettings : ApplicationSettings
{
    [Reactive] public int Volume { get; set; } = 3;

    public override string GetSettingsFileName() => "apps-tests.json";
}

public class AfterKeyExtractor : IValueExtractor
{
    public Func<string, string?>? ExtractionFunction(string key) => line => line[(line.IndexOf(key) + key.Length)..].Trim();
}

public class ChildHost : ProcessHost
{
    public ChildHost(string program, params string[] args) : base(program, NullLogger.Instance, args) { }

    [Reactive, InputBinding("gain")]
    public int Gain { get; set; }

    [Reactive, OutputBinding("level", typeof(AfterKeyExtractor), typeof(StringToUintValueConverter))]
    public uint Level { get; set; }
}

public class CommonLibraryTests
{
    private static Lazy<IHost> _host => TestSupport.Host;

    private static string ChildScript => Path.Combine(AppContext.BaseDirectory, "Common", "child.sh");

    [Fact]
    public void ReactivePropertyDrivesWhenAnyValueButEqualValuesDoNot()
    {
        var person = new Person();
        var seen = new List<string>();
        person.WhenAnyValue(x => x.Name).Subscribe(x => seen.Add(x ?? "<null>"));

        person.Name = "a";
        person.Name = "a";
        person.Name = "b";

        Assert.Equal(new[] { "<null>", "a", "b" }, seen);
    }

    [Fact]
    public void HandlerAttributeBuildsCommandsAndUnitCommandsGetANoOp()
    {
        var holder = new CommandHolder();

        Assert.Equal(8, holder.DoubleCommand.Execute(4).Wait());
        Assert.NotNull(holder.PlainCommand);
        Assert.Null(holder.SkippedCommand);
        Assert.Throws<ArgumentOutOfRangeException>(() => new BrokenCommandHolder());
    }

    [Fact]
    public void CopyToCopiesOnlySharedDataDefinitionsAndFailsWithoutOne()
    {
        var from = new Person { Name = "x", Age = 4 };
        var to = new Person();

        from.CopyTo(to);

        Assert.Equal("x", to.Name);
        Assert.Equal(0, to.Age);
        Assert.Throws<Exception>(() => from.CopyTo(new Other()));
    }

    [Fact]
    public void ReactiveBindAndCopyFollowChanges()
    {
        var source = new Person { Name = "a", Age = 1 };
        var copy = new Person();
        source.ReactiveCopy(copy);
        Assert.Equal(("a", 1), (copy.Name, copy.Age));

        var oneWay = new Person();
        using (source.ReactiveBindOneWay(oneWay))
        {
            Assert.Equal("a", oneWay.Name);
            source.Age = 2;
            Assert.Equal(2, oneWay.Age);
        }

        var twoWay = new Person();
        using (source.ReactiveBindTwoWay(twoWay))
        {
            twoWay.Name = "back";
            Assert.Equal("back", source.Name);
        }
    }

    [Fact]
    public void KeyValueServiceDeliversValuesOfTheAskedType()
    {
        var service = new KeyValueService();
        var seen = new List<int>();
        using var subscription = service.Subscribe<int>("runtime_mode", seen.Add);

        service.SetValue("runtime_mode", 2);
        service.SetValue("runtime_mode", "text");

        Assert.Equal(new[] { 2 }, seen);
        Assert.False(service.TryGetValue<int>("runtime_mode", out _));
        Assert.True(service.TryGetValue<string>("runtime_mode", out var text));
        Assert.Equal("text", text);
        Assert.False(service.TryGetValue<int>("missing", out _));
    }

    [Fact]
    public void FailedValidationRuleMakesTheViewModelInvalid()
    {
        var viewModel = new AddressViewModel { Address = "nope" };
        Assert.False(viewModel.ViewModelStateIsValid);

        viewModel.Address = "ok";
        Assert.True(viewModel.ViewModelStateIsValid);
    }

    [Fact]
    public void BuildRegistersSingletonsSettingsAndTheHelpLauncher()
    {
        var services = _host.Value.Services;

        var keyValues = services.GetRequiredService<KeyValueService>();
        Assert.Contains(keyValues, services.GetServices<ISingletonService>());
        Assert.Same(services.GetRequiredService<TestSettings>(), services.GetServices<ApplicationSettings>().OfType<TestSettings>().Single());
        Assert.NotNull(services.GetRequiredService<ApplicationSettingsService>());
        Assert.True(services.GetRequiredService<NDILauncherService>().LaunchCheck());
        Assert.Same(NDIApplication._Host, NDIApplication.Host);
    }

    [Fact]
    public void SettingsAreSavedToTheProgramsFolderAndLoadedBack()
    {
        var services = _host.Value.Services;
        var settings = services.GetRequiredService<TestSettings>();
        var file = settings.GetSettingsFilePath();
        try
        {
            settings.Volume = 7;
            services.GetRequiredService<ApplicationSettingsService>().Save<TestSettings>();

            Assert.Contains("\"volume\": 7", File.ReadAllText(file));
            Assert.Contains("testhost", file);
            using (var wrapper = new SettingsWrapper(null, new TestSettings()))
            {
                var loaded = new TestSettings();
                using (new SettingsWrapper(null, loaded))
                {
                    Assert.Equal(7, loaded.Volume);
                }
            }

            File.WriteAllText(file, "{ not json");
            var afterBadJson = new TestSettings();
            new SettingsWrapper(null, afterBadJson);
            Assert.Equal(3, afterBadJson.Volume);

            File.Delete(file);
            var afterMissingFile = new TestSettings();
            new SettingsWrapper(null, afterMissingFile);
            Assert.Equal(3, afterMissingFile.Volume);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public async Task ProcessHostBindsInputAndOutputAndStopsTheChild()
    {
        using var host = new ChildHost("/bin/sh", ChildScript);
        var run = host.LaunchAsync();

        TestSupport.WaitUntil(() => host.Level == 5);
        host.Gain = 9;
        TestSupport.WaitUntil(() => host.Level == 9);

        await host.StopAsync();
        await run.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal(ProcessState.Exited, host.ProcessState);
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

        host.Gain = -1;
        await run.WaitAsync(TimeSpan.FromSeconds(10));

        Assert.Equal(3, host.Exit);
        Assert.Equal(new[] { "broken" }, errors);

        using var missing = new ChildHost(Path.Combine(AppContext.BaseDirectory, "no-such-helper"));
        Assert.False(missing.LaunchCheck());
        await missing.LaunchAsync();
        Assert.Null(missing.Exit);
        Assert.NotEqual(ProcessState.Running, missing.ProcessState);
    }
}
