/*
 * Dialog view model holding the results of a hardware and codec compatibility test.
 * ProxyHXTestService pushes its values one way into these flags, and two summary flags are derived
 * from them.
 */
using System.Linq;
using System.Reactive.Linq;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.UI.ViewModels;
using Application.TORRALIX.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.ViewModels
{
  public class CompatibilityCheckViewModel : BaseDialogViewModel
  {
    [Reactive] public bool ShowError { get; set; }
    [Reactive] public bool HasHEVCCodec { get; set; }
    [Reactive] public bool TestCompleted { get; set; }
    [Reactive] public bool HasCompatibleGPU { get; set; }
    [Reactive] public bool TestFailedToComplete { get; set; }
    [Reactive] public bool SupportsHEVCEncoding { get; set; }
    [Reactive] public bool SupportsHEVCDecoding { get; set; }
    [Reactive] public bool SupportsHEVC10Encoding { get; set; }
    [Reactive] public bool SupportsHEVC10Decoding { get; set; }
    [Reactive] public bool SupportsH264Encoding { get; set; }
    [Reactive] public bool SupportsH264Decoding { get; set; }
    [Reactive] public bool Windows10PlusError { get; set; }

    public CompatibilityCheckViewModel(ProxyHXTestService proxyTest)
    {
      // The binding is added to this view model's disposables, so it is released along with them.
      proxyTest.ReactiveBindOneWay(this).AddToDisposables(this);

      // HasHEVCCodec is true only when both HEVC encoding and decoding are supported; for example,
      // encode true with decode false gives false.
      Observable.Merge(this.WhenAnyValue(x => x.SupportsHEVCEncoding, y => y.SupportsHEVCDecoding))
        .Select(x => x.Item1 && x.Item2)
        .BindTo(this, x => x.HasHEVCCodec)
        .AddToDisposables(this);

      // ShowError is true while the test has not completed or when Windows10PlusError is set, so
      // it starts true; a completed test with no Windows error gives false.
      Observable.Merge(this.WhenAnyValue(x => x.TestCompleted, y => y.Windows10PlusError))
        .Select(x => !x.Item1 || x.Item2)
        .BindTo(this, x => x.ShowError)
        .AddToDisposables(this);
    }
  }
}
