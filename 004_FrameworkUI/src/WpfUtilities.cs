/*
 * Walks the WPF visual tree. One method climbs from an element to its nearest ancestor of a given
 * type. The other lazily yields every descendant of a type, depth first.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Framework.UI
{
    public static class WpfUtilities
    {
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            // The child itself is never returned, even when it is a T, and a null child gives
            // null.
            DependencyObject parent = child == null ? null : VisualTreeHelper.GetParent(child);
            while (parent != null && parent is not T)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }

        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T match)
                {
                    yield return match;
                }

                // Recursion also goes into matches, so a T nested inside a T is yielded after its
                // parent.
                foreach (T descendant in FindVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
