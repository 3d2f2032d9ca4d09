/*
 * Telemetry event kinds, each tagged with the name it is sent under; the opt-in and opt-out events
 * also carry BypassDataCollectionCheck.
 */
namespace Application.TORRALIX.Common;

public enum OpenTelemetryEvent
{
    [TORRALIX.Common.Attributes.DisplayName("startup")]
    Startup = 0,

    // support for customer survey
    [TORRALIX.Common.Attributes.BypassDataCollectionCheck]
    [TORRALIX.Common.Attributes.DisplayName("data_opt_in")]
    DataOptIn = 1,

    [TORRALIX.Common.Attributes.BypassDataCollectionCheck]
    [TORRALIX.Common.Attributes.DisplayName("data_opt_out")]
    DataOptOut = 2,
}
