using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;

namespace Application.TORRALIX.Bridge.Common.Data;

/// <summary>
/// What every mode of the Bridge shares: its name and network-video groups.
/// </summary>
public interface IBridgeData : IDataDefinition
{
    string BridgeName { get; set; }
    string GroupNames { get; set; }
    string SendGroupNames { get; set; }
    bool UseAccessManagerGroups { get; set; }
}

/// <summary>
/// How the proxy encodes what it sends.
/// </summary>
public interface IHXEncoderSettingsData : IDataDefinition
{
    uint Quality { get; set; }
    string SelectedGPU { get; set; }
    EInputsToEncode InputsToEncode { get; set; }
    EOutputEncoderType OutputEncoder { get; set; }
    bool NDI4CompatibilityMode { get; set; }
}

/// <summary>
/// Whether the host checks its port forwarding and public address.
/// </summary>
public interface IHostData : IDataDefinition
{
    bool VerifyIPSettings { get; set; }
}

public enum EReflectionMode
{
    [DisplayName("Send and receive")]
    None,
    [DisplayName("Reflect")]
    Reflect,
    [DisplayName("Receive only")]
    ReceiveOnly,
    [DisplayName("Send only")]
    SendOnly,
}

public enum EInputsToEncode
{
    [DisplayName("Do Not Transcode")]
    NONE,
    [DisplayName("All Sources")]
    ALL,
    [DisplayName("High Bandwidth Sources")]
    TORRALIX_HIGH_BANDWIDTH,
}

public enum EOutputEncoderType
{
    [DisplayName("H.264")]
    H264,
    [DisplayName("HEVC")]
    HEVC,
    [DisplayName("HEVC (10-bit)")]
    HEVC10,
    [DisplayName("High Bandwidth")]
    NDI_HIGH_BANDWIDTH,
}

/// <summary>
/// The mode the Bridge runs in, kept in the KeyValueService under "runtime_mode".
/// </summary>
public enum RuntimeMode
{
    None,
    Local,
    Host,
    Join,
}

/// <summary>
/// What the proxy's GPU test failed on; the test service keeps it but never sets a value.
/// </summary>
public enum ProxyHXError
{
    None,
}

/// <summary>
/// A new random encryption key.
/// </summary>
public static class CryptoUtil
{
    public static string GenerateKey() => Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16));
}
