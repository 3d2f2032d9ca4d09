/*
 * A concurrent queue whose EnqueueAndNotify also raises CollectionChanged so a WPF view can follow
 * it. When a WPF application is running, the event is raised on its dispatcher; otherwise it is
 * raised on the caller's thread.
 */
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Windows;

namespace Application.TORRALIX.Bridge.UI.Data;

public sealed class ObservableConcurrentQueue<T> : ConcurrentQueue<T>, INotifyCollectionChanged
{
    public event NotifyCollectionChangedEventHandler? CollectionChanged;

    public void EnqueueAndNotify(T item)
    {
        // Add to queue normally
        base.Enqueue(item);
        
        // The reported index is Count - 1, read after the enqueue, so a single writer sees the new
        // item's last position.
        var args = new NotifyCollectionChangedEventArgs(
            NotifyCollectionChangedAction.Add,
            item,
            Count - 1);
        
        // Raise on the Dispatcher thread
        if (System.Windows.Application.Current?.Dispatcher != null)
        {
            // Dispatcher.Invoke is synchronous, so the enqueuing thread blocks until the handlers
            // have run at ApplicationIdle priority.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                CollectionChanged?.Invoke(this, args);
            }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }
        else
        {
            // Fallback for non-UI context
            CollectionChanged?.Invoke(this, args);
        }
    }
}
