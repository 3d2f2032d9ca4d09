namespace Application.TORRALIX.Common.Attributes;

/// <summary>
/// Class decorator to ensure that the settings can be written but not read from
/// </summary>
public sealed class WriteOnlySettingsAttribute : Attribute
{
}

/// <summary>
/// Class decorator to ensure that the settings can be read but not written to
/// </summary>
public sealed class ReadOnlySettingsAttribute : Attribute
{
}
