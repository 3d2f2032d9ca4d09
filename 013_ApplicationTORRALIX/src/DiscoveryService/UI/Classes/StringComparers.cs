using System;
using System.Collections;
using System.Collections.Generic;
using Application.TORRALIX.DiscoveryService.UI.PInvoke;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    /// <summary>
    /// Generic natural sort comparer that uses a selector to extract
    /// the string to compare from the object.
    /// </summary>
    /// <typeparam name="T">The type of objects to compare.</typeparam>
    public class NaturalSortComparer<T> : IComparer, IComparer<T>
    {
        private readonly Func<T, string> _selector;
        private readonly int _direction;

        public NaturalSortComparer(Func<T, string> selector, bool ascending = true)
        {
            // A null selector is refused here, so Compare never has to check it.
            _selector = selector ?? throw new ArgumentNullException(nameof(selector));
            _direction = ascending ? 1 : -1;
        }

        public int Compare(T? x, T? y)
        {
            if (x is null && y is null) return 0;
            // A null object sorts before any other in ascending order and after it in descending
            // order.
            if (x is null) return -1 * _direction;
            if (y is null) return 1 * _direction;

            string xValue = _selector(x!);
            string yValue = _selector(y!);

            // Handle nulls within selected values
            xValue ??= string.Empty;
            yValue ??= string.Empty;

            // The native result is multiplied by the direction, so -1 reverses the order. Natural
            // order sorts "item2" before "item10".
            return NativeMethods.StrCmpLogicalW(xValue, yValue) * _direction;
        }

        public int Compare(object? x, object? y)
        {
            if (x is T tx && y is T ty)
            {
                return Compare(tx, ty);
            }
            // Objects that are not both of type T compare as equal, so they keep no defined order
            // relative to each other.
            return 0;
        }
    }

    /// <summary>
    /// String-specific natural sort comparer for simple cases.
    /// </summary>
    public sealed class NaturalStringComparer : IComparer<string>
    {
        public static readonly NaturalStringComparer Instance = new();

        public int Compare(string? x, string? y)
        {
            // Null is compared as an empty string, so null and "" are equal and both sort before
            // any other text.
            return NativeMethods.StrCmpLogicalW(x ?? string.Empty, y ?? string.Empty);
        }
    }
}
