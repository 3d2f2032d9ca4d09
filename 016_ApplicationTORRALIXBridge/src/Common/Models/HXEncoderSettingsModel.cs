/*
 * Encoder settings model implementing IHXEncoderSettingsData, covering quality, chosen GPU, which
 * inputs to encode, output encoder type and an NDI4 compatibility flag, all with reactive change
 * notifications.
 */
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Models
{
  public class HXEncoderSettingsModel : ReactiveObjectBase, IHXEncoderSettingsData
  {
    [Reactive] public uint Quality { get; set; }
    [Reactive] public string SelectedGPU { get; set; }
    [Reactive] public EInputsToEncode InputsToEncode { get; set; }
    [Reactive] public EOutputEncoderType OutputEncoder { get; set; }
    [Reactive] public bool NDI4CompatibilityMode { get; set; }
  }
}
