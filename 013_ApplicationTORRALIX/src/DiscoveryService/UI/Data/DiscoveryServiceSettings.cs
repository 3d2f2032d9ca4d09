/*
 * Persisted settings for the discovery UI, stored under a fixed JSON file name that is handed to
 * the ApplicationSettings base. Property changes inside the nested DiscoverySettingsModel are
 * re-raised as a change of the DiscoverySettingsModel property itself, so observers of the
 * settings object see edits made inside it.
 */
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.Common;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.Data;

public sealed class DiscoveryServiceSettings : ApplicationSettings
{
    private const string _settingsFileName = "discovery_service_settings.json";

    [Reactive] public uint SelectedTab { get; set; }

    [Reactive] public bool IsNotFirstRun { get; set; }

    [Reactive] public DiscoverySettingsModel DiscoverySettingsModel { get; set; }

    public DiscoveryServiceSettings()
    {
        SelectedTab = 2;
        DiscoverySettingsModel = new DiscoverySettingsModel();
            
        DiscoverySettingsModel.WhenAnyPropertyChanged().Subscribe(x =>
        {
            this.RaisePropertyChanged(nameof(DiscoverySettingsModel));
        }).AddToDisposables(this);
    }

    public override string GetSettingsFileName()
    {
        return _settingsFileName;
    }

    public override void Dispose()
    {
        // Set before base.Dispose runs, so anything the base does during disposal already sees the
        // flag as true.
        IsNotFirstRun = true;
        base.Dispose();
    }
}
