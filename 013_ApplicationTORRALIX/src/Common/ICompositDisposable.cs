/*
 * Disposable contract that also exposes a Reactive Extensions CompositeDisposable for grouped
 * cleanup.
 */
using System;
using System.Reactive.Disposables;

namespace Application.TORRALIX.Common;

public interface ICompositDisposable : IDisposable
{
	CompositeDisposable	Disposables { get; }
}
