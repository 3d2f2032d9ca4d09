/*
 * A disposable whose owned subscriptions are collected in one Rx CompositeDisposable.
 */
using System.Reactive.Disposables;

namespace Application.TORRALIX.Common
{
    public interface ICompositDisposable : IDisposable
    {
        CompositeDisposable Disposables { get; }
    }
}
