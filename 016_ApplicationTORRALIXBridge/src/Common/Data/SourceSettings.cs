/*
 * Holds the settings written to src_config.json: a single NDI root under "torralix", created in
 * the constructor so it is never null.
 */
using System.Text.Json.Serialization;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.Serialization.NDI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Data;

[WriteOnlySettings]
public sealed class SourceSettings : ApplicationSettings
{
    public override string GetSettingsFileName() => "src_config.json";
    
    [Reactive]
    [JsonPropertyName("torralix")]
    public NDIRoot NDIRoot { get; set; }

    public SourceSettings()
    {
        NDIRoot = new NDIRoot();
    }
}
