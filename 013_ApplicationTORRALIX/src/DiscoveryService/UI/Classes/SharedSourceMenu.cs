/*
 * Keeps one source-picker menu tree and lends it to whichever SourceCombo is active: Loan moves
 * the search item, the None item and the per-machine submenus into that combo's RootMenu, and
 * Return takes them out again, so the tree is built once and moved between combos. Initialize must
 * run first; it subscribes to the FinderService add/remove events and builds machine, bridge and
 * source items from its Sources. Later events edit the same items in place and are mirrored into
 * the live RootMenu only while an owner holds it. While loaned, search text hides non-matching
 * items and tracks them so they can be restored, and check marks follow the selected source's full
 * name up through its parents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.DiscoveryService.UI.Services;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    /// <summary>
    /// Singleton that owns the single, shared source-picker menu tree for
    /// all <see cref="SourceCombo"/> instances in the application.
    /// </summary>
    internal sealed class SharedSourceMenu
    {
        public static SharedSourceMenu Instance { get; } = new();

        /// <summary>
        /// Set by Initialize; until then RebuildTree builds only the search and None items.
        /// </summary>
        private FinderService? _finderService;
        /// <summary>
        /// The combo whose RootMenu currently holds the shared items, or null when none does; every
        /// live-menu update in the event handlers is guarded on this.
        /// </summary>
        private SourceCombo? _currentOwner;

        // Shared search / None items at the RootMenu level — never removed
        private readonly MenuItem _searchMenuItem = new MenuItem();
        /// <summary>
        /// Found in the search item's template by WireSearchTextBox, so it stays null until a first
        /// Loan has been laid out.
        /// </summary>
        private TextBox? _searchTextBox;
        private readonly MenuItem _noneMenuItem = new MenuItem();

        // Machine-level menu items, stored alphabetically for sorted insert
        private readonly List<MenuItem> _machineItems = new();

        private const string NoneHeader = "None";

        /// <summary>
        /// Fallback found from Application.Current.MainWindow.Resources.
        /// Must be accessed on the UI thread.
        /// </summary>
        private static Style? _menuItemStyle;
        /// <summary>
        /// Resolved lazily on first use. If MainWindow is null the result is null and the ??=
        /// leaves the cache empty, so a later call tries again; FindResource itself throws if the
        /// key is missing.
        /// </summary>
        private static Style? MenuItemStyle
            => _menuItemStyle ??= System.Windows.Application.Current.MainWindow?.FindResource("MenuComboBox_MenuItem_Style") as Style;

        private static Style? _searchMenuItemStyle = null;
        private static Style? SearchMenuItemStyle
            => _searchMenuItemStyle ??= System.Windows.Application.Current.MainWindow?.FindResource("MenuComboBox_Search_MenuItem_Style") as Style;

        // Per-machine menus keyed by machine name
        private readonly Dictionary<string, MenuItem> _menus = new();

        // Last applied search text
        private string _currentSearchString = string.Empty;

        // Hidden items from ApplySearch, tracked for RestoreAllVisibility
        private readonly HashSet<MenuItem> _hiddenItems = new();

        /// <summary>
        /// The private constructor makes Instance the only way to reach the menu.
        /// </summary>
        private SharedSourceMenu() { }

        /// <summary>
        /// Can be called again with another service: the old service's handlers are detached first,
        /// so a source event is never handled twice, and then the whole tree is rebuilt.
        /// </summary>
        public void Initialize(FinderService finderService)
        {
            if (_finderService is not null)
            {
                _finderService.NewSource -= OnSourceAdded;
                _finderService.RemovedSource -= OnSourceRemoved;
            }
            _finderService = finderService;
            _finderService.NewSource += OnSourceAdded;
            _finderService.RemovedSource += OnSourceRemoved;

            RebuildTree();
        }

        /// <summary>
        /// WPF lets an element sit in only one logical parent, so the shared items are first taken
        /// back from any other combo before they are added here.
        /// </summary>
        public void Loan(SourceCombo combo, string? selectedSource)
        {
            // Force-return from previous owner
            if (_currentOwner is not null && _currentOwner != combo)
            {
                Return(_currentOwner);
            }

            _currentOwner = combo;

            var items = combo.RootMenu.Items;
            // Items are appended in a fixed order, search then None, because OnSourceAdded relies
            // on machine items starting at index 2 of RootMenu.
            items.Add(_searchMenuItem);
            items.Add(_noneMenuItem);

            // Insert all machine items in alphabetical order
            // 0 = search, 1 = none — machine items start at index 2
            foreach (var mi in _machineItems)
            {
                items.Add(mi);
            }

            // Checks the leaf whose Tag matches selectedSource and its ancestors, or the None item
            // when selectedSource is null or empty.
            ApplyCheckmark(selectedSource);

            // WireSearchTextBox requires a visual template, so defer until layout initializes
            _searchMenuItem.Dispatcher.BeginInvoke(WireSearchTextBox, System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Calls from a combo that does not hold the menu are ignored, so a late Return from a
        /// combo that was already force-returned by Loan does nothing.
        /// </summary>
        public void Return(SourceCombo combo)
        {
            if (_currentOwner != combo)
            {
                return;
            }

            // Search state and check marks live on the shared items, so they are reset here;
            // otherwise the next borrower would open a filtered, wrongly checked menu.
            ClearSearch();
            ClearCheckmarks();
            UnwireSearchTextBox();

            // Clearing detaches the shared items from this combo so the next Loan can add them to
            // another one.
            combo.RootMenu.Items.Clear();
            _currentOwner = null;
        }

        private void RebuildTree()
        {
            _menus.Clear();
            _machineItems.Clear();

            _searchMenuItem.Header = "search_item";
            _searchMenuItem.Style = SearchMenuItemStyle;

            _noneMenuItem.Style = MenuItemStyle;
            _noneMenuItem.Header = NoneHeader;
            // The None item's Tag carries an empty source name, which matches ApplyCheckmark
            // treating null or empty as "no source selected".
            _noneMenuItem.Tag = string.Empty;

            if (_finderService is null)
            {
                return;
            }

            // Build per-machine sub-trees
            foreach (SourceViewModel source in _finderService.Sources)
            {
                // Sources without a machine name have no place in the tree and are skipped.
                if (source.MachineName is not null)
                {
                    var machineMenu = GetOrCreateMachineMenu(source.MachineName);
                    AddSourceToMachine(source, machineMenu);
                }
            }

            // Sort machine menus alphabetically
            _machineItems.Clear();
            // OrderBy here uses the default string comparer, while later inserts go through
            // FindSortedInsertIndex, which compares ordinally and ignores case.
            foreach (var (_, menu) in _menus.OrderBy(x => x.Key))
            {
                _machineItems.Add(menu);
            }
        }

        /// <summary>
        /// The event sender is the source itself; sources with no machine name are ignored, as in
        /// RebuildTree.
        /// </summary>
        private void OnSourceAdded(object? sender, EventArgs e)
        {
            if (sender is not SourceViewModel newSource || newSource.MachineName is null)
            {
                return;
            }

            var machineMenu = GetOrCreateMachineMenu(newSource.MachineName);
            // A source whose full name already appears as a leaf anywhere under this machine,
            // compared without case, is not added again.
            if (FindSourceItemByFullName(machineMenu, newSource.FullName))
            {
                return;
            }

            // If this is a new machine, insert in alphabetical order
            if (!_machineItems.Contains(machineMenu))
            {
                // For example, with machines "alpha" and "delta" a new "Charlie" gets index 1 here
                // and RootMenu index 3 below, after search and None.
                int sortedIndex = FindSortedInsertIndex(newSource.MachineName);
                _machineItems.Insert(sortedIndex, machineMenu);

                // Only update the live RootMenu if this combo is currently using it
                if (_currentOwner is not null)
                {
                    _currentOwner.RootMenu.Items.Insert(sortedIndex + 2, machineMenu); // +2 for search + none
                }
            }

            AddSourceToMachine(newSource, machineMenu);

            // Only update check marks if we're currently displaying
            if (_currentOwner is not null)
            {
                // Only this machine's subtree is refreshed, since no other branch changed.
                UpdateCheckMarksRecursive(machineMenu, _currentOwner.SelectedItem);
            }
        }

        private void OnSourceRemoved(object? sender, EventArgs e)
        {
            if (sender is not SourceViewModel removedSource
                || removedSource.MachineName is null
                || removedSource.FullName is null)
            {
                return;
            }

            // A source whose machine has no menu was never added, so there is nothing to remove.
            if (!_menus.TryGetValue(removedSource.MachineName, out var machineMenu))
            {
                return;
            }

            // Also prunes bridge items left empty by the removal, so HasItems below reflects
            // whether any source remains under the machine.
            RemoveSourceItemByFullName(machineMenu, removedSource.FullName);

            if (machineMenu.HasItems)
            {
                if (_currentOwner is not null)
                {
                    UpdateCheckMarksRecursive(machineMenu, _currentOwner.SelectedItem);
                }
            }
            else
            {
                // Machine menu empty — hide from RootMenu and clean up
                // Only modify the combo if it's currently visible
                if (_currentOwner is not null)
                {
                    _currentOwner.RootMenu.Items.Remove(machineMenu);
                }
                // The machine is dropped from both lists, so a later source on the same machine
                // creates a fresh menu and takes the new-machine path in OnSourceAdded.
                _machineItems.Remove(machineMenu);
                _menus.Remove(removedSource.MachineName);
            }
        }

        private MenuItem GetOrCreateMachineMenu(string machineName)
        {
            if (!_menus.TryGetValue(machineName, out MenuItem? machineMenu))
            {
                machineMenu = new MenuItem { Header = machineName, Style = MenuItemStyle };
                _menus[machineName] = machineMenu;
            }

            return machineMenu;
        }

        private static void AddSourceToMachine(SourceViewModel source, MenuItem machineMenu)
        {
            // The leaf's Tag holds the full name, which the duplicate check, the removal and the
            // check marks all match on.
            var sourceMenuItem = new MenuItem
            {
                Header = source.Name,
                Style = MenuItemStyle,
                Tag = source.FullName
            };

            // ParsedSubNames gives the chain of bridge levels; with two names the leaf goes under
            // machine, then the first bridge, then the second, and each level is reused if a
            // sibling already created it.
            if (source.ParsedSubNames is { Length: > 0 })
            {
                MenuItem parent = machineMenu;
                foreach (var subName in source.ParsedSubNames)
                {
                    parent = GetOrCreateBridgeItem(parent, subName);
                }
                parent.Items.Add(sourceMenuItem);
            }
            else
            {
                machineMenu.Items.Add(sourceMenuItem);
            }
        }

        private static MenuItem GetOrCreateBridgeItem(MenuItem baseMenu, string bridgeMachineName)
        {
            // Bridge items are matched by header text, compared exactly with case.
            foreach (var entry in baseMenu.Items.OfType<MenuItem>())
            {
                if (entry.Header?.ToString() == bridgeMachineName)
                {
                    return entry;
                }
            }

            var subMenu = new MenuItem { Header = bridgeMachineName, Style = MenuItemStyle };
            baseMenu.Items.Add(subMenu);
            return subMenu;
        }

        /// <summary>
        /// Any item without children is treated as a leaf and matched by Tag; items with children
        /// are searched recursively.
        /// </summary>
        private static bool FindSourceItemByFullName(MenuItem parent, string fullName)
        {
            if (fullName is null) return false;

            foreach (object? item in parent.Items)
            {
                if (item is MenuItem mi)
                {
                    if (!mi.HasItems)
                    {
                        var fn = mi.Tag as string ?? null;
                        if (fn is not null && string.Equals(fn, fullName, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (FindSourceItemByFullName(mi, fullName))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        private static bool RemoveSourceItemByFullName(MenuItem parent, string fullName)
        {
            // The items are copied to a list first because the loop may remove entries from
            // parent.Items.
            var items = parent.Items.OfType<MenuItem>().ToList();

            foreach (var mi in items)
            {
                if (!mi.HasItems)
                {
                    var fn = mi.Tag as string ?? null;
                    if (fn is not null && string.Equals(fn, fullName, StringComparison.OrdinalIgnoreCase))
                    {
                        parent.Items.Remove(mi);
                        return true;
                    }
                }
                else
                {
                    // After a match deeper down, an intermediate item that became empty is removed
                    // too, so removing the last source under a bridge also removes that bridge;
                    // this repeats at each level as the recursion unwinds.
                    if (RemoveSourceItemByFullName(mi, fullName))
                    {
                        if (!mi.HasItems)
                        {
                            parent.Items.Remove(mi);
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        private int FindSortedInsertIndex(string machineName)
        {
            for (int i = 0; i < _machineItems.Count; i++)
            {
                // Returns the first position whose header sorts after the new name, ordinal and
                // ignoring case; when none does, the new machine goes at the end.
                if (string.Compare(_machineItems[i].Header?.ToString(),
                    machineName, StringComparison.OrdinalIgnoreCase) > 0)
                {
                    return i;
                }
            }

            return _machineItems.Count;
        }

        // --- Check mark management ---

        private void ApplyCheckmark(string? selectedSource)
        {
            foreach (var machineItem in _machineItems)
            {
                UpdateCheckMarksRecursive(machineItem, selectedSource);
            }
            _noneMenuItem.IsChecked = string.IsNullOrEmpty(selectedSource);
        }

        private void ClearCheckmarks()
        {
            _noneMenuItem.IsChecked = false;
            foreach (var machineItem in _machineItems)
            {
                ClearCheckMarksRecursive(machineItem);
            }
        }

        /// <summary>
        /// A leaf is checked when its Tag equals selectedName ignoring case; a parent is checked
        /// when any child is, so the whole path down to the selected source shows a check. Every
        /// child is visited rather than stopping at the first hit, so stale checks elsewhere are
        /// cleared in the same pass.
        /// </summary>
        private static bool UpdateCheckMarksRecursive(MenuItem item, string? selectedName)
        {
            if (!item.HasItems)
            {
                var fullName = item.Tag as string ?? null;
                item.IsChecked = fullName is not null && string.Equals(fullName, selectedName, StringComparison.OrdinalIgnoreCase);
                return item.IsChecked;
            }

            bool anyChecked = false;
            foreach (var child in item.Items.OfType<MenuItem>())
            {
                if (UpdateCheckMarksRecursive(child, selectedName))
                {
                    anyChecked = true;
                }
            }

            item.IsChecked = anyChecked;
            return anyChecked;
        }

        private static void ClearCheckMarksRecursive(MenuItem item)
        {
            item.IsChecked = false;
            foreach (var child in item.Items.OfType<MenuItem>())
            {
                ClearCheckMarksRecursive(child);
            }
        }

        // --- Search logic ---

        private void WireSearchTextBox()
        {
            // ApplyTemplate makes sure the template's visual children exist before they are
            // searched; this is why Loan runs this step at Loaded priority.
            _searchMenuItem.ApplyTemplate();
            _searchTextBox = FindVisualChild<TextBox>(_searchMenuItem);
            if (_searchTextBox is not null)
            {
                // Handlers are removed before being added because this runs on every Loan against
                // the same TextBox and button, and double subscription would run the search twice.
                _searchTextBox.TextChanged -= OnSearchTextBoxChanged;
                _searchTextBox.TextChanged += OnSearchTextBoxChanged;

                // Prevent MenuItem.Focus() from taking keyboard focus away from the TextBox
                _searchTextBox.PreviewLostKeyboardFocus -= OnSearchTextBoxPreviewLostKeyboardFocus;
                _searchTextBox.PreviewLostKeyboardFocus += OnSearchTextBoxPreviewLostKeyboardFocus;
            }

            // Wire up the clear button
            var clearButton = FindVisualChild<Button>(_searchMenuItem);
            if (clearButton is not null)
            {
                clearButton.Click -= OnClearSearchClick;
                clearButton.Click += OnClearSearchClick;
            }
        }

        private void UnwireSearchTextBox()
        {
            if (_searchTextBox is null) return;

            _searchTextBox.TextChanged -= OnSearchTextBoxChanged;
            _searchTextBox.PreviewLostKeyboardFocus -= OnSearchTextBoxPreviewLostKeyboardFocus;
        }

        private void OnSearchTextBoxChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is TextBox txtBox)
            {
                ApplySearch(txtBox.Text);
            }
        }

        private void OnSearchTextBoxPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Suppress focus changes while submenu is open, except when clicking the X button
            if (_currentOwner?.RootMenu.IsSubmenuOpen == true
                && e.NewFocus is not Button)
            {
                e.Handled = true;
            }
        }

        private void OnClearSearchClick(object sender, RoutedEventArgs e)
        {
            ClearSearch();
        }

        private void ClearSearch()
        {
            if (_searchTextBox is not null)
            {
                // Setting the text raises TextChanged, which can call ApplySearch with empty text;
                // the reset below then runs whether or not that call returned early.
                _searchTextBox.Text = string.Empty;
            }

            _currentSearchString = string.Empty;
            RestoreAllVisibility();
            _hiddenItems.Clear();

            _noneMenuItem.Visibility = Visibility.Visible;
        }

        private void ApplySearch(string searchText)
        {
            // Searching is skipped unless the current owner's menu is open, so text changes made
            // while it is closed hide nothing.
            if (_currentOwner is null || !_currentOwner.RootMenu.IsSubmenuOpen)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(searchText))
            {
                // Restoring is needed only if an earlier search may have hidden items; an empty
                // current search means nothing is tracked.
                if (!string.IsNullOrEmpty(_currentSearchString))
                {
                    _currentSearchString = string.Empty;
                    RestoreAllVisibility();
                    _hiddenItems.Clear();
                }

                _noneMenuItem.Visibility = Visibility.Visible;
                return;
            }

            // Always hide "None" while searching
            _noneMenuItem.Visibility = Visibility.Collapsed;

            // Text that differs from the last search only in case gives the same matches, since
            // the matching is done without case here, so no work is redone.
            if (searchText.Equals(_currentSearchString, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            // A search that only extends the last one, such as "ab" to "abc", can only match fewer
            // items, so earlier hidden items stay hidden and only visible ones are searched again;
            // any other change, such as "abc" to "abd", restores everything first.
            bool isTightening = !string.IsNullOrEmpty(_currentSearchString)
                && searchText.StartsWith(_currentSearchString, StringComparison.OrdinalIgnoreCase);
            _currentSearchString = searchText;

            if (!isTightening)
            {
                RestoreAllVisibility();
                _hiddenItems.Clear();
            }

            // Only visible machines are searched, which is what lets a narrowing search skip
            // machines already hidden.
            var visibleMachines = _machineItems.Where(x => x.Visibility == Visibility.Visible).ToList();
            var nonMatches = SearchHelper(searchText, visibleMachines);

            // Abort if closed during search
            if (_currentOwner is null || !_currentOwner.RootMenu.IsSubmenuOpen)
            {
                return;
            }

            foreach (var hiddenItem in nonMatches)
            {
                _hiddenItems.Add(hiddenItem);
            }

            SetVisibility(false, nonMatches);
        }

        /// <summary>
        /// Returns the items at this level that should be hidden. An item whose header matches is
        /// kept with its whole subtree; one that does not match is kept only if some visible child
        /// matches, and that child level's non-matches are hidden here directly.
        /// </summary>
        private List<MenuItem> SearchHelper(string searchString, List<MenuItem> itemsToSearch)
        {
            var nonMatches = new List<MenuItem>();

            foreach (var value in itemsToSearch)
            {
                if (value.Visibility != Visibility.Visible)
                {
                    nonMatches.Add(value);
                    continue;
                }

                string? header = value.Header as string ?? string.Empty;

                if (string.IsNullOrEmpty(header))
                {
                    nonMatches.Add(value);
                    continue;
                }

                // The int.MaxValue argument is passed to SearchUtil unchanged.
                if (!SearchUtil.IsSubstringMatch(searchString, header, int.MaxValue))
                {
                    if (value.HasItems)
                    {
                        var collection = value.Items.OfType<MenuItem>()
                            .Where(x => x.Visibility == Visibility.Visible)
                            .ToList();

                        if (collection.Count == 0)
                        {
                            nonMatches.Add(value);
                        }
                        else
                        {
                            var nonMatchesChild = SearchHelper(searchString, collection);
                            // When every visible child fails, the parent itself is hidden and its
                            // open submenu closed, rather than hiding each child.
                            if (nonMatchesChild.Count == collection.Count)
                            {
                                nonMatches.Add(value);
                                value.IsSubmenuOpen = false;
                            }
                            else if (nonMatchesChild.Count != 0)
                            {
                                foreach (var item in nonMatchesChild)
                                {
                                    _hiddenItems.Add(item);
                                }
                                SetVisibility(false, nonMatchesChild);
                            }
                        }
                    }
                    else
                    {
                        nonMatches.Add(value);
                    }
                }
            }

            return nonMatches;
        }

        /// <summary>
        /// Only items recorded by a search are made visible, so visibility set on any other item is
        /// left alone.
        /// </summary>
        private void RestoreAllVisibility()
        {
            foreach (var item in _hiddenItems)
            {
                if (item.Visibility != Visibility.Visible)
                {
                    item.Visibility = Visibility.Visible;
                }
            }
        }

        private void SetVisibility(bool visible, List<MenuItem> items)
        {
            foreach (var item in items)
            {
                if (visible && item.Visibility != Visibility.Visible)
                {
                    item.Visibility = Visibility.Visible;
                }
                else if (!visible && item.Visibility == Visibility.Visible)
                {
                    item.Visibility = Visibility.Collapsed;
                }
            }
        }

        // --- Visual helpers ---

        private static T? FindVisualChild<T>(DependencyObject parent)
            where T : DependencyObject
        {
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typedChild)
                {
                    return typedChild;
                }

                var descendant = FindVisualChild<T>(child);
                if (descendant is not null)
                {
                    return descendant;
                }
            }

            return null;
        }
    }
}
