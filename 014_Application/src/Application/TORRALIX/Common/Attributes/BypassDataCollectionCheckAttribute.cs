namespace Application.TORRALIX.Common.Attributes;

/// <summary>
/// Identifies a specific field to be serialized to ApplicationSettings even when the privacy
/// setting for app-telemetry is disabled.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class BypassDataCollectionCheckAttribute : Attribute;
