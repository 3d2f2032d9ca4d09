using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Data;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.Models;

/// <summary>
/// The saved connection settings of the Settings tab.
/// </summary>
public sealed class DiscoverySettingsModel : ReactiveObjectBase, IDiscoverySettingsData
{
	[Reactive] public string? IPAddressString { get; set; }
	[Reactive] public bool UseAccessManagerSettings { get; set; }
	[Reactive] public bool UseLocalHost { get; set; }
	[Reactive] public bool ShowSenderAdvertiserOnly { get; set; }
}
