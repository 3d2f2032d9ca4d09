using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Framework.UI
    {
  /// <summary>
  /// Fixed size collection. Providing a value for maxListSize when creating a List will make the collection 'Circular'
  /// Number of items will not be allowed to exceed this value.
  /// </summary>
  public class FixedSizedList<T> : Collection<T>
    where T : struct
    {
    /// <summary>
    /// The capacity is stored unchecked. A capacity of zero or less never equals Count, so the list
    /// grows without limit.
    /// </summary>
    public FixedSizedList(int capacity)
      {
      maxListSize = capacity;
      }
    
    private readonly int maxListSize;
    public readonly object syncRoot = new object();

    /// <summary>
    /// When full, true drops the oldest entry and false drops the last one. Either way the count
    /// stays at capacity. Example: capacity 3 holding [a,b,c], Add(d,false) gives [a,b,d].
    /// </summary>
    public void Add(T t, bool Remove1stItemAtSizeLimit = true)
      {
      lock (syncRoot)
        {
        // if at capacity, 1st item will be removed before we add it to the list, and replaced with the 'new' item...
        // circular list rolling...
        if (Items.Count == maxListSize)
          Items.RemoveAt(Remove1stItemAtSizeLimit ? 0 : maxListSize - 1);

        Items.Add(t);
        }
      }
    }

  public static class FixedSizedListExtensions
    {
    /// <summary>
    /// if cached, get the cached item from the FixedSizedCache list
    /// </summary>
    public static bool TryGet(this FixedSizedList<(string,System.Windows.Media.ImageSource)> FSL, string filepath, out (string,System.Windows.Media.ImageSource) FoundItem)
      {
      bool bFound = false;
      FoundItem = default;

      // Locks the same syncRoot that Add uses, so the scan never sees a list that is halfway
      // through a remove and add.
      lock (FSL.syncRoot)
        {
        foreach ((string,System.Windows.Media.ImageSource) item in FSL)
          {
          // Paths are compared without regard to letter case, and the first match in list order
          // wins.
          if (String.Compare(filepath, item.Item1, ignoreCase: true) == 0)
            {
            FoundItem = item; // return values for use...

            bFound = true;
            break;
            }
          }
        return bFound;
        }
      }

    /// <summary>
    /// true if an item with the given file path is cached
    /// </summary>
    public static bool Contains(this FixedSizedList<(string, System.Windows.Media.ImageSource)> FSL, string filepath)
      {
      // This early count check runs outside the lock. It only skips the scan when the list is
      // empty.
      if (FSL.Count == 0) return false;

      bool bFound = false;

      lock (FSL.syncRoot)
        {
        bFound = FSL.Any(item => String.Compare(filepath, item.Item1, ignoreCase: true) == 0);
        }

      return bFound;
      }
    }
  }
