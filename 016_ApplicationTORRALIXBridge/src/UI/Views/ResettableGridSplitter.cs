/*
 * A GridSplitter that remembers the size of the row or column after it. Disabling it snaps that
 * track back to the size seen at load, and re-enabling it restores the size the user had dragged
 * to. The work happens only when ResetGrid is set. It acts only when the splitter is not in the
 * last row or column of that grid.
 */
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.Bridge.UI.Views
{
    /// <summary>
    /// A workaround for issue https://github.com/dotnet/wpf/issues/4119
    /// </summary>
    class ResettableGridSplitter : GridSplitter
    {
        /// <summary>
        /// The grid whose row or column definitions are read and written. When it is null, every
        /// cache and reset step does nothing.
        /// </summary>
        public static readonly DependencyProperty ResetGridProperty = 
            DependencyProperty.Register("ResetGrid", typeof(Grid), typeof(ResettableGridSplitter), new FrameworkPropertyMetadata(null));

        public Grid ResetGrid
        {
            get { return (Grid)GetValue(ResetGridProperty); }
            set { SetValue(ResetGridProperty, value); }
        }

        public ResettableGridSplitter()
        {
            // Loaded captures the same current size into both the working cache and the origin
            // cache.
            Loaded += (s, e) => { CacheResetGridSate(); CacheResetGridOriginSate(); };
            // Example with rows: the origin is 200, and the user drags to 350. Disabling stores
            // 350 and sets 200. Enabling sets 350 again.
            IsEnabledChanged += (s, e) => 
            {
                if (!IsEnabled)
                {
                    CacheResetGridSate();
                    ResetToOrigin();
                }
                else
                {
                    Reset();
                }
            };
        }

        private void CacheResetGridSate()
        {
            if (ResetGrid == null) return;
            if (ResizeDirection == GridResizeDirection.Rows) { CacheHeight(ref m_height); } else { CacheWidth(ref m_width); }
        }

        private void CacheResetGridOriginSate()
        {
            if (ResetGrid == null) return;
            if (ResizeDirection == GridResizeDirection.Rows) { CacheHeight(ref m_originHeight); } else { CacheWidth(ref m_originWidth); }
        }

        private void Reset()
        {
            if (ResetGrid == null) return;
            if (ResizeDirection == GridResizeDirection.Rows) { SetHeight(m_height); } else { SetWidth(m_width); }
        }

        private void ResetToOrigin()
        {
            if (ResetGrid == null) return;
            if (ResizeDirection == GridResizeDirection.Rows) { SetHeight(m_originHeight); } else { SetWidth(m_originWidth); }
        }

        private void SetHeight(GridLength height)
        {
            var row = Grid.GetRow(this);
            // The track after the splitter, at index row + 1, is the one resized. A splitter in
            // the last row has none, so nothing changes.
            if (row + 1 >= ResetGrid.RowDefinitions.Count) return;
            ResetGrid.RowDefinitions[row + 1].Height = height;
        }

        private void SetWidth(GridLength width)
        {
            var col = Grid.GetColumn(this);
            if (col + 1 >= ResetGrid.ColumnDefinitions.Count) return;
            ResetGrid.ColumnDefinitions[col + 1].Width = width;
        }

        private void CacheWidth(ref GridLength width)
        {
            var col = Grid.GetColumn(this);
            // Returning early leaves the cached field untouched, so a later reset writes its
            // previous value.
            if (col + 1 >= ResetGrid.ColumnDefinitions.Count) return;
            ColumnDefinition c = ResetGrid.ColumnDefinitions[col + 1];
            width = c.Width;
        }

        private void CacheHeight(ref GridLength height)
        {
            var row = Grid.GetRow(this);
            if (row + 1 >= ResetGrid.RowDefinitions.Count) return;
            RowDefinition r = ResetGrid.RowDefinitions[row + 1];
            height = r.Height;
        }

        /// <summary>
        /// Working sizes are cached on disable and restored on enable. The origin sizes are cached
        /// on Loaded only.
        /// </summary>
        private GridLength m_width;
        private GridLength m_height;
        private GridLength m_originWidth;
        private GridLength m_originHeight;
    }
}
