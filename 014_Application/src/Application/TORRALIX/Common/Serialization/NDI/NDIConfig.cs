/*
 * Object model for a nested JSON settings document. A top-level "ndi" object holds the machine
 * name, group settings, a discovery server and send switches for the tcp, rudp and unicast
 * transports. Properties marked [Reactive] raise change notifications when assigned, while
 * NDIRoot's own properties are plain auto-properties. Constructors create the nested objects, so a
 * fresh NDIConfig has Groups, Networks and every Send object in place.
 */
using System.Text.Json.Serialization;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Common.Serialization.NDI;

public sealed class Groups : ReactiveObjectBase
{
    [JsonPropertyName("send")]
    [Reactive]
    public string Send { get; set; } = default!;

    [JsonPropertyName("recv")]
    [Reactive]
    public string Receive { get; set; } = default!;

    /// <summary>
    /// Defaults to .*, which matches any string; it keeps that value when the JSON has no
    /// recv_regex.
    /// </summary>
    [JsonPropertyName("recv_regex")]
    [Reactive]
    public string ReceiveRegex { get; set; }

    public Groups() =>
        ReceiveRegex = ".*";
}

public sealed class NDIConfig : ReactiveObjectBase
{
    [JsonPropertyName("ndi")]
    [Reactive]
    public NDIRoot NDIRoot { get; set; } = default!;

    public NDIConfig() =>
        NDIRoot = new NDIRoot();
}

/// <summary>
/// Replacing a child object here raises no property-changed notification, unlike the [Reactive]
/// members.
/// </summary>
public sealed class NDIRoot : ReactiveObjectBase
{
    [JsonPropertyName("machinename")]
    public string MachineName { get; set; } = default!;

    [JsonPropertyName("groups")]
    public Groups Groups { get; set; } = new();

    [JsonPropertyName("networks")]
    public Networks Networks { get; set; } = new();

    [JsonPropertyName("tcp")]
    public TCP TCP { get; set; } = new();

    [JsonPropertyName("rudp")]
    public RUDP RUDP { get; set; } = new();

    [JsonPropertyName("unicast")]
    public Unicast Unicast { get; set; } = new();
}

public sealed class Networks : ReactiveObjectBase
{
    [JsonPropertyName("discovery")]
    [Reactive]
    public string DiscoveryServer { get; set; } = default!;
}

public sealed class RUDP : ReactiveObjectBase
{
    [JsonPropertyName("send")]
    [Reactive]
    public Send Send { get; set; } = default!;

    public RUDP() =>
        Send = new Send();
}

public sealed class Send : ReactiveObjectBase
{
    /// <summary>
    /// Nullable, so an absent or null value stays distinct from an explicit false.
    /// </summary>
    [JsonPropertyName("enable")]
    [Reactive]
    public bool? Enable { get; set; } = default!;
}

public sealed class TCP : ReactiveObjectBase
{
    [JsonPropertyName("send")]
    [Reactive]
    public Send Send { get; set; } = default!;

    public TCP() =>
        Send = new Send();
}

public sealed class Unicast : ReactiveObjectBase
{
    [JsonPropertyName("send")]
    [Reactive]
    public Send Send { get; set; } = default!;

    public Unicast() =>
        Send = new Send();
}
