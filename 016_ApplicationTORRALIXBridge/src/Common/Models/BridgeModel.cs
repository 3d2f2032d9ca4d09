/*
 * Holds a bridge's settings as reactive properties that raise change notifications when set. The
 * constructor gives a fresh instance its defaults: the name is the machine name followed by
 * "-Bridge", Access Manager groups are on, and quality is 50, while the remaining properties keep
 * their type defaults.
 */
using Application.TORRALIX.Common;
using Application.TORRALIX.Bridge.Common.Data;
using ReactiveUI.Fody.Helpers;
using System;

namespace Application.TORRALIX.Bridge.Common.Models
{
    public class BridgeModel : ReactiveObjectBase, IBridgeData, IDataDefinition, IHXEncoderSettingsData
    {
        [Reactive] public string BridgeName { get; set; }
        [Reactive] public string GroupNames { get; set; }
        [Reactive] public string SendGroupNames { get; set; }
        [Reactive] public bool UseAccessManagerGroups { get; set; }
        [Reactive] public uint Quality { get; set; }
        [Reactive] public string SelectedGPU { get; set; }
        [Reactive] public EInputsToEncode InputsToEncode { get; set; }
        [Reactive] public EOutputEncoderType OutputEncoder { get; set; }
        [Reactive] public bool NDI4CompatibilityMode { get; set; }

        public BridgeModel()
        {
            BridgeName = $"{Environment.MachineName}-Bridge";
            UseAccessManagerGroups = true;
            Quality = 50;
        }
    }
}
