/*
 * Holds the settings written to bridge.json: an NDI root under the "torralix" key and the launch
 * configuration under "bridge". The constructor creates both, so neither property starts out null.
 */
using System.Text.Json.Serialization;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.Serialization.NDI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Data;

[WriteOnlySettings]
public class BridgeConfig : ApplicationSettings
{
    public override string GetSettingsFileName() => "bridge.json";

    [Reactive]
    [JsonPropertyName("torralix")]
    public NDIRoot NDIRoot { get; set; }
    
    [Reactive]
    [JsonPropertyName("bridge")]
    public BridgeLaunchConfig LaunchConfig { get; set; }

    public BridgeConfig()
    {
        NDIRoot = new NDIRoot();
        LaunchConfig = new BridgeLaunchConfig();
    }
}
