/*
 * An editable ComboBox that narrows its list as the user types, by adding its own predicate to the
 * default collection view of ItemsSource while the dropdown is open. Key handlers compare the text
 * with its value at the last key down, update _CurrentFilter, refresh the view, and open or close
 * the dropdown. Closing the dropdown commits the selection to TrueSelectedItem and puts back the
 * view's earlier filter. BlockChanges is raised while the dropdown is open or the text is being
 * reset. Losing focus or becoming hidden clears the text and filter, then restores the selection.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace Components.UI.Controls
{
    public class FilteredCombo : ComboBox
    {
        /// <summary>
        /// Text as of the last key down; OnKeyUp compares Text against it to tell whether the key
        /// changed anything.
        /// </summary>
        private String _OldFilter = String.Empty;
        /// <summary>
        /// Substring that FilterPredicate looks for, ignoring case; when empty, every non-null item
        /// the earlier view filter accepts passes.
        /// </summary>
        private String _CurrentFilter = String.Empty;
        /// <summary>
        /// Non-empty text shorter than this value neither refilters nor keeps the dropdown open.
        /// </summary>
        public static readonly DependencyProperty MinimumSearchLengthProperty =
            DependencyProperty.Register("MinimumSearchLength", typeof(int), typeof(FilteredCombo),
            new UIPropertyMetadata(3));

        /// <summary>
        /// The committed selection; setting it from outside pushes the value back into SelectedItem
        /// through OnTrueSelectedItemChanged.
        /// </summary>
        public static readonly DependencyProperty TrueSelectedItemProperty =
            DependencyProperty.Register("TrueSelectedItem", typeof(Object), typeof(FilteredCombo),
            new PropertyMetadata(null, OnTrueSelectedItemChanged));

        /// <summary>
        /// Public mirror of the two private block flags below, written only by ProcessBlockChanges.
        /// </summary>
        public static readonly DependencyProperty BlockChangesProperty =
            DependencyProperty.Register("BlockChanges", typeof(bool), typeof(FilteredCombo),
            new PropertyMetadata(false));
        private bool _BlockChangesForResetText = false;
        private bool _BlockChangesForDropDownOpen = false;
        /// <summary>
        /// When true and the dropdown is open, Up and Down jump to the first item of the previous
        /// or next group instead of the next item.
        /// </summary>
        public static readonly DependencyProperty UpAndDownShouldTraverseGroupsProperty =
            DependencyProperty.Register("UpAndDownShouldTraverseGroups", typeof(bool), typeof(FilteredCombo),
            new PropertyMetadata(false));
        /// <summary>
        /// Raised around the deliberate focus move in OnKeyUp so the resulting focus loss does not
        /// reset the text.
        /// </summary>
        private bool _IgnoreLostFocus = false;
        /// <summary>
        /// Fallback for ResetText when no item is selected at reset time; cleared when the control
        /// is hidden.
        /// </summary>
        private object _LastSelectedItem = null;
        private System.ComponentModel.ICollectionView _FilteredView;
        /// <summary>
        /// The view's filter as it was before FilterPredicate was added; FilterPredicate applies it
        /// first so that filtering still holds.
        /// </summary>
        private Predicate<Object> _CachedViewFilter;
        /// <summary>
        /// Points the control at its own default style, which must supply a PART_EditableTextBox
        /// for EditableTextBox.
        /// </summary>
        static FilteredCombo()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FilteredCombo),
                    new FrameworkPropertyMetadata(typeof(FilteredCombo)));
        }

        public FilteredCombo()
            : base()
        {
            IsVisibleChanged += OnIsVisibleChanged;
            DropDownOpened += OnDropDownOpened;
            DropDownClosed += OnDropDownClosed;
            // Built-in prefix text search is off so it does not select items while the user types
            // a filter.
            this.IsTextSearchEnabled = false;
            this.IsEditable = true;
        }
        public Object TrueSelectedItem
        {
            get
            {
                return GetValue(TrueSelectedItemProperty);
            }
            set
            {
                SetValue(TrueSelectedItemProperty, value);
            }
        }
        public bool BlockChanges
        {
            get
            {
                return (bool)GetValue(BlockChangesProperty);
            }
            set
            {
                SetValue(BlockChangesProperty, value);
            }
        }
        public bool UpAndDownShouldTraverseGroups
        {
            get
            {
                return (bool)GetValue(UpAndDownShouldTraverseGroupsProperty);
            }
            set
            {
                SetValue(UpAndDownShouldTraverseGroupsProperty, value);
            }
        }
        [System.ComponentModel.Category("Filtered ComboBox")]
        [System.ComponentModel.Description("Length of the search string that triggers filtering.")]
        [System.ComponentModel.DefaultValueAttribute(3)]
        public Int32 MinimumSearchLength
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return (Int32)GetValue(MinimumSearchLengthProperty); }
            [System.Diagnostics.DebuggerStepThrough]
            set { SetValue(MinimumSearchLengthProperty, value); }
        }
        protected TextBox EditableTextBox
        {
            get
            {
                // Returns null until the template is applied; the methods below dereference it
                // without checking.
                return GetTemplateChild("PART_EditableTextBox") as TextBox;
            }
        }
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Tab || e.Key == Key.Enter)
            {
                // Closing raises DropDownClosed, and OnDropDownClosed commits the current
                // selection.
                this.IsDropDownOpen = false;
            }
            else if (e.Key == Key.Escape)
            {
                // Escape discards the browsed selection and returns to the committed one, taken
                // before closing, which commits the browsed one.
                Object committedItem = this.TrueSelectedItem;
                this.IsDropDownOpen = false;
                this.SelectedItem = committedItem;
            }
            // This correction is taking in consideration the filtering. 
            else if (e.Key == Key.Right && IsDropDownOpen && (this.SelectedIndex >= 0 && this.SelectedIndex < this.Items.Count - 1))
            {
                // Items holds only the items that pass the filter, so with 5 visible items an
                // index from 0 to 3 may advance and the step stays inside the filtered list.
                this.SelectedIndex++;
            }
            // This correction is taking in consideration the filtering. 
            else if (e.Key == Key.Left && IsDropDownOpen && (this.SelectedIndex >= 1 && this.SelectedIndex < this.Items.Count))
            {
                this.SelectedIndex--;
            }
            else if (e.Key == Key.Up && IsDropDownOpen && UpAndDownShouldTraverseGroups)
            {
                // A null result leaves the selection as it is; base handling is skipped for this
                // key either way.
                object firstItemInGroup = GetFirstItemInNewGroup(-1);
                if (firstItemInGroup != null) { this.SelectedItem = firstItemInGroup; }
            }
            else if (e.Key == Key.Down && IsDropDownOpen && UpAndDownShouldTraverseGroups)
            {
                object firstItemInGroup = GetFirstItemInNewGroup(1);
                if (firstItemInGroup != null) { this.SelectedItem = firstItemInGroup; }
            }
            // In case dropdown is closed and down is hit. Down events cannot be handled in
            //	OnKeyUp because they are not generated. So we open dropdown on down on our own...
            else if (e.Key == Key.Down)
            {
                // Opening first runs OnDropDownOpened, which installs the filter, before base
                // handling sees the key.
                this.IsDropDownOpen = true;
                base.OnPreviewKeyDown(e);
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }

            // Recorded after every key down so the matching OnKeyUp can detect whether this key
            // edited the text.
            _OldFilter = this.Text;
        }
        /// <summary>
        /// Finds the group that holds SelectedItem, steps by groupIndexDelta with wraparound, and
        /// returns that group's first item. For example, with 3 groups and the selection in group
        /// 0, a delta of -1 gives index 2. It returns null when no group holds the selection or the
        /// target group is empty.
        /// </summary>
        protected object GetFirstItemInNewGroup(int groupIndexDelta)
        {
            object previousGroupItem = null;
            // Reassigns the view shared with the dropdown open and close handlers.
            _FilteredView = CollectionViewSource.GetDefaultView(this.ItemsSource);
            foreach (CollectionViewGroup group in _FilteredView.Groups)
            {
                if (group.Items.Contains(this.SelectedItem))
                {
                    int index = _FilteredView.Groups.IndexOf(group) + groupIndexDelta;
                    if (index < 0) { index = _FilteredView.Groups.Count - 1; }
                    if (index >= _FilteredView.Groups.Count) { index = 0; }

                    CollectionViewGroup newGroup = _FilteredView.Groups[index] as CollectionViewGroup;
                    if (newGroup.Items.Count > 0) { previousGroupItem = newGroup.Items[0]; }
                }
            }

            return previousGroupItem;
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            bool handled = false;

            // Up and Down arrows have special meaning - user wants to traverse the list
            if (e.Key == Key.Up || e.Key == Key.Down) { return; }

            if (e.Key == Key.Tab || e.Key == Key.Enter)
            {
                // The dropdown is already closed on key down; clearing the filter shows the full
                // list the next time it opens.
                ClearFilter();
                return;
            }
            else if (this.Text != _OldFilter)
            {
                // Refilters only when the text is empty or at least MinimumSearchLength long, and
                // the previous text was not empty. With a minimum of 3, going from "ab" to "abc"
                // refilters, while "abc" to "ab" does not and only closes the dropdown below.
                if ((this.Text.Length == 0 || this.Text.Length >= this.MinimumSearchLength)
                    && !String.IsNullOrEmpty(_OldFilter))
                {
                    String oldText = this.Text;
                    int count = this.Items.Count;
                    // The caret position is saved because clearing the selection and refreshing
                    // the view can rewrite the text box.
                    int oldCaretIndex = EditableTextBox.CaretIndex;
                    this.SelectedItem = null;
                    // Focus moves to the combo itself while the flag is up. The queued action runs
                    // later, returns focus to the text box, clears the flag, and restores the
                    // caret.
                    _IgnoreLostFocus = true;
                    this.Focus();

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // we wait till focus leaves, then go back to the edit box
                        Keyboard.Focus(EditableTextBox);
                        _IgnoreLostFocus = false;
                        EditableTextBox.SelectionStart = Int32.MaxValue;
                        EditableTextBox.CaretIndex = oldCaretIndex;
                    }));

                    // The typed text becomes the filter before the refresh, and is then written
                    // back to Text in case the refresh or the cleared selection changed it.
                    _CurrentFilter = oldText;
                    RefreshFilter();
                    this.Text = oldText;
                    EditableTextBox.SelectionStart = Int32.MaxValue;
                    bool filteredResultIsNotEmpty = this.Text.Length >= this.MinimumSearchLength && this.Items.Count > 0;

                    // This fixes a problem where no items are showing in drop-down if one is selected, deleted, and then the
                    // same one is selected again (or one from the previously-selected set).
                    // Note that we only want for this to apply to the dropdown list case. If we're just trying to type in the
                    // combo content space itself, then we don't want to do anything with dropdown visibility.
                    if (this.IsDropDownOpen && filteredResultIsNotEmpty && count > 0 && count != this.Items.Count && oldText != null && oldText.Length < _OldFilter.Length)
                    {
                        this.IsDropDownOpen = false;
                        this.IsDropDownOpen = true;
                    }
                    else
                    {
                        if (!this.IsDropDownOpen && filteredResultIsNotEmpty)
                        {
                            this.IsDropDownOpen = true;
                        }
                    }

                    e.Handled = true;
                }
                // Closing the dropdown also removes the filter predicate from the view through
                // OnDropDownClosed.
                if (this.Text.Length < this.MinimumSearchLength)
                {
                    this.IsDropDownOpen = false;
                }

                // Any text change skips base key-up handling, even one too short to refilter.
                handled = true;
            }


            if (!handled) { base.OnKeyUp(e); }
        }
        protected override void OnPreviewLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Every focus loss except the deliberate move in OnKeyUp clears the text and filter.
            if (!_IgnoreLostFocus) { ResetText(); }

            base.OnPreviewLostKeyboardFocus(e);
        }
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
            {
                ResetText();
                // Forgetting the last selection stops ResetText from restoring it later.
                _LastSelectedItem = null;
            }
        }
        private void OnDropDownOpened(object sender, EventArgs e)
        {
            // Changes are blocked before the view's filter is altered below.
            _BlockChangesForDropDownOpen = true;
            ProcessBlockChanges();


            if (this.ItemsSource != null)
            {
                _FilteredView = CollectionViewSource.GetDefaultView(this.ItemsSource);
                try
                {
                    if (_FilteredView != null)
                    {
                        // Removing first keeps repeated opens from adding FilterPredicate twice;
                        // Delegate.Remove matches by target and method, so a new delegate instance
                        // finds the earlier one.
                        _FilteredView.Filter = (Predicate<Object>)Delegate.Remove(_FilteredView.Filter, new Predicate<Object>(FilterPredicate));
                    }
                }
                catch { }// Suppress remove error: Predicate not found in invocation list
                // Cached without FilterPredicate, so it is the filter as it stood before this
                // control touched it.
                _CachedViewFilter = _FilteredView.Filter;
                // A multicast Predicate returns only the last delegate's result. That is
                // FilterPredicate, which applies the cached filter itself.
                _FilteredView.Filter = (Predicate<Object>)Delegate.Combine(_FilteredView.Filter, new Predicate<Object>(FilterPredicate));
            }
        }
        private void OnDropDownClosed(object sender, EventArgs e)
        {
            // Commits the selection before the filter is torn down.
            SetTrueSelectedItem();

            if (_FilteredView != null && _FilteredView.Filter != null)
            {
                String oldText = this.Text;
                // Text and selection are saved because changing Filter refreshes the view, which
                // can rewrite the text box.
                int selectionStart = this.EditableTextBox.SelectionStart;
                int selectionLength = this.EditableTextBox.SelectionLength;

                try
                {
                    if (_FilteredView.Filter != null)
                    {
                        _FilteredView.Filter = (Predicate<Object>)Delegate.Remove(_FilteredView.Filter, new Predicate<Object>(FilterPredicate));
                    }
                }
                catch { }

                try
                {
                    if (_FilteredView.Filter != null)
                    {
                        // Removing this control's predicate, then the cached filter, then
                        // combining the cached filter back leaves the cached filter as the whole
                        // Filter. If it was null, Filter ends up null.
                        _FilteredView.Filter = (Predicate<Object>)Delegate.Remove(_FilteredView.Filter, _CachedViewFilter);
                    }
                }
                catch { }

                try
                {
                    _FilteredView.Filter = (Predicate<Object>)Delegate.Combine(_FilteredView.Filter, _CachedViewFilter);
                }
                catch { }

                // Restore text after potential Update that may happen during the Delegate.Remove
                this.Text = oldText;
                this.EditableTextBox.SelectionStart = selectionStart;
                this.EditableTextBox.SelectionLength = selectionLength;
            }
            // The block is released only after the view and text are restored.
            _BlockChangesForDropDownOpen = false;
            ProcessBlockChanges();
        }
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Marking the event handled stops SelectionChanged from bubbling to ancestors. The
            // selection is committed only when the dropdown is closed.
            e.Handled = true;
            SetTrueSelectedItem();
        }
        protected static void OnTrueSelectedItemChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            (sender as FilteredCombo).SelectedItem = (sender as FilteredCombo).TrueSelectedItem;
        }
        protected void SetTrueSelectedItem()
        {
            // While the list is open, browsing changes only SelectedItem. Null selections are
            // never committed, so clearing SelectedItem while filtering keeps TrueSelectedItem.
            if (!this.IsDropDownOpen)
            {
                if (this.SelectedItem != null)
                {
                    _LastSelectedItem = this.SelectedItem;
                    TrueSelectedItem = this.SelectedItem;
                }
            }
        }
        private void ProcessBlockChanges()
        {
            bool blockChanges = _BlockChangesForDropDownOpen || _BlockChangesForResetText;
            // BlockChanges is written only when the combined flag value differs from it.
            if (this.BlockChanges != blockChanges) { this.BlockChanges = blockChanges; }
        }
        private void RefreshFilter()
        {
            // The selection is cleared during the refresh and then set back, so it still points at
            // the same item afterwards.
            Object currentItem = this.SelectedItem;
            this.SelectedItem = null;
            if (this.ItemsSource != null)
            {
                ICollectionView view = CollectionViewSource.GetDefaultView(this.ItemsSource);
                if (view != null)
                { view.Refresh(); }
            }
            this.SelectedItem = currentItem;
        }
        private void ClearFilter()
        {
            _CurrentFilter = String.Empty;
            RefreshFilter();
        }
        private void ResetText()
        {
            // The selection is captured before the text and filter are cleared, since both steps
            // can change it.
            object currentlySelectedItem = this.SelectedItem;
            // During the deliberate focus move the old text is kept, so the next key up still sees
            // a change.
            if (!_IgnoreLostFocus) { _OldFilter = ""; }
            this.Text = String.Empty;
            _BlockChangesForResetText = true;
            ProcessBlockChanges();
            ClearFilter();
            this.SelectedItem = null;
            if (!_IgnoreLostFocus)
            {
                // Restores the captured selection, or _LastSelectedItem when none was captured,
                // then releases the reset block.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.SelectedItem = currentlySelectedItem ?? _LastSelectedItem;
                    _BlockChangesForResetText = false;
                    ProcessBlockChanges();
                }), DispatcherPriority.Normal);
            }
        }
        private bool FilterPredicate(Object value)
        {
            // Items the earlier view filter rejects are rejected here too, so the view's own
            // filtering still applies.
            if (_CachedViewFilter != null && !(_CachedViewFilter(value))) { return false; }
            if (value == null) { return false; }
            if (String.IsNullOrEmpty(_CurrentFilter)) { return true; }
            bool foundMatch = false;

            try
            {
                // Matches on the DisplayMemberPath property when one is set. For example, with
                // "Name" and filter "PP", an item named "Apple" passes because "apple" contains
                // "pp".
                if (!String.IsNullOrEmpty(this.DisplayMemberPath))
                {
                    foundMatch = value.GetType()
                              .GetProperty(this.DisplayMemberPath)
                              .GetValue(value, null)
                              .ToString().ToLower()
                              .Contains(_CurrentFilter.ToLower());
                }
                else
                {
                    foundMatch = value.ToString().ToLower().Contains(_CurrentFilter.ToLower());
                }
            }
            catch
            {
                // A missing property or null property value throws, and matching then falls back
                // to the item's ToString.
                foundMatch = value.ToString().ToLower().Contains(_CurrentFilter.ToLower());
            }

            return foundMatch;
        }
    }
}
