namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

/// <summary>
/// Enumeration of potential connection states.
/// </summary>
public enum EConnectionState
{
	/// <summary>
	/// The connection has been disconnected.
	/// </summary>
	Disconnected,
	/// <summary>
	/// The connection is starting to connect.
	/// </summary>
	Connecting,
	/// <summary>
	/// The connection has been established.
	/// </summary>
	Connected,
	/// <summary>
	/// The connection is in the process of disconnecting.
	/// </summary>
	Disconnecting
}
