/*
 * Backs an encoder settings dialog, deriving its flags, labels and choice lists from a few source
 * values through reactive pipelines set up in the constructor. Quality commands write into
 * Quality, which drives four tier flags and a bitrate description. Codec support, GPU availability
 * and the GPU list are mirrored from ProxyHXTestService, and the "is_running" key from
 * KeyValueService feeds IsRunning. PopulateAndBindDictionaries then builds the input and output
 * choice dictionaries, plus the rules that enable settings or move the output off
 * NDI_HIGH_BANDWIDTH when nothing is encoded. Every subscription is registered through
 * AddToDisposables on this instance.
 */
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.UI.ViewModels;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;
using System.Reactive.Linq;

namespace Application.TORRALIX.Bridge.Common.ViewModels;

public class HXEncoderSettingsViewModel : BaseDialogViewModel, IHXEncoderSettingsData
{
    [Reactive]
    public uint Quality { get; set; }
    [Reactive]
    public string? SelectedGPU { get; set; }
    [Reactive]
    public EOutputEncoderType OutputEncoder { get; set; }
    [Reactive]
    public EInputsToEncode InputsToEncode { get; set; }
    [Reactive]
    public bool NDI4CompatibilityMode { get; set; }
    [Reactive]
    public bool IsRunning { get; set; }
    [Reactive]
    public bool H264Enabled { get; set; }
    [Reactive]
    public bool HEVCEnabled { get; set; }
    [Reactive]
    public bool HEVC10EncodingEnabled { get; set; }
    [Reactive]
    public bool HEVC10DecodingEnabled { get; set; }
    [Reactive]
    public bool IsLowQuality { get; set; }
    [Reactive]
    public bool IsHighQuality { get; set; }
    [Reactive]
    public bool IsUltraQuality { get; set; }
    [Reactive]
    public bool IsMediumQuality { get; set; }
    [Reactive]
    public bool SettingsEnabled { get; set; }
    [Reactive]
    public bool HasCompatibleGPU { get; set; }
    [Reactive]
    public bool IsFullyCompatible { get; set; }
    [Reactive]
    public string? QualityMbitDescription { get; set; }
    [Reactive]
    public bool NDI4AudioCompatibilityEnabled { get; set; }

    /// <summary>
    /// Only written from the service's GPUList pipeline, and only when the service's list is
    /// non-null.
    /// </summary>
    [Reactive]
    public IReadOnlyList<string>? GPUList { get; private set; }

    /// <summary>
    /// Replaced with a new dictionary on each codec change rather than edited in place, so
    /// observers of this property see every update.
    /// </summary>
    [Reactive]
    public Dictionary<EOutputEncoderType, string>? OutputEncoderTypes { get; set; } = [];
    [Reactive]
    public Dictionary<EInputsToEncode, string>? InputsToEncodeTypes { get; set; } = [];
    /// <summary>
    /// Starts true and is then driven by InputsToEncode in PopulateAndBindDictionaries.
    /// </summary>
    [Reactive]
    public bool IsNDIHighBandwidthOutputAllowed { get; set; } = true;

    [Handler(nameof(LowHandler))]
    public ReactiveCommand<Unit, uint> LowQualityCommand { get; set; }
    [Handler(nameof(MediumHandler))]
    public ReactiveCommand<Unit, uint> MediumQualityCommand { get; set; }
    [Handler(nameof(HighHandler))]
    public ReactiveCommand<Unit, uint> HighQualityCommand { get; set; }
    [Handler(nameof(UltraHandler))]
    public ReactiveCommand<Unit, uint> UltraQualityCommand { get; set; }

    public ReactiveCommand<Unit, Unit> CompatibilityCheckCommand { get; set; }

    public HXEncoderSettingsViewModel(ProxyHXTestService proxyHXTestService, KeyValueService keyValueService)
        : base()
    {
        // Whatever value a quality command produces is written into Quality, which then updates
        // the tier flags and the bitrate description.
        LowQualityCommand.BindTo(this, x => x.Quality).AddToDisposables(this);
        HighQualityCommand.BindTo(this, x => x.Quality).AddToDisposables(this);
        UltraQualityCommand.BindTo(this, x => x.Quality).AddToDisposables(this);
        MediumQualityCommand.BindTo(this, x => x.Quality).AddToDisposables(this);

        // The four ranges never overlap and together cover every uint: below 50 is low, 50–99
        // medium, 100–149 high, and 150 and up ultra. For any Quality exactly one flag is true.
        // The handler values 25, 50, 100 and 150 each fall in their own tier.
        this.WhenAnyValue(x => x.Quality).Select(x => x < 50).BindTo(this, x => x.IsLowQuality).AddToDisposables(this);
        this.WhenAnyValue(x => x.Quality).Select(x => x >= 150).BindTo(this, x => x.IsUltraQuality).AddToDisposables(this);
        this.WhenAnyValue(x => x.Quality).Select(x => x >= 50 && x < 100).BindTo(this, x => x.IsMediumQuality).AddToDisposables(this);
        this.WhenAnyValue(x => x.Quality).Select(x => x >= 100 && x < 150).BindTo(this, x => x.IsHighQuality).AddToDisposables(this);

        proxyHXTestService.WhenAnyValue(x => x.HasCompatibleGPU).BindTo(this, x => x.HasCompatibleGPU).AddToDisposables(this);
        // H264 counts as enabled only when the GPU both encodes and decodes it. HEVC below is
        // treated the same way, while the two HEVC10 flags are kept separate.
        proxyHXTestService.WhenAnyValue(x => x.SupportsH264Encoding, y => y.SupportsH264Decoding)
                          .Select(x => x.Item1 && x.Item2)
                          .BindTo(this, x => x.H264Enabled)
                          .AddToDisposables(this);
        proxyHXTestService.WhenAnyValue(x => x.SupportsHEVCEncoding, y => y.SupportsHEVCDecoding)
                          .Select(x => x.Item1 && x.Item2)
                          .BindTo(this, x => x.HEVCEnabled)
                          .AddToDisposables(this);
        proxyHXTestService.WhenAnyValue(x => x.SupportsHEVC10Encoding).BindTo(this, x => x.HEVC10EncodingEnabled).AddToDisposables(this);
        proxyHXTestService.WhenAnyValue(x => x.SupportsHEVC10Decoding).BindTo(this, x => x.HEVC10DecodingEnabled).AddToDisposables(this);

        // Null lists from the service are dropped, so the last non-null list stays in place.
        proxyHXTestService.WhenAnyValue(x => x.GPUList)
                          .Where(x => x is not null)
                          .BindTo(this, x => x.GPUList)
                          .AddToDisposables(this);

        // Keeps SelectedGPU valid: it does nothing while the list is null or empty, keeps a
        // current choice that is still listed, and otherwise picks the first entry. Setting
        // SelectedGPU fires this again, but the new value is now listed, so it stops there.
        this.WhenAnyValue(x => x.SelectedGPU, x => x.GPUList)
            .Subscribe(x =>
            {
                if (GPUList is null || GPUList.Count is 0) return;

                if (!string.IsNullOrEmpty(SelectedGPU) && GPUList?.Contains(SelectedGPU) is true) return;

                SelectedGPU = GPUList?[0];
            })
            .AddToDisposables(this);

        // Needs both H264 and HEVC; HEVC10 support does not affect this flag.
        this.WhenAnyValue(x => x.H264Enabled, x => x.HEVCEnabled)
            .Select(x => x.Item1 && x.Item2)
            .BindTo(this, x => x.IsFullyCompatible)
            .AddToDisposables(this);

        // Scales Quality by a per-codec factor. Quality 100 gives "16Mbit at 1080p60" for H264 and
        // "11Mbit at 1080p60" for HEVC or HEVC10. Other encoders get no description.
        this.WhenAnyValue(x => x.Quality, x => x.OutputEncoder, (quality, outputEncoder) =>
                outputEncoder switch
                {
                    EOutputEncoderType.H264 => $"{quality * 0.16:#.#}Mbit at 1080p60",
                    EOutputEncoderType.HEVC or EOutputEncoderType.HEVC10 => $"{quality * 0.11:#.#}Mbit at 1080p60",
                    _ => null
                })
            .BindTo(this, x => x.QualityMbitDescription)
            .AddToDisposables(this);

        PopulateAndBindDictionaries(proxyHXTestService);

        // Reads the stored value first so IsRunning is correct before any change is published. The
        // subscription after it picks up later changes.
        if (keyValueService.TryGetValue<bool>("is_running", out var isRunning))
        {
            IsRunning = isRunning;
        }
        keyValueService.Subscribe<bool>("is_running", x => IsRunning = x).AddToDisposables(this);
    }

    private void PopulateAndBindDictionaries(ProxyHXTestService hXTestService)
    {
        // Lists every EInputsToEncode value with its display name. It runs once, from the
        // constructor, because Dictionary.Add rejects keys that are already present.
        foreach (var value in Enum.GetValues(typeof(EInputsToEncode)).Cast<EInputsToEncode>())
        {
            var displayName = value.GetAttribute<DisplayNameAttribute>();
            InputsToEncodeTypes.Add(value, displayName.DisplayName);
        }

        // Rebuilds the offered output encoders whenever codec support changes. Supported codecs
        // come first, in a fixed order, and NDI_HIGH_BANDWIDTH is always appended, so the list is
        // never empty. With only H264 supported the result is H264 and NDI_HIGH_BANDWIDTH.
        this.WhenAnyValue(x => x.H264Enabled, x => x.HEVCEnabled, x => x.HEVC10EncodingEnabled)
            .Select(x =>
            {
                var outputEncoderList = new List<EOutputEncoderType>();
                if (x.Item1) outputEncoderList.Add(EOutputEncoderType.H264);
                if (x.Item2) outputEncoderList.Add(EOutputEncoderType.HEVC);
                if (x.Item3) outputEncoderList.Add(EOutputEncoderType.HEVC10);
                outputEncoderList.Add(EOutputEncoderType.NDI_HIGH_BANDWIDTH);

                return outputEncoderList;
            })
            .Subscribe(x =>
            {
                var outputEncoderTypes = new Dictionary<EOutputEncoderType, string>();
                foreach (var value in x)
                {
                    var displayName = value.GetAttribute<DisplayNameAttribute>();
                    outputEncoderTypes.Add(value, displayName.DisplayName);
                }
                OutputEncoderTypes = outputEncoderTypes;
            })
            .AddToDisposables(this);

        // Settings are editable only when some input is encoded and a compatible GPU is present.
        this.WhenAnyValue(x => x.InputsToEncode, x => x.HasCompatibleGPU, (inputsToEncode, hasCompatibleGPU) => inputsToEncode != EInputsToEncode.NONE && hasCompatibleGPU)
            .BindTo(this, x => x.SettingsEnabled)
            .AddToDisposables(this);

        this.WhenAnyValue(x => x.InputsToEncode)
            .Select(x => x is not EInputsToEncode.NONE)
            .BindTo(this, x => x.IsNDIHighBandwidthOutputAllowed)
            .AddToDisposables(this);

        // NDI_HIGH_BANDWIDTH output is not kept while no inputs are encoded.
        this.WhenAnyValue(x => x.InputsToEncode, x => x.OutputEncoder)
            .Where(x => x.Item1 is EInputsToEncode.NONE && x.Item2 is EOutputEncoderType.NDI_HIGH_BANDWIDTH)
            .Subscribe(_ =>
            {
                // Switches to the first other encoder the current dictionary yields. When
                // NDI_HIGH_BANDWIDTH is the only entry, it falls back to H264.
                OutputEncoder = OutputEncoderTypes.Keys
                                .Where(x => x is not EOutputEncoderType.NDI_HIGH_BANDWIDTH)
                                .FirstOrDefault(EOutputEncoderType.H264);
            })
            .AddToDisposables(this);
    }

    /// <summary>
    /// Each value lands in a distinct tier of the ranges used to set the quality flags.
    /// </summary>
    public uint LowHandler() => 25;
    public uint HighHandler() => 100;
    public uint MediumHandler() => 50;
    public uint UltraHandler() => 150;
}
