/*
 * A list item that carries drag-target state for DragDropBox. CanDragAbove and CanDragBelow, both
 * true by default, decide whether the item may be marked as a target on either side.
 * IsDraggingAbove and IsDraggingBelow, both false by default, are those marks, which the box reads
 * to choose the insertion side. As dependency properties, all four can be bound or used in
 * templates. ResetDragState brings all four back to their defaults.
 */
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Controls
{
    public class DragDropItem : ListBoxItem
    {
        #region Dependency Properties

        public static readonly DependencyProperty CanDragAboveProperty = DependencyProperty.Register("CanDragAbove", typeof(bool), typeof(DragDropItem), new UIPropertyMetadata(true));
        public static readonly DependencyProperty CanDragBelowProperty = DependencyProperty.Register("CanDragBelow", typeof(bool), typeof(DragDropItem), new UIPropertyMetadata(true));

        public static readonly DependencyProperty IsDraggingAboveProperty = DependencyProperty.Register("IsDraggingAbove", typeof(bool), typeof(DragDropItem), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsDraggingBelowProperty = DependencyProperty.Register("IsDraggingBelow", typeof(bool), typeof(DragDropItem), new UIPropertyMetadata(false));

        public bool IsDraggingAbove
        {
            get { return (bool)GetValue(IsDraggingAboveProperty); }
            set { SetValue(IsDraggingAboveProperty, value); }
        }
        public bool IsDraggingBelow
        {
            get { return (bool)GetValue(IsDraggingBelowProperty); }
            set { SetValue(IsDraggingBelowProperty, value); }
        }
        public bool CanDragAbove
        {
            get { return (bool)GetValue(CanDragAboveProperty); }
            set { SetValue(CanDragAboveProperty, value); }
        }
        public bool CanDragBelow
        {
            get { return (bool)GetValue(CanDragBelowProperty); }
            set { SetValue(CanDragBelowProperty, value); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// DragDropBox calls this on every item after drops, selection changes and leaving the box.
        /// </summary>
        public void ResetDragState()
        {
            this.CanDragAbove = true;
            this.CanDragBelow = true;
            this.IsDraggingAbove = false;
            this.IsDraggingBelow = false;
        }
        #endregion
    }
}
