/*
 * Enumerates output modes, each carrying a readable label through DisplayName.
 */
using Application.TORRALIX.Common.Attributes;

namespace Application.TORRALIX.Bridge.Common.Data;

public enum TORRALIXOutputType
{
    [DisplayName("TORRALIX | HX")]
    TORRALIX_HX,
    [DisplayName("TORRALIX High Bandwidth")]
    TORRALIX_HIGH_BANDWIDTH,
    /// <summary>
    /// NONE is labelled as choosing no transcoding.
    /// </summary>
    [DisplayName("Do Not Transcode")]
    NONE
}
