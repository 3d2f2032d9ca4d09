/*
 * Device types offered in the source dialog. Every member has a display name, and some also carry
 * an IpSchema used as the address scheme; for the others
 * StringAttribute.GetValue<IpSchemaAttribute> yields an empty string. NetworkModel stores the
 * implicit ordinal, 0 for NDISource up to 10, as DeviceIndex and treats 0 specially, so reordering
 * members shifts those values.
 */
using PrisaDex.NdiGroupEditor.Attributes;

namespace PrisaDex.NdiGroupEditor.Network;

/// <summary>
/// Supported cameras by NDI.
/// </summary>
public enum NetworkDeviceType
{
    [DisplayName("NDI")]
    NDISource,
    [DisplayName("Canon")]
    CanonCamera,
    [DisplayName("Lumens")]
    [IpSchema("NDI-HX-LMNS-PTZ-V1")]
    LumensCamera,
    [DisplayName("Marshall")]
    [IpSchema("NDI-HX-MRSH-PTZ-V1")]
    MarshallCamera,
    [DisplayName("Multicam mCam Camera")]
    [IpSchema("NDI-HX-MCAM-PTZ-V1")]
    MulticamCamera,
    [DisplayName("ZennoNia Spark")]
    [IpSchema("NDI-HX-NTK-ENC-V1")]
    ZennoNiaConnectSpark,
    [DisplayName("ZennoNia PTZ")]
    [IpSchema("NDI-HX-NTK-PTZ-V1")]
    ZennoNiaPTZCamera,
    [DisplayName("Panasonic")]
    [IpSchema("NDI-HX-PANA-PTZ-V1")]
    PanasonicCamera,
    [DisplayName("PTZ Optics")]
    [IpSchema("NDI-HX-PTZO-PTZ-V1")]
    PTZOpticsCamera,
    [DisplayName("Sony")]
    [IpSchema("NDI-HX-SONY-PTZ-V1")]
    SonyCamera,
    [DisplayName("Vaddio")]
    VaddioSource
}
