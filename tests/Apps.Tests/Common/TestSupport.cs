using System.Runtime.CompilerServices;
using Application.TORRALIX.Common;
using Microsoft.Extensions.Hosting;

namespace Apps.Tests.Common;

public static class TestSupport
{
    /// <summary>
    /// NDIApplication scans the assemblies loaded when it is first used; touching it before any test
    /// loads a WPF assembly (which can't load here) keeps that scan to this assembly and Common.
    /// </summary>
    [ModuleInitializer]
    internal static void ScanBeforeWpfAssembliesLoad()
    {
        // The shared network-video config lives under AllUsersProfile: a folder of this run's own.
        Environment.SetEnvironmentVariable("AllUsersProfile", Path.Combine(Path.GetTempPath(), $"apps-tests-{Environment.ProcessId}"));
        _ = NDIApplication._HostBuilder;
    }

    /// <summary>
    /// The run's one host (NDIApplication holds a single one), with the help launcher and the Bridge's
    /// registrations: its WPF assembly can't be scanned here, so its services are registered as its App does.
    /// </summary>
    public static readonly Lazy<IHost> Host = new(() =>
    {
        NDIApplication.AppOid = OpenTelemetryAppOid.TestPatterns;
        NDIApplication.AddHelpLauncherService("/NDIBridgeLearnButton");
        Bridge.BridgeTests.Register(NDIApplication._HostBuilder);
        NDIApplication._HostBuilder.ConfigureServices((_, services) => Discovery.DiscoveryTests.Register(services));
        return NDIApplication.Build();
    });

    public static void WaitUntil(Func<bool> condition, int timeoutMs = 10000)
    {
        var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (!condition())
        {
            if (DateTime.UtcNow > end)
            {
                throw new TimeoutException("Condition not met in time.");
            }
            Thread.Sleep(10);
        }
    }
}
