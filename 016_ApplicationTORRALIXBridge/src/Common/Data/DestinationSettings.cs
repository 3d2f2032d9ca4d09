/*
 * Holds the settings written to dest_config.json: an NDI root under "torralix" and the encoder
 * settings under "proxyhx".
 */
using System.Text.Json.Serialization;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.Serialization.NDI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Data;

[WriteOnlySettings]
public sealed class DestinationSettings : ApplicationSettings
{
    public override string GetSettingsFileName() => "dest_config.json";
    
    [Reactive]
    [JsonPropertyName("torralix")]
    public NDIRoot NDIRoot { get; set; }
    
    [Reactive]
    [JsonPropertyName("proxyhx")]
    public ProxyHXRoot ProxyHXRoot { get; set; }

    /// <summary>
    /// Both roots are created here, so a fresh object serializes both sections with their own
    /// defaults rather than as nulls.
    /// </summary>
    public DestinationSettings()
    {
        NDIRoot = new NDIRoot();
        ProxyHXRoot = new ProxyHXRoot();
    }
}
