namespace PrisaDex.NdiGroupEditor;

/// <summary>
/// Type of Group dialog editing.
/// </summary>
public enum GroupType
{
    /// <summary>
    /// Output groups are those selected by NDI name.
    /// </summary>
    Output,
    /// <summary>
    /// Receive groups are those limited only to receive interface.
    /// </summary>
    Receive,
}
