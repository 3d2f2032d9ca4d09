using Application.TORRALIX.Common;

namespace Application.TORRALIX.DiscoveryService.UI.Data;

/// <summary>
/// Interface describing structured application settings data.
/// </summary>
public interface IDiscoverySettingsData
	: IDataDefinition
{
	/// <summary>
	/// Held as text; may be null when no address is set.
	/// </summary>
	string?	IPAddressString { get; set; }
	bool	UseAccessManagerSettings { get; set; }
	bool	UseLocalHost { get; set; }
	bool	ShowSenderAdvertiserOnly { get; set; }
}
