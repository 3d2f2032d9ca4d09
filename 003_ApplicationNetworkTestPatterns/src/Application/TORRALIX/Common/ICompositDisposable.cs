/*
 * A disposable contract that also exposes a CompositeDisposable, so callers can group disposables
 * under one owner.
 */
using System;
using System.Reactive.Disposables;

namespace Application.TORRALIX.Common
{
    public interface ICompositDisposable : IDisposable
    {
        CompositeDisposable Disposables { get; }
    }
}
