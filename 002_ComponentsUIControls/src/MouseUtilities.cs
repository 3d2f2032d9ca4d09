using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Components.UI.Controls
{
    public static class MouseUtilities
    {
        /// <summary>
        /// The mouse position relative to the element.
        /// </summary>
        public static Point GetMousePosition(IInputElement relativeTo) => Mouse.GetPosition(relativeTo);
    }

    /// <summary>
    /// An equality comparer from a function; all hashes are equal, so the function alone decides.
    /// </summary>
    public class LambdaComparer<T> : IEqualityComparer<T>
    {
        private readonly Func<T, T, bool> m_comparer;

        public LambdaComparer(Func<T, T, bool> comparer) => m_comparer = comparer;

        public bool Equals(T x, T y) => m_comparer(x, y);

        public int GetHashCode(T obj) => 0;
    }
}
