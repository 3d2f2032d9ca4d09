/*
 * Mirrors a test service's TestCompleted flag into its own TestComplete property, so that changes
 * raise property notifications; the binding is registered with AddToDisposables.
 */
using System.Reactive.Linq;
using Application.TORRALIX.Common;
using ReactiveUI;

namespace Application.TORRALIX.Bridge.Common.Services;

public abstract class CompatibilityTestServiceBase : ReactiveObjectBase, IAutoInitSingletonService
{
  bool m_testComplete;
  public bool TestComplete
  {
    get => m_testComplete;
    set => this.RaiseAndSetIfChanged( ref m_testComplete, value );
  }

  public CompatibilityTestServiceBase( ProxyHXTestService proxyTest )
  {
    proxyTest.WhenAnyValue(x => x.TestCompleted)
      .Select(x=>x)
      .BindTo(this, x=>x.TestComplete )
      .AddToDisposables( this );
  }

  /// <summary>
  /// Empty: there is no work to do here, since the binding is already set up in the constructor.
  /// </summary>
  public void Init() { }
}
