/*
 * Encoder settings for the "proxyhx" section. The UI-facing values Quality, InputsToEncode,
 * OutputEncoder and NDI4CompatibilityMode are not serialized. Reactive bindings set up in the
 * constructor turn them into the serialized Bitrate and Codec strings. Parallel carries the
 * instance index and total.
 */
using System;
using System.Reactive.Linq;
using System.Text.Json.Serialization;
using Application.TORRALIX.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Data;

/// <summary>
/// Instance and InstanceTotal both default to 1, a single instance out of one.
/// </summary>
public class Parallel : ReactiveObjectBase
{
    [Reactive]
    [JsonPropertyName("instance")]
    public uint Instance { get; set; }
    [Reactive]
    [JsonPropertyName("instance_total")]
    public uint InstanceTotal { get; set; }

    public Parallel()
    {
        Instance = 1;
        InstanceTotal = 1;
    }
}

public class ProxyHXRoot : ReactiveObjectBase, IHXEncoderSettingsData, IDataDefinition
{
    [Reactive]
    [JsonPropertyName("gpu")] 
    public string? SelectedGPU { get; set; }

    [Reactive]
    [JsonPropertyName("codec")] 
    public string? Codec { get; set; }
    
    [Reactive]
    [JsonPropertyName("bitrate")]
    public double Bitrate { get; set; }

    [Reactive]
    [JsonPropertyName("parallel")]
    public Parallel Parallel { get; set; }
    
    [Reactive]
    [JsonPropertyName("maxmachinecount")]
    public int MaxMachineCount { get; set; }
    
    [Reactive]
    [JsonPropertyName("machinefilter")]
    public bool MachineFilter { get; set; }

    /// <summary>
    /// Quality is kept out of the JSON and only feeds Bitrate through the binding in the
    /// constructor.
    /// </summary>
    [Reactive]
    [JsonIgnore]
    public uint Quality  { get; set; }
    
    [Reactive]
    [JsonIgnore]
    public EInputsToEncode InputsToEncode { get; set; }
    
    [Reactive]
    [JsonIgnore]
    public EOutputEncoderType OutputEncoder { get; set; }
    
    [Reactive]
    [JsonIgnore]
    public bool NDI4CompatibilityMode { get; set; }
    
    public ProxyHXRoot()
    {
        this.Parallel = new Parallel();
        // MachineFilter starts enabled; Parallel is created so it is never serialized as null.
        this.MachineFilter = true;

        // Bitrate is Quality divided by 100, rounded to two places. For example, Quality 1550
        // gives 15.5. WhenAnyValue emits the current value at once, so Bitrate is set as soon as
        // the object is constructed.
        this
            .WhenAnyValue(x => x.Quality)
            .Select(x => Math.Round(x / 100.0, 2))
            .BindTo(this, x => x.Bitrate)
            .AddToDisposables(this);
        
        this
            .WhenAnyValue(
                x => x.InputsToEncode, 
                x => x.OutputEncoder,
                x => x.NDI4CompatibilityMode,
                (input, encoder, compat) =>
                {
                    // Pattern order matters: NONE input wins over everything, then a
                    // high-bandwidth output encoder gives "torralix" for any input; unmatched
                    // pairs fall back to "none".
                    var codec = (input, encoder) switch
                    {
                        (EInputsToEncode.NONE, _) => "none",
                        (_, EOutputEncoderType.NDI_HIGH_BANDWIDTH) => "torralix",
                        (EInputsToEncode.TORRALIX_HIGH_BANDWIDTH, EOutputEncoderType.H264) => "h264",
                        (EInputsToEncode.TORRALIX_HIGH_BANDWIDTH, EOutputEncoderType.HEVC) => "hevc",
                        (EInputsToEncode.TORRALIX_HIGH_BANDWIDTH, EOutputEncoderType.HEVC10) => "hevc10",
                        (EInputsToEncode.ALL, EOutputEncoderType.H264) => "passthrough_h264",
                        (EInputsToEncode.ALL, EOutputEncoderType.HEVC) => "passthrough_hevc",
                        (EInputsToEncode.ALL, EOutputEncoderType.HEVC10) => "passthrough_hevc10",
                        _ => "none"
                    };
                    
                    // Compatibility mode appends "_aac" to whatever codec was chosen. For example,
                    // ALL with HEVC becomes "passthrough_hevc_aac", and "none" becomes "none_aac".
                    return compat 
                        ? $"{codec}_{"aac"}" 
                        : codec;
                }
            )
            .BindTo(this, x => x.Codec)
            .AddToDisposables(this);
    }
}
