/*
 * Connection model extended with a flag for verifying IP settings, also satisfying IHostData and
 * inheriting the 5990 default port.
 */
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Models
{
  public sealed class HostModel : ConnectionModel, IHostData
  {    
    [Reactive] public bool VerifyIPSettings { get; set; }
  }
}
