/*
 * Looks up values by a pair of optional keys. Add stores the value under the full pair and again
 * under each non-null half, with the other half set to default, so a lookup by either key alone
 * finds it. ContainsKey, TryGetValue and Remove try the full pair first, then the first-key entry,
 * then the second-key entry, and stop at the first hit.
 */
using System.Collections;

namespace Components.UI.Controls.Utilities;

public class MultiKeyDictionary<K1, K2, V> : IDictionary<(K1?, K2?), V> {
    private IDictionary<(K1?, K2?), V> _inner = new Dictionary<(K1?, K2?), V>();

    public V this[(K1?, K2?) key] {
        get => _inner[key];
        // The setter goes through Add, so assigning to a key that is already stored throws rather
        // than overwriting.
        set => Add(key, value);
    }

    public ICollection<(K1?, K2?)> Keys => _inner.Keys;

    public ICollection<V> Values => _inner.Values;

    /// <summary>
    /// Counts inner entries, so one Add with both keys set counts as three, and Keys, Values and
    /// enumeration show all three.
    /// </summary>
    public int Count => _inner.Count;

    public bool IsReadOnly => false;

    public void Add((K1?, K2?) key, V value) {
        // A key with both halves null stores nothing; the inner Add throws on any pair that is
        // already stored.
        if (key.Item1 != null && key.Item2 != null) _inner.Add(key, value);
        if (key.Item1 != null) _inner.Add((key.Item1, default), value);
        if (key.Item2 != null) _inner.Add((default, key.Item2), value);
    }

    public void Add(KeyValuePair<(K1?, K2?), V> item) {
        Add(item.Key, item.Value);
    }

    public void Clear() {
        _inner.Clear();
    }

    public bool Contains(KeyValuePair<(K1?, K2?), V> item) {
        return ContainsKey(item.Key);
    }

    public bool ContainsKey((K1?, K2?) key) {
        if (key.Item1 != null
         && key.Item2 != null
         && _inner.ContainsKey(key))
            return true;
        if (key.Item1 != null
         && _inner.ContainsKey((key.Item1, default)))
            return true;
        if (key.Item2 != null
         && _inner.ContainsKey((default, key.Item2)))
            return true;
        return false;
    }

    public void CopyTo(KeyValuePair<(K1?, K2?), V>[] array, int arrayIndex) {
        _inner.CopyTo(array, arrayIndex);
    }

    public IEnumerator<KeyValuePair<(K1?, K2?), V>> GetEnumerator() {
        return _inner.GetEnumerator();
    }

    /// <summary>
    /// Removes only the first entry it finds, so removing by the full pair leaves the single-key
    /// entries in place.
    /// </summary>
    public bool Remove((K1?, K2?) key) {
        if (key.Item1 != null
         && key.Item2 != null
         && _inner.Remove(key))
            return true;
        if (key.Item1 != null
         && _inner.Remove((key.Item1, default)))
            return true;
        if (key.Item2 != null
         && _inner.Remove((default, key.Item2)))
            return true;
        return false;
    }

    public bool Remove(KeyValuePair<(K1?, K2?), V> item) {
        return Remove(item.Key);
    }

    public bool TryGetValue((K1?, K2?) key, out V? value) {
        if (key.Item1 != null
         && key.Item2 != null
         && _inner.TryGetValue(key, out value))
            return true;
        if (key.Item1 != null
         && _inner.TryGetValue((key.Item1, default), out value))
            return true;
        if (key.Item2 != null
         && _inner.TryGetValue((default, key.Item2), out value))
            return true;
        value = default;
        return false;
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return _inner.GetEnumerator();
    }
}
