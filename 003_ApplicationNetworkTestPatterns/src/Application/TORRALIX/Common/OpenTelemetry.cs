/*
 * Defines the numeric application identifiers and the telemetry event kinds used in telemetry.
 * Each event carries a DisplayName attribute, and only the opt-in and opt-out events are tagged
 * with BypassDataCollectionCheck.
 */
using Application.TORRALIX.Common.Attributes;

namespace Application.TORRALIX.Common
{
    /// <summary>
    /// Backed by uint; the values are explicit and not contiguous, and Launcher is zero.
    /// </summary>
    public enum OpenTelemetryAppOid : uint
    {
        BridgeDesktop = 2,
        BridgeService = 3,
        Router = 4,
        AccessManager = 5,
        DiscoveryServer = 6,
        TestPatterns = 7,
        Remote = 8,
        VirtualInput = 11,
        Launcher = 0,
    }

    public enum OpenTelemetryEvent
    {
        [DisplayName("startup")]
        Startup,
        [BypassDataCollectionCheck]
        [DisplayName("data_opt_in")]
        DataOptIn,
        [BypassDataCollectionCheck]
        [DisplayName("data_opt_out")]
        DataOptOut
    }
}
