using System.Text.Json.Serialization;
using Application.TORRALIX.Bridge.Common.Helpers;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.Serialization.TORRALIX;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Data;

/// <summary>
/// Bridge service configuration file; the JSON property names define the file's keys.
/// </summary>
[WriteOnlySettings]
public class BridgeConfig : ApplicationSettings
{
    public override string GetSettingsFileName() => "bridge.json";

    [Reactive]
    [JsonPropertyName("torralix")]
    public TORRALIXRoot TORRALIXRoot { get; set; }
    
    [Reactive]
    [JsonPropertyName("bridge")]
    public BridgeLaunchConfig LaunchConfig { get; set; }

    /// <summary>
    /// Both sections start non-null so the written file always contains them.
    /// </summary>
    public BridgeConfig()
    {
        TORRALIXRoot = new TORRALIXRoot();
        LaunchConfig = new BridgeLaunchConfig();
    }
}
