/*
 * Keeps the UI state stored in bridge_settings.json: the selected tab, the stats-tab bit mask,
 * first-run flags, and three nested models for host, local and join. The constructor forwards any
 * property change inside a nested model as a change of the whole model property. Anything watching
 * BridgeSettings therefore sees edits made deep inside those models.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Application.TORRALIX.Bridge.Common.Logging;
using Application.TORRALIX.Bridge.Common.Models;
using Application.TORRALIX.Common;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Data;

/// <summary>
/// Where and how a host or join connects: what the bridge is launched with.
/// </summary>
public interface IConnectionData : IBridgeData
{
    ushort Port { get; set; }
    uint BufferLength { get; set; }
    string IPAddressString { get; set; }
    string EncryptionKey { get; set; }
    EReflectionMode ReflectionMode { get; set; }
}

[SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
public class BridgeSettings : ApplicationSettings
{
    private const string SETTINGS_FILE_NAME = "bridge_settings.json";
    
    [Reactive] public uint SelectedTab { get; set; }
    [Reactive] public uint SystemStatsTabsBitMask { get; set; }
    [Reactive] public bool IsNotFirstRun { get; set; }
    [Reactive] public bool ShowCompatibilityCheck { get; set; }
    public HostModel HostModel { get; set; } = new();
    public BridgeModel LocalModel { get; set; } = new();
    public ConnectionModel JoinModel { get; set; } = new();
    
    public override string GetSettingsFileName() => SETTINGS_FILE_NAME;

    /// <summary>
    /// IsNotFirstRun is set before the base disposal runs, so whatever the base class does on
    /// disposal already sees it as true.
    /// </summary>
    public override void Dispose()
    {
        IsNotFirstRun = true;
        
        base.Dispose();
    }

    /// <summary>
    /// Each subscription is registered with this object's disposables so it ends when the settings
    /// are disposed. They attach to the model instances created by the field initializers, which
    /// run before this constructor body.
    /// </summary>
    public BridgeSettings()
    {
        HostModel
            .WhenAnyPropertyChanged()
            .Subscribe(_ => this.RaisePropertyChanged(nameof(HostModel)))
            .AddToDisposables(this);
        LocalModel
            .WhenAnyPropertyChanged()
            .Subscribe(_ => this.RaisePropertyChanged(nameof(LocalModel)))
            .AddToDisposables(this);
        JoinModel
            .WhenAnyPropertyChanged()
            .Subscribe(_ => this.RaisePropertyChanged(nameof(JoinModel)))
            .AddToDisposables(this);
    }
}
