/*
 * Holds value-type items, capped at the size given to the constructor; when the list is full, Add
 * first drops one item under a lock, the first by default or the last when asked, then appends.
 */
using System.Collections.ObjectModel;

namespace Components.UI.Controls.Utilities;

public class FixedSizedList<T> : Collection<T> where T : struct {
    public readonly object syncRoot = new();
    private readonly int maxListSize;

    public FixedSizedList(int capacity) {
        maxListSize = capacity;
    }

    public void Add(T t, bool Remove1stItemAtSizeLimit = true) {
        lock (syncRoot) {
            if (Items.Count == maxListSize)
                Items.RemoveAt(Remove1stItemAtSizeLimit ? 0 : maxListSize - 1);
            Items.Add(t);
        }
    }
}
