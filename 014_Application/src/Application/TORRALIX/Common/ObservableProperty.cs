/*
 * Pushes values to any number of observers, which are held as the keys of a concurrent dictionary
 * used as a set. Subscribe adds an observer and returns a handle whose Dispose removes it. Notify
 * sends each non-null value to the observers present, and the class never calls OnCompleted or
 * OnError.
 */
using System.Collections.Concurrent;

namespace Application.TORRALIX.Common
{
    // Generic property with support for any numbers of observers
    public class ObservableProperty<T> : IObservable<T>
    {
        private readonly ConcurrentDictionary<IObserver<T>, object?> m_subscribers = new ConcurrentDictionary<IObserver<T>, object?>();
        // Allow inner classes to send notifications to subscribers
        public void Notify(T? value)
        {
            if (value is null)
            {
                return;
            }

            // Keys is a snapshot, so observers added or removed during the loop do not change this
            // pass.
            foreach (var subscriber in m_subscribers.Keys)
            {
                subscriber.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> subscriber)
        {
            // TryAdd ignores an observer that is already present, so subscribing it twice keeps
            // one entry, and disposing either handle removes it.
            m_subscribers.TryAdd(subscriber, null);
            return new ObservablePropertyHandle(this, subscriber);
        }

        private void RemoveObserver(IObserver<T> subscriber)
        {
            m_subscribers.TryRemove(subscriber, out _);
        }

        // The class is a handle to manage references.
        private class ObservablePropertyHandle : IDisposable
        {
            private bool m_disposed;
            private readonly IObserver<T> m_subscriber;
            private readonly ObservableProperty<T> m_parent;
            public ObservablePropertyHandle(ObservableProperty<T> parent, IObserver<T> subscriber)
            {
                m_parent = parent;
                m_subscriber = subscriber;
            }

            public void Dispose()
            {
                // The flag makes every Dispose call after the first do nothing.
                if (!m_disposed)
                {
                    m_parent.RemoveObserver(m_subscriber);
                }

                m_disposed = true;
            }
        }
    }
}
