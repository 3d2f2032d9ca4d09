/*
 * Describes the bridge launch options as JSON keys such as "id", "host", "port" and "secure". Some
 * values are set directly. Others, such as the reflect/receive-only/send-only flags, are derived
 * from ReflectionMode when the object is serialized. Values marked JsonIgnore live only in memory.
 */
using System.Text.Json.Serialization;
using Application.TORRALIX.Common;
using JetBrains.Annotations;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Data;

[UsedImplicitly]
public class BridgeLaunchConfig : IConnectionData, IDataDefinition, IBridgeData
{
    // --------------------
    // System Config
    // --------------------
    
    [Reactive][JsonPropertyName("id")] public string? BridgeName { get; set; }
    /// <summary>
    /// These group fields and UseAccessManagerGroups are JsonIgnore, so they are never written to
    /// the file and never read from it.
    /// </summary>
    [Reactive][JsonIgnore] public string? GroupNames { get; set; }
    [Reactive][JsonIgnore] public string? SendGroupNames { get; set; }
    [Reactive][JsonIgnore] public bool UseAccessManagerGroups { get; set; }
    
    // --------------------
    // Network Config
    // --------------------
    
    [Reactive][JsonPropertyName("host")] public bool? Host { get; set; }
    [Reactive][JsonPropertyName("join")] public bool? Join { get; set; }
    [Reactive][JsonPropertyName("address")] public string? IPAddressString { get; set; }
    /// <summary>
    /// As a ushort the port can only be 0 to 65535; a new instance starts at 0.
    /// </summary>
    [Reactive][JsonPropertyName("port")] public ushort Port { get; set; }
    [Reactive][JsonPropertyName("nolocal")] public bool? NoLocal { get; set; }
    [Reactive][JsonPropertyName("srcgroups")] public string? SourceGroups { get; set; }
    
    // --------------------
    // Connection Mode
    // --------------------

    [Reactive][JsonIgnore] public EReflectionMode ReflectionMode { get; set; }
    /// <summary>
    /// The three mode flags are get-only and computed from ReflectionMode, so at most one of them
    /// is written. For example, ReceiveOnly writes "receiveonly": true and omits the other two.
    /// Reflect is a nullable bool dropped when null, while the other two are plain bools dropped
    /// when false.
    /// </summary>
    [JsonPropertyName("reflect")] [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public bool? Reflect => ReflectionMode == EReflectionMode.Reflect ? true : null;
    [JsonPropertyName("receiveonly")] [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public bool ReceiveOnly => ReflectionMode == EReflectionMode.ReceiveOnly;
    [JsonPropertyName("sendonly")] [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public bool SendOnly => ReflectionMode == EReflectionMode.SendOnly;

    // --------------------
    // Security
    // --------------------
    
    [Reactive][JsonPropertyName("secure")] public string? EncryptionKey { get; set; }
    
    // --------------------
    // Video stream buffering
    // --------------------
    
    [Reactive][JsonPropertyName("bufferdelay")] public uint BufferLength { get; set; }

    // --------------------
    // Diagnostics
    // --------------------
    
    [Reactive][JsonPropertyName("ntk")] public bool? Ntk { get; set; } = true;
    /// <summary>
    /// Ntk starts as true and Diag as "info" on every new instance, so these values are written
    /// unless they are changed.
    /// </summary>
    [Reactive][JsonPropertyName("diag")] public string? Diag { get; set; } = "info";
}
