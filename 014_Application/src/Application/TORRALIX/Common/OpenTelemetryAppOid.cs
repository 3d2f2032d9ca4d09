/*
 * Gives telemetry applications fixed uint identifiers, independent of member order. It also lists
 * telemetry event kinds whose attributes give snake_case names; both opt-in and opt-out also carry
 * a bypass attribute.
 */
using Application.TORRALIX.Common.Attributes;

namespace Application.TORRALIX.Common
{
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

    public enum OpenTelemetryEvent
    {
        [DisplayName("startup")]
        Startup,
        [DisplayName("data_opt_in")]
        [BypassDataCollectionCheck]
        DataOptIn,
        [DisplayName("data_opt_out")]
        [BypassDataCollectionCheck]
        DataOptOut,
    }
}
