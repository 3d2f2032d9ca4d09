using System.Net;
using System.Net.Http;
using System.Reactive.Linq;
using Application.TORRALIX.Common;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Services;

/// <summary>
///     Provides Port Forwarding Services.
/// </summary>
public sealed class PortForwardingService : ProcessHost, ISingletonService
{
    private readonly ILogger m_logger;

    private readonly EventId m_eventId;

    private const uint NDI_PUBLIC_PORT = 7000;
    private const string STUN_SRV_1 = "stun-a.vendor.example";
    private const string STUN_SRV_2 = "stun-b.vendor.example";
    private const string FALLBACK_IP_RESOLUTION_SERVICE = "https://ipcheck.vendor.example/ipcheck";

    private readonly IDisposable m_ipResolutionFailureHandle;

    /// <summary>
    ///     Initializes a new instance of the <see cref="PortForwardingService"/> class.
    /// </summary>
    /// <param name="logger"></param>
    public PortForwardingService(ILogger<PortForwardingService> logger)
        : base("Application.NDI.Public.x64.exe", logger, [])
    {
        const string facilityName = "NDI Public";

        m_logger = logger;
        m_eventId = new EventId(1, facilityName);

        LogStateAndErrors(m_eventId, facilityName);
        Output.Subscribe(x => logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] {x}"))
            .AddToDisposables(this);

        var keyValuePair =
            Output
                .Where(x => !string.IsNullOrEmpty(x) && x.Contains(':'))
                .Select(x => x.Split(':').Take(2))
                .Where(x => x.Count() == 2)
                .Select(x => (First: x.First().Trim(), Last: x.Last().Trim()));

        // The filters are ANDed against the lower-cased key, so this picks up any output line
        // whose key contains both "public" and "address"; the value is lower-cased too, so "Error"
        // matches "error".
        var ipObservable = GetResultAsObservable(keyValuePair, filters: ["public", "address"]);

        // The handle is kept so the fallback can drop this binding once it succeeds; otherwise a
        // later error line from the helper would set the flag back to true and start the fallback
        // again.
        m_ipResolutionFailureHandle = ipObservable
            .Select(x => x.Contains("error"))
            .BindTo(this, x => x.FailedToObtainPublicIP);
        m_ipResolutionFailureHandle.AddToDisposables(this);

        // Values that do not parse, such as error text, are dropped, so PublicIPAddress keeps its
        // last good value instead of being cleared.
        ipObservable
            .Where(x => IPAddress.TryParse(x, out _))
            .Select(IPAddress.Parse)
            .BindTo(this, x => x.PublicIPAddress)
            .AddToDisposables(this);

        // Any value without "failed" in it counts as success, including unexpected text.
        GetResultAsObservable(keyValuePair, filters: ["external", "connection"])
            .Select(x => !x.Contains("failed"))
            .BindTo(this, x => x.ExternalConnectionSucceeded)
            .AddToDisposables(this);

        this.WhenAnyValue(x => x.ProcessState)
                    .Select(x => x is ProcessState.Running)
                    .BindTo(this, x => x.IsRunning)
                    .AddToDisposables(this);

        // The Where means the fallback runs only on a change to true, not when the flag clears.
        this.WhenAnyValue(x => x.FailedToObtainPublicIP)
            .Where(x => x)
            .Subscribe(_ => IpResolutionFallback())
            .AddToDisposables(this);
    }

    /// <summary>
    ///     Gets or sets a value indicating whether this <see cref="PortForwardingService"/> is running.
    /// </summary>
    /// <value>
    ///     <c>true</c> if running; otherwise, <c>false</c>.
    /// </value>
    [Reactive]
    public bool IsRunning { get; set; }

    /// <summary>
    ///     Gets or sets the public ip address.
    /// </summary>
    /// <value>
    ///     The public ip address.
    /// </value>
    [Reactive]
    public IPAddress? PublicIPAddress { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether we failed to obtain the public ip.
    /// </summary>
    /// <value>
    ///     <c>true</c> if failed to obtain the public IP; otherwise, <c>false</c>.
    /// </value>
    [Reactive]
    public bool FailedToObtainPublicIP { get; set; }

    /// <summary>
    ///     Gets or sets a value indicating whether a connection could be made to the NDI Signal Server.
    /// </summary>
    /// <value>
    ///     <c>true</c> if the external connection succeeded; otherwise, <c>false</c>.
    /// </value>
    [Reactive]
    public bool ExternalConnectionSucceeded { get; set; }

    /// <summary>
    ///     Gets the result as an observable <see cref="string"/>.
    /// </summary>
    /// <param name="keyValuePair">The key value pair.</param>
    /// <param name="filters">The filters.</param>
    /// <returns>An observable <see cref="string"/></returns>
    public static IObservable<string> GetResultAsObservable(IObservable<(string First, string Last)> keyValuePair, params string[] filters) =>
        keyValuePair
            .Where(x =>
            {
                var safe = x.First.ToLowerInvariant();
                return filters.All(y => safe.Contains(y));
            })
            .Select(x => x.Last.ToLowerInvariant().Trim());

    /// <summary>
    ///     This is a fall-back in the event that the default implementation of earlier NDI Public releases does not resolve.
    /// </summary>
    public async void IpResolutionFallback()
    {
        try
        {
            using var client = new HttpClient();
            var response = await client.GetAsync(FALLBACK_IP_RESOLUTION_SERVICE);

            // A failed status or unparsable body leaves FailedToObtainPublicIP true, with nothing
            // here to retry.
            if (!response.IsSuccessStatusCode)
                return;

            var responseText = await response.Content.ReadAsStringAsync();
            if (!IPAddress.TryParse(responseText.ToLowerInvariant().Trim(), out var address))
                return;

            PublicIPAddress = address;
            m_logger.LogInformation(m_eventId, $"Reolved public IP address as {PublicIPAddress}");

            // The binding is disposed before the flag is cleared so that no further helper output
            // can overwrite the resolved state.
            m_ipResolutionFailureHandle.Dispose();
            FailedToObtainPublicIP = false;
        }
        catch (Exception ex)
        {
            m_logger.LogWarning(m_eventId, ex, "Unable to resolve public IP address via the fallback.");
        }
    }

    /// <summary>
    ///     Run the app to see the results.
    /// </summary>
    public async Task RunTestAsync(uint port)
    {
        // A second launch is refused while the helper is still running.
        if (IsRunning)
            return;

        var args = new[]
        {
            "-local_address 0.0.0.0",
            $"-local_port {port}",
            $"-remote_address {STUN_SRV_1},{STUN_SRV_2}",
            $"-remote_port {NDI_PUBLIC_PORT}",
            "-retries 1"
        };

        await LaunchAsync(args);
    }
}
