/*
 * Connection settings model implementing IConnectionData, in which each property raises change
 * notifications through the Reactive attribute.
 */
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Models
{
  public class ConnectionModel : BridgeModel, IConnectionData
  {
    public ConnectionModel()
    {
      // Port starts at 5990 unless overwritten, while the other properties keep their type
      // defaults of zero or null.
      Port = 5990;
    }

    [Reactive] public ushort Port { get; set; }
    [Reactive] public uint BufferLength { get; set; }
    [Reactive] public string IPAddressString { get; set; }
    [Reactive] public string EncryptionKey { get; set; }
    [Reactive] public EReflectionMode ReflectionMode { get; set; }
  }
}
