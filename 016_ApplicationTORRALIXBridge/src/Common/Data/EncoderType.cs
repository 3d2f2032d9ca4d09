/*
 * Enumerates selectable video encoders, each carrying a readable label through DisplayName.
 */
using Application.TORRALIX.Common.Attributes;

namespace Application.TORRALIX.Bridge.Common.Data;

public enum EncoderType
{
    [DisplayName("H.264")]
    H264,
    [DisplayName("HEVC")]
    HEVC,
    [DisplayName("HEVC (10-bit)")]
    HEVC10
}
