namespace Application.TORRALIX.Common;

using Attributes;

/// <summary>
/// TORRALIX DevTools <see href="https://opentelemetry.io/docs/specs/semconv/general/events/">events</see>
/// </summary>
public enum OpenTelemetryEvent
{
	/// <summary>
	/// Application is starting up.
	/// </summary>
	[DisplayName("startup")]	Startup,

	/// <summary>
	/// Data collection changed to Opt-In.
	/// </summary>
	[DisplayName("data_opt_in")]
	[BypassDataCollectionCheck]								DataOptIn,

	/// <summary>
	/// Data collection changed to Opt-Out.
	/// </summary>
	[DisplayName("data_opt_out")]
	[BypassDataCollectionCheck]								DataOptOut,
}
