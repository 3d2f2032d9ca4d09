/*
 * Extension methods for dictionaries whose values sit in a ValueWrapper<T> behind IValueWrapper,
 * so one map can hold values of different types. Further helpers build nested string dictionaries
 * level by level and filter a dictionary into a new one. Values go in through Add or AddOrUpdate
 * and come back out through the TryGetWrappedValue or GetWrappedValue overloads. Each read casts
 * the stored wrapper to ValueWrapper<T>, so callers must ask for the same T that was stored.
 */
using System.Collections.Concurrent;

namespace Components.UI.Controls.Utilities;

public static class DictionaryExtensions {
    /// <summary>
    /// Wraps the value before storing it; on a Dictionary, a key that is already present makes Add
    /// throw, so use AddOrUpdate for repeat writes.
    /// </summary>
    public static void Add<S, T>(this IDictionary<S, IValueWrapper> dictionary, S key, T value) {
        var wrappedValue = new ValueWrapper<T>(value);
        dictionary.Add(key, wrappedValue);
    }

    public static void AddOrUpdate<S, T>(this IDictionary<S, IValueWrapper> dictionary, S key, T value) {
        // An existing wrapper is updated in place rather than replaced, so any code already
        // holding that wrapper sees the new value; the cast inside TryGetWrappedValue throws if
        // the stored wrapper holds another type.
        if (dictionary.TryGetWrappedValue(key, out ValueWrapper<T>? wrappedValue))
            wrappedValue!.Value = value;
        else
            dictionary.Add(key, new ValueWrapper<T>(value));
    }

    public static void AddOrUpdate<TKey, TValue>(this ConcurrentDictionary<TKey, IValueWrapper> dictionary, TKey key, TValue value) {
        if (dictionary.TryGetWrappedValue(key, out ValueWrapper<TValue>? wrappedValue))
            wrappedValue!.Value = value;
        else
            dictionary.TryAdd(key, new ValueWrapper<TValue>(value));
    }

    public static bool TryGetWrappedValue<S, T>(this ConcurrentDictionary<S, IValueWrapper> dictionary, S key, out ValueWrapper<T>? value) {
        if (dictionary.TryGetValue(key, out IValueWrapper? wrappedValue)) {
            // The cast is explicit, so a stored wrapper of another type throws
            // InvalidCastException instead of making the method return false.
            value = (ValueWrapper<T>)wrappedValue!;
            return true;
        }

        value = null;
        return false;
    }

    public static bool TryGetWrappedValue<S, T>(this IDictionary<S, IValueWrapper> dictionary, S key, out ValueWrapper<T>? value) {
        if (dictionary.TryGetValue(key, out IValueWrapper? wrappedValue)) {
            value = (ValueWrapper<T>)wrappedValue!;
            return true;
        }

        value = null;
        return false;
    }

    public static T? TryGetWrappedValue<S, T>(this IDictionary<S, IValueWrapper> dictionary, S key) {
        if (dictionary.TryGetValue(key, out IValueWrapper? wrappedValue))
            return ((ValueWrapper<T>)wrappedValue!).Value;
        // T? on an unconstrained T is plain T for value types, so with T as int a missing key
        // returns 0, the same as a stored 0.
        return default;
    }

    public static ValueWrapper<T>? GetWrappedValue<S, T>(this ConcurrentDictionary<S, IValueWrapper> dictionary, S key) {
        if (dictionary.TryGetValue(key, out IValueWrapper? wrappedValue))
            return (ValueWrapper<T>)wrappedValue!;
        return null;
    }

    public static void Add(this Dictionary<string, Dictionary<string, string>> dictionary, string key1, string key2, string value) {
        // Example: Add("a","b","1") then Add("a","c","2") leaves one inner dictionary under "a"
        // holding both pairs; repeating a key2 under the same key1 throws from the inner Add.
        if (dictionary.TryGetValue(key1, out Dictionary<string, string>? subDictionary)) {
            subDictionary.Add(key2, value);
            return;
        }

        // TryGetValue sets the out value to null on a miss, so this line always creates a fresh
        // inner dictionary.
        subDictionary ??= [];
        subDictionary.Add(key2, value);
        dictionary.Add(key1, subDictionary);
    }

    public static void Add(this Dictionary<string, Dictionary<string, Dictionary<string, string>>> dictionary, string key1, string key2, string key3, string value) {
        if (dictionary.TryGetValue(key1, out Dictionary<string, Dictionary<string, string>>? subDictionary)) {
            // Deeper levels recurse into the next shallower overload, which creates or reuses each
            // level in turn.
            subDictionary.Add(key2, key3, value);
            return;
        }

        subDictionary ??= [];
        subDictionary.Add(key2, key3, value);
        dictionary.Add(key1, subDictionary);
    }

    public static void Add(this Dictionary<string, Dictionary<string, Dictionary<string, Dictionary<string, string>>>> dictionary, string key1, string key2, string key3, string key4, string value) {
        if (dictionary.TryGetValue(key1, out Dictionary<string, Dictionary<string, Dictionary<string, string>>>? subDictionary)) {
            subDictionary.Add(key2, key3, key4, value);
            return;
        }

        subDictionary ??= [];
        subDictionary.Add(key2, key3, key4, value);
        dictionary.Add(key1, subDictionary);
    }

    public static IDictionary<keyType, valType> KeepWhenKeyContains<keyType, valType>(this IDictionary<keyType, valType> dict, Predicate<keyType> predicate) {
        // Aggregate passes one new Dictionary through every pair and returns it, so the source
        // dictionary is left untouched; a pair is kept when the predicate on its key returns true.
        return dict.Aggregate(new Dictionary<keyType, valType>(),
                              (Dictionary<keyType, valType> result, KeyValuePair<keyType, valType> keyValPair) => {
                                  keyType key = keyValPair.Key;
                                  valType val = keyValPair.Value;
                                  if (predicate(key))
                                      result.Add(key, val);
                                  return result;
                              });
    }

    public static IDictionary<keyType, valType> KeepWhenValueContains<keyType, valType>(this IDictionary<keyType, valType> dict, Predicate<valType> predicate) {
        return dict.Aggregate(new Dictionary<keyType, valType>(),
                              (Dictionary<keyType, valType> result, KeyValuePair<keyType, valType> keyValPair) => {
                                  keyType key = keyValPair.Key;
                                  valType val = keyValPair.Value;
                                  if (predicate(val))
                                      result.Add(key, val);
                                  return result;
                              });
    }
}
