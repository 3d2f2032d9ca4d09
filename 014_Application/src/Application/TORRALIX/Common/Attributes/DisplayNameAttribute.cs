namespace Application.TORRALIX.Common.Attributes;

/// <summary>
/// Maps a field to a human readable name.
/// </summary>
public class DisplayNameAttribute : Attribute
{
    /// <summary>
    /// Readable name for a member, held as given.
    /// </summary>
    public readonly string DisplayName;
    public DisplayNameAttribute(string displayName) => DisplayName = displayName;
}
