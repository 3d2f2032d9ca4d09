/*
 * Discovery settings data: an IP address held as text, plus flags for using access manager
 * settings or localhost.
 */
using Application.TORRALIX.Common;

using System;

namespace Application.TORRALIX.DiscoveryService.UI.Common.Data {
	public interface IDiscoverySettingsData : IDataDefinition {
		String IPAddressString { get; set; }
		Boolean UseAccessManagerSettings { get; set; }
		Boolean UseLocalHost { get; set; }
	}
}
