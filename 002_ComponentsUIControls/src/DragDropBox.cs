/*
 * A multi-select list box that lets the user reorder its DragDropItem entries by dragging. When
 * items join Items, the box hooks their preview drop, drag-over and left-press events. A press,
 * unless a BeginMouseClick subscriber cancels it, arms a MouseLeave handler, and leaving the
 * pressed item starts DoDragDrop with the selected items under the "QueueItems" format. Drag-over
 * marks the item under the cursor as a target above or below, and a drop on a marked item removes
 * the dragged items and reinserts them at that spot. Drop, selection changes and leaving the box
 * clear every mark.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Components.UI.Controls
{
    public class DragDropBox : ListBox
    {
        /// <summary>
        /// Raised on each left press of a DragDropItem with that item as sender; setting Cancel
        /// leaves the press without any drag or deferred-selection handling.
        /// </summary>
        public event CancelEventHandler BeginMouseClick;

        #region Constructors

        public DragDropBox()
        {
            // In the designer, this returns before any handler is wired or selection mode is
            // changed, so the control acts as a plain ListBox there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            this.AllowDrop = true;
            this.Drop += OnItemDrop;
            this.MouseLeave += OnItemMouseLeave;
            // Extended selection lets several items be selected and dragged together.
            this.SelectionMode = SelectionMode.Extended;
            this.SelectionChanged += OnItemSelectionChanged;
            ((INotifyCollectionChanged)this.Items).CollectionChanged += OnItemsCollectionChanged;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Entries that are not DragDropItem are skipped; each DragDropItem gets both CanDrag flags
        /// back to true and both marks cleared.
        /// </summary>
        public void ResetAllDragStates()
        {
            foreach (object item in this.Items)
            {
                DragDropItem dragDropItem = item as DragDropItem;
                if (dragDropItem != null)
                    dragDropItem.ResetDragState();
            }
        }

        #endregion

        #region ListBox Events

        /// <summary>
        /// A drop that no item handled is passed on as if it had landed on the last item; that item
        /// moves the dragged entries only if it still carries an above or below mark.
        /// </summary>
        private void OnItemDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("QueueItems") == true)
            {
                DragDropItem i = this.Items.Count > 0 ? this.Items[this.Items.Count - 1] as DragDropItem : null;
                if (i != null)
                    this.OnSelectedItemPreviewDrop(i, e);
            }

            this.ResetAllDragStates();
        }

        private void OnItemMouseLeave(object sender, MouseEventArgs e)
        {
            Point mousePoint = e.GetPosition(this);
            this.MouseEnter -= OnItemMouseLeave;

            // The bounds test is strict, so a point exactly on an edge counts as outside and
            // clears the marks.
            if (mousePoint.X > 0 && mousePoint.Y > 0 && mousePoint.X < this.RenderSize.Width && mousePoint.Y < this.RenderSize.Height)
                return;

            this.ResetAllDragStates();
        }

        /// <summary>
        /// Clearing the marks first means a selection change never leaves a stale insertion
        /// indicator.
        /// </summary>
        private void OnItemSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ResetAllDragStates();

            // Items leaving the selection lose the drag-start and release handlers, so leaving
            // them with the mouse no longer starts a drag.
            if (e.RemovedItems != null && e.RemovedItems.Count > 0)
            {
                foreach (object removedItem in e.RemovedItems)
                {
                    DragDropItem i = removedItem as DragDropItem;
                    if (i != null)
                    {
                        i.MouseLeave -= OnSelectedItemMouseLeave;
                        i.PreviewMouseLeftButtonUp -= OnSelectedItemPreviewMouseLeftButtonUp;
                    }
                }
            }
        }

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Reset, from a new items source or a cleared list, names no items, so every item now
            // in the box is handled as new; removing first keeps an item from getting a second copy.
            IList newItems = e.Action == NotifyCollectionChangedAction.Reset ? this.Items : e.NewItems;
            if (newItems != null && newItems.Count > 0)
            {
                foreach (object newItem in newItems)
                {
                    DragDropItem i = newItem as DragDropItem;
                    if (i != null)
                    {
                        i.PreviewDrop -= OnSelectedItemPreviewDrop;
                        i.PreviewDragOver -= OnSelectedItemPreviewDragOver;
                        i.PreviewMouseLeftButtonDown -= OnItemPreviewMouseButtonDown;
                        i.PreviewDrop += OnSelectedItemPreviewDrop;
                        i.PreviewDragOver += OnSelectedItemPreviewDragOver;
                        i.PreviewMouseLeftButtonDown += OnItemPreviewMouseButtonDown;
                    }
                }
            }

            // A removed item loses every handler this box may have attached, including the ones
            // added only after a press.
            if (e.OldItems != null && e.OldItems.Count > 0)
            {
                foreach (object oldItem in e.OldItems)
                {
                    DragDropItem i = oldItem as DragDropItem;
                    if (i != null)
                    {
                        i.MouseLeave -= OnSelectedItemMouseLeave;
                        i.PreviewDrop -= OnSelectedItemPreviewDrop;
                        i.PreviewDragOver -= OnSelectedItemPreviewDragOver;
                        i.PreviewMouseLeftButtonDown -= OnItemPreviewMouseButtonDown;
                        i.PreviewMouseLeftButtonUp -= OnSelectedItemPreviewMouseLeftButtonUp;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a left press on an item: it asks BeginMouseClick for permission, then arms
        /// either the normal release handler or, for a plain press on an item in a multiple
        /// selection, the alternate one that defers collapsing the selection.
        /// </summary>
        private void OnItemPreviewMouseButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragDropItem i = (DragDropItem)sender;
            if (i != null)
            {
                CancelEventArgs cancelArguments = new CancelEventArgs();
                if (this.BeginMouseClick != null)
                    this.BeginMouseClick(i, cancelArguments);

                // Check if we should ignore drag and drop :)
                if (cancelArguments.Cancel == false)
                {
                    // Each handler is removed before it is added, so repeated presses leave at
                    // most one subscription of each.
                    i.MouseLeave -= OnSelectedItemMouseLeave;
                    i.PreviewMouseLeftButtonUp -= OnSelectedItemPreviewMouseLeftButtonUp;
                    i.PreviewMouseLeftButtonUp -= OnSelectedItemAlternatePreviewMouseLeftButtonup;
                    i.MouseLeave += OnSelectedItemMouseLeave;

                    // With no modifier, Alt or the Windows key, pressing an already selected item
                    // in a multiple selection keeps that selection so the whole set can be
                    // dragged. Exactly Control moves the range anchor instead. Other combinations,
                    // such as Shift, fall through to the normal release handler.
                    if (i.IsSelected && this.SelectedItems.Count > 1)
                    {
                        if (Keyboard.Modifiers == ModifierKeys.None || (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt ||
                        (Keyboard.Modifiers & ModifierKeys.Windows) == ModifierKeys.Windows)
                        {
                            // Marking the press handled stops the ListBox from collapsing the
                            // selection now; the alternate release handler collapses it only if
                            // the button comes up without a drag.
                            e.Handled = true;
                            i.PreviewMouseLeftButtonUp += OnSelectedItemAlternatePreviewMouseLeftButtonup;
                            return;
                        }
                        else if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            // Makes the second-to-last entry in SelectedItems the range anchor.
                            if (i.IsSelected && this.SelectedItems.Count > 1)
                                this.SetTrueLastItem(this.SelectedItems[this.SelectedItems.Count - 2]);
                        }
                    }

                    i.PreviewMouseLeftButtonUp += OnSelectedItemPreviewMouseLeftButtonUp;
                }
            }
        }

        /// <summary>
        /// Leaving the pressed item starts the drag. The handler unhooks itself first, so one press
        /// yields one drag.
        /// </summary>
        private void OnSelectedItemMouseLeave(object sender, MouseEventArgs e)
        {
            DragDropItem i = (DragDropItem)sender;
            if (i != null)
            {
                i.MouseLeave -= OnSelectedItemMouseLeave;
                i.PreviewMouseLeftButtonUp -= OnSelectedItemPreviewMouseLeftButtonUp;

                // The payload holds every selected DragDropItem in SelectedItems order, not only
                // the item that was pressed.
                System.Collections.Generic.List<DragDropItem> dragItems = System.Linq.Enumerable.ToList(this.SelectedItems.OfType<DragDropItem>());

                var args = new DataObject("QueueItems", dragItems);
                Mouse.Capture(this);
                // DoDragDrop runs until the user drops or cancels, and the drop handlers run
                // during that call.
                DragDrop.DoDragDrop(this, args, DragDropEffects.Scroll | DragDropEffects.Move | DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Moves the dragged items to the marked side of the target. Example with A,B,C,D,E,F,
        /// dragging B and D and dropping below F: index 5+1=6, minus 2 for B and D gives 4.
        /// Removing D then B leaves A,C,E,F. Since count 4 &lt;= 4, the list is reversed back to
        /// B,D and appended, giving A,C,E,F,B,D. Dropping above A instead gives index 0, and
        /// inserting D then B at 0 gives B,D,A,C,E,F.
        /// </summary>
        private void OnSelectedItemPreviewDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("QueueItems") == true)
            {
                DragDropItem i = (DragDropItem)sender;
                System.Collections.Generic.List<DragDropItem> dragItems = e.Data.GetData("QueueItems") as System.Collections.Generic.List<DragDropItem>;

                if (i != null)
                {
                    if (i.IsDraggingAbove || i.IsDraggingBelow)
                    {
                        int index = this.Items.IndexOf(i);
                        // Example: a target at index 4 marked below gives insertion index 5,
                        // before dragged items above it are accounted for.
                        index += i.IsDraggingBelow ? 1 : 0;

                        if (dragItems != null && dragItems.Count > 0)
                        {
                            // Dragged items above the insertion point shift it up once removed.
                            index -= dragItems.Count(dItem => { int p = this.Items.IndexOf(dItem); return p >= 0 && p < index; });
                            bool canInsert = true;
                            IList source;
                            // When ItemsSource is set but is not an IList, source is null, and no
                            // entry is removed or inserted.
                            if (this.ItemsSource != null)
                                source = this.ItemsSource as IList;
                            else
                                source = this.Items;

                            // Removing in descending original index keeps the positions of the
                            // remaining dragged items valid. Inserting at one fixed index in that
                            // same order leaves them in ascending original order.
                            var rdList = System.Linq.Enumerable.ToList(dragItems.OrderBy(dItem => this.Items.IndexOf(dItem)).Reverse());
                            foreach (DragDropItem dragged in rdList)
                                source?.Remove(dragged);

                            // The moved items become the new selection in the order they are
                            // re-added.
                            this.SelectedItems.Clear();
                            if (source?.Count <= index)
                            {
                                canInsert = false;
                                rdList.Reverse();
                            }

                            foreach (DragDropItem dragged in rdList)
                            {
                                if (source != null && canInsert == true)
                                    source.Insert(index, dragged);
                                else if (source != null)
                                    source.Add(dragged);

                                this.SelectedItems.Add(dragged);
                            }
                        }
                    }
                }

                // Marking the drop handled keeps the box's own Drop handler from processing the
                // same drop again.
                e.Handled = true;
                this.ResetAllDragStates();
            }
        }

        /// <summary>
        /// Marks the hovered item as a target above or below, based on which half of its height the
        /// cursor is in. Example: with height 30, Y 15 counts as above and Y 16 as below.
        /// CanDragAbove and CanDragBelow can veto either side.
        /// </summary>
        private void OnSelectedItemPreviewDragOver(object sender, DragEventArgs e)
        {
            DragDropItem i = (DragDropItem)sender;
            Point mousePoint = e.GetPosition(sender as IInputElement);

            if (i != null)
            {
                // Every item's marks are reset only when this item already carries exactly one
                // mark.
                bool resetDragStates = i.IsDraggingBelow != i.IsDraggingAbove;
                bool isAbove = mousePoint.Y <= i.RenderSize.Height / 2;

                if (resetDragStates)
                    this.ResetAllDragStates();

                i.IsDraggingAbove = i.CanDragAbove && isAbove;
                i.IsDraggingBelow = i.CanDragBelow && !isAbove;

                e.Handled = true;
            }
        }

        /// <summary>
        /// A release without leaving the item ends the armed drag by unhooking every handler the
        /// press added.
        /// </summary>
        private void OnSelectedItemPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DragDropItem i = (DragDropItem)sender;
            if (i != null)
            {
                i.MouseLeave -= OnSelectedItemMouseLeave;
                i.PreviewMouseLeftButtonUp -= OnSelectedItemPreviewMouseLeftButtonUp;
                i.PreviewMouseLeftButtonUp -= OnSelectedItemAlternatePreviewMouseLeftButtonup;
            }
        }

        /// <summary>
        /// Runs on a release after a deferred press: the drag did not happen, so the selection
        /// collapses to just this item, which also becomes the range anchor.
        /// </summary>
        private void OnSelectedItemAlternatePreviewMouseLeftButtonup(object sender, MouseButtonEventArgs e)
        {
            DragDropItem i = (DragDropItem)sender;
            if (i != null)
            {
                i.MouseLeave -= OnSelectedItemMouseLeave;
                i.PreviewMouseLeftButtonUp -= OnSelectedItemPreviewMouseLeftButtonUp;
                i.PreviewMouseLeftButtonUp -= OnSelectedItemAlternatePreviewMouseLeftButtonup;

                this.SelectedItems.Clear();
                // Index 0 and the null item and value are set before the clicked item is selected,
                // so that item ends as the only selection.
                this.SelectedIndex = 0;
                this.SelectedItem = null;
                this.SelectedValue = null;
                i.IsSelected = true;

                this.SetTrueLastItem(i);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Retargets the WeakReference in ListBox's non-public "_anchorItem" field, so a later
        /// Shift range starts from the given item. If the field is not found, nothing changes, and
        /// any exception is swallowed.
        /// </summary>
        private void SetTrueLastItem(object item)
        {
            try
            {
                FieldInfo fieldToRetrieve = typeof(ListBox).GetField("_anchorItem", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty);
                if (fieldToRetrieve != null)
                {
                    var anchorItem = (WeakReference)fieldToRetrieve.GetValue(this);
                    anchorItem.Target = item;
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
