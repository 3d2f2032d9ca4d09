/*
 * Holds the display state of one discovered source, filled from listener events. ParseEvent maps
 * each event name onto one property, turning byte counts and frame rates into readable text; names
 * it does not know are ignored. After a batch of events, PostEventsProcess clears the stream
 * section the source reports as absent. Every property raises ReactiveUI change notifications, and
 * all string properties start empty rather than null.
 */
using System.Globalization;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.Models;

public class SourceInformation : ReactiveObject
{
    /// <summary>
    /// Called by the woven setters of the [Reactive] properties, so ReactiveUI observers see the change.
    /// </summary>
    protected void OnPropertyChanged(string propertyName) => ReactiveUI.IReactiveObjectExtensions.RaisePropertyChanged(this, propertyName);

    [Reactive] public string Name { get; set; }
    [Reactive] public string Url { get; set; }
    [Reactive] public bool IsConnected { get; set; }
    [Reactive] public string ConnectedReceivers { get; set; }
    [Reactive] public string Version { get; set; }
    [Reactive] public string MetadataFramesSent { get; set; }
    [Reactive] public string MetadataBytesSent { get; set; }

    [Reactive] public string AudioReceiveMode { get; set; }
    [Reactive] public bool AudioPresent { get; set; }
    [Reactive] public string AudioCodec { get; set; }
    [Reactive] public string AudioChannels { get; set; }
    [Reactive] public string AudioSampleRate { get; set; }
    [Reactive] public string AudioFramesSent { get; set; }
    [Reactive] public string AudioBytesSent { get; set; }

    [Reactive] public bool VideoPresent { get; set; }
    [Reactive] public string VideoCodec { get; set; }
    [Reactive] public string VideoResolution { get; set; }
    [Reactive] public string VideoFrameRate { get; set; }
    [Reactive] public string VideoFrameType { get; set; }
    [Reactive] public string VideoHasAlpha { get; set; }
    [Reactive] public string VideoColorPrimaries { get; set; }
    [Reactive] public string VideoTransferFunction { get; set; }
    [Reactive] public string VideoMatrixCoefficients { get; set; }
    [Reactive] public string VideoFramesSent { get; set; }
    [Reactive] public string VideoBytesSent { get; set; }
    [Reactive] public string VideoReceiveMode { get; set; }

    // Cache static to avoid allocation
    private static readonly string[] _units = ["B", "KB", "MB", "GB", "TB", "PB"];

    public SourceInformation()
    {
        Name = string.Empty;
        Url = string.Empty;
        ConnectedReceivers = string.Empty;
        Version = string.Empty;
        MetadataFramesSent = string.Empty;
        MetadataBytesSent = string.Empty;
        AudioReceiveMode = string.Empty;
        AudioCodec = string.Empty;
        AudioChannels = string.Empty;
        AudioSampleRate = string.Empty;
        AudioFramesSent = string.Empty;
        AudioBytesSent = string.Empty;
        VideoCodec = string.Empty;
        VideoResolution = string.Empty;
        VideoFrameRate = string.Empty;
        VideoFrameType = string.Empty;
        VideoHasAlpha = string.Empty;
        VideoColorPrimaries = string.Empty;
        VideoTransferFunction = string.Empty;
        VideoMatrixCoefficients = string.Empty;
        VideoFramesSent = string.Empty;
        VideoBytesSent = string.Empty;
        VideoReceiveMode = string.Empty;
    }
    
    /// <summary>
    /// Resets the video text fields but leaves VideoPresent as it is, whereas ClearAudioEvent also
    /// sets AudioPresent to false.
    /// </summary>
    public void ClearVideoEvent()
    {
        // Assigning string.Empty is a shared reference (interned)
        VideoCodec = string.Empty;
        VideoResolution = string.Empty;
        VideoFrameRate = string.Empty;
        VideoFrameType = string.Empty;
        VideoHasAlpha = string.Empty;
        VideoColorPrimaries = string.Empty;
        VideoTransferFunction = string.Empty;
        VideoMatrixCoefficients = string.Empty;
        VideoReceiveMode = string.Empty;
        VideoBytesSent = string.Empty;
        VideoFramesSent = string.Empty;
    }

    public void ClearAudioEvent()
    {
        AudioCodec = string.Empty;
        AudioChannels = string.Empty;
        AudioPresent = false;
        AudioSampleRate = string.Empty;
        AudioFramesSent = string.Empty;
        AudioBytesSent = string.Empty;
        AudioReceiveMode = string.Empty;
    }

    /// <summary>
    /// Applies a single event. The two bool flags use bool.TryParse, which accepts "true" or
    /// "false" in any casing; any other text leaves the flag unchanged.
    /// </summary>
    public void ParseEvent(EventModel eventModel)
    {
        switch (eventModel.Name)
        {
            case "source-name": Name = eventModel.Value ?? string.Empty; break;
            case "source-url": Url = eventModel.Value ?? string.Empty; break;
            // Any value other than the exact text "disconnected", null included, counts as
            // connected.
            case "connection-state": IsConnected = eventModel.Value != "disconnected"; break;
            case "connected-receivers": ConnectedReceivers = eventModel.Value ?? string.Empty; break;
            
            case "metadata-frames-sent": MetadataFramesSent = eventModel.Value ?? string.Empty; break;
            // Metadata, audio and video byte counts all go through ParseBytes, so they show as
            // scaled units rather than raw numbers.
            case "metadata-bytes-sent": MetadataBytesSent = ParseBytes(eventModel.Value); break;
            
            case "audio-present": 
                if (bool.TryParse(eventModel.Value, out var ap)) AudioPresent = ap; 
                break;
            case "audio-codec": AudioCodec = eventModel.Value ?? string.Empty; break;
            case "audio-channels": AudioChannels = eventModel.Value ?? string.Empty; break;
            case "audio-sample-rate": 
                // "48000" becomes "48000 Hz"; null or empty stays empty.
                AudioSampleRate = string.IsNullOrEmpty(eventModel.Value) ? string.Empty : eventModel.Value + " Hz"; 
                break;
            case "audio-receive-mode": AudioReceiveMode = eventModel.Value ?? string.Empty; break;
            case "audio-frames-sent": AudioFramesSent = eventModel.Value ?? string.Empty; break;
            case "audio-bytes-sent": AudioBytesSent = ParseBytes(eventModel.Value); break;

            case "video-present": 
                if (bool.TryParse(eventModel.Value, out var vp)) VideoPresent = vp; 
                break;
            case "video-codec": VideoCodec = eventModel.Value ?? string.Empty; break;
            case "video-resolution": VideoResolution = eventModel.Value ?? string.Empty; break;
            case "video-frame-rate": VideoFrameRate = ParseFrameRate(eventModel.Value); break;
            case "video-frame-type": VideoFrameType = eventModel.Value ?? string.Empty; break;
            case "video-has-alpha": VideoHasAlpha = eventModel.Value ?? string.Empty; break;
            case "video-color-primaries": VideoColorPrimaries = eventModel.Value ?? string.Empty; break;
            case "video-transfer-function": VideoTransferFunction = eventModel.Value ?? string.Empty; break;
            case "video-matrix-coefficients": VideoMatrixCoefficients = eventModel.Value ?? string.Empty; break;
            case "video-receive-mode": VideoReceiveMode = eventModel.Value ?? string.Empty; break;
            case "video-frames-sent": VideoFramesSent = eventModel.Value ?? string.Empty; break;
            case "video-bytes-sent": VideoBytesSent = ParseBytes(eventModel.Value); break;
            
            case "sdk-version": Version = eventModel.Value ?? string.Empty; break;
        }
    }

    /// <summary>
    /// Meant to run after a batch of events. Nothing changes while disconnected or when both
    /// streams are present. With only audio present the video fields are cleared; with only video
    /// present the audio fields are cleared. If neither is present, no case matches and both
    /// sections keep their values.
    /// </summary>
    public void PostEventsProcess()
    {
        if (!IsConnected) return;
        
        if (AudioPresent && VideoPresent) return;
        
        switch (AudioPresent)
        {
            case true when !VideoPresent: ClearVideoEvent(); break;
            case false when VideoPresent: ClearAudioEvent(); break;
        }
    }

    /// <summary>
    /// Scales a byte count by 1024 per unit step. For example, "1536" gives "1.5 KB" and "1048576"
    /// gives "1 MB". Empty or unparseable text yields an empty string. NumberStyles.Any with the
    /// invariant culture also accepts forms such as "1,024".
    /// </summary>
    private static string ParseBytes(string? bytesStr)
    {
        if (string.IsNullOrEmpty(bytesStr) || !long.TryParse(bytesStr, NumberStyles.Any, CultureInfo.InvariantCulture, out var bytes)) 
            return string.Empty;
        
        if (bytes == 0) return "0 B";
        double value = bytes;
        int i = 0;
        // The guard on i stops at PB, so very large counts show more than 1024 PB instead of
        // indexing past the table.
        while (value >= 1024 && i < _units.Length - 1)
        {
            value /= 1024;
            i++;
        }
        return string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1}", value, _units[i]);
    }

    /// <summary>
    /// Reads a "num/den" pair: "30000/1001" gives "29.97 fps" and "60/1" gives "60 fps". Any other
    /// shape, a non-integer part or a zero denominator yields "0 fps" rather than an empty string.
    /// </summary>
    private static string ParseFrameRate(string? value)
    {
        if (string.IsNullOrEmpty(value)) return string.Empty;
        var parts = value.Split('/');
        double fpsVal = 0;
        if (parts.Length == 2 && int.TryParse(parts[0], out var num))
        {
            if (int.TryParse(parts[1], out var den) && den != 0)
            {
                // The division is done in float and only then widened to double. Rounding is
                // toward zero, so a rate of 29.999 shows as 29.99, not 30.
                fpsVal = Math.Round((double)(num / (den * 1f)), 2, MidpointRounding.ToZero);
            }
        }
        return fpsVal.ToString(CultureInfo.InvariantCulture) + " fps";
    }
}
