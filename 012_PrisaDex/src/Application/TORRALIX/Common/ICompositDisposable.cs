using System;
using System.Reactive.Disposables;

namespace Application.TORRALIX.Common;

/// <summary>
/// Most classes that would be typical reactive services would have the same
/// property and inherit from this type. For ease of use, you can pick
/// this type to auto-init the the Disposables CompositDisposable member.
/// </summary>
public interface ICompositDisposable : IDisposable
{
    /// <summary>
    /// Disposing a CompositeDisposable disposes everything in it. Items added after that are
    /// disposed at once.
    /// </summary>
    CompositeDisposable Disposables { get; }
}
