/*
 * Gives each application kind a fixed unsigned identifier; the numbers are set explicitly and skip
 * 1, 9 and 10.
 */
namespace Application.TORRALIX.Common;

/// <summary>
/// Application <see href="https://opentelemetry.io/docs/specs/semconv/registry/attributes/oid/">OIDs</see>.
/// </summary>
public enum OpenTelemetryAppOid : uint
{
	Launcher = 0,
	BridgeDesktop = 2,
	BridgeService = 3,
	Router = 4,
	AccessManager = 5,
	DiscoveryServer = 6,
	TestPatterns = 7,
	Remote = 8,
	VirtualInput = 11
}
