/*
 * Keeps values per string key in a concurrent dictionary of small reactive cells. Every method
 * goes through GetValue, which creates an empty cell on first use, so a subscription made before
 * the first SetValue still receives it.
 */
using ReactiveUI;
using System.Collections.Concurrent;
using System.Reactive.Linq;

namespace Application.TORRALIX.Common
{
    public sealed class KeyValueService : ISingletonService
    {
        private readonly ConcurrentDictionary<string, ReactiveValue> m_keyValuePairs = [];

        private sealed class ReactiveValue : ReactiveObjectBase
        {
            [ReactiveUI.Fody.Helpers.Reactive]
            public string? Type { get; set; }

            [ReactiveUI.Fody.Helpers.Reactive]
            public object? Value { get; set; }
        }

        /// <summary>
        /// Type records the full name of the generic argument, not the runtime type:
        /// SetValue&lt;object&gt;(k, 5) stores System.Object.
        /// </summary>
        public void SetValue<T>(string key, T value)
        {
            var reactiveValue = GetValue(key);
            reactiveValue.Value = value;
            reactiveValue.Type = typeof(T).FullName;
        }

        public bool TryGetValue<T>(string key, out T? value)
        {
            value = default;
            var reactiveValue = GetValue(key);

            if (reactiveValue.Value is null || !typeof(T).IsAssignableFrom(reactiveValue.Value.GetType()))
            {
                return false;
            }

            value = (T)reactiveValue.Value;
            return true;
        }

        public IDisposable Subscribe(string key, Action<object?> action)
        {
            return GetValue(key)
                .WhenAnyValue(x => x.Value)
                .Subscribe(action);
        }

        /// <summary>
        /// WhenAnyValue also sends the current value when the subscription starts, and values that
        /// are null or not assignable to T are dropped here, while the untyped overload passes null
        /// through.
        /// </summary>
        public IDisposable Subscribe<T>(string key, Action<T> action)
        {
            /* yes we want Select (not SelectMany) below */
            return GetValue(key)               
                .WhenAnyValue(x => x.Value)
                .Where(x => x is not null && typeof(T).IsAssignableFrom(x.GetType()))
                .Select(x => (T)x!)
                .Subscribe(action);
        }

        /// <summary>
        /// GetOrAdd keeps whichever cell was stored first, so the new cell is thrown away when the
        /// key already exists.
        /// </summary>
        private ReactiveValue GetValue(string key)
        {
            ReactiveValue reactiveValue = new();
            return m_keyValuePairs.GetOrAdd(key, reactiveValue);
        }
    }
}
