/*
 * WPF Menu styled as a combo box whose single root item opens a None entry, an optional Local
 * submenu of caller-supplied objects, and NDI sources nested into submenus by their parsed path.
 * The constructor starts the shared NdiSourceController and builds the menu, and every mouse entry
 * refreshes the sources and rebuilds all entries. SelectedItem holds null, a SourceItem or a local
 * object. Each change raises SelectedItemChangedEvent, updates the root header and rebuilds the
 * menu so the check marks follow the selection. The three style keys must resolve through
 * FindResource, which throws when a key is not found.
 */
using Framework.UI.Localization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Components.UI.Controls.NdiSourceControl;

public class SourceCombo : Menu
{
    /// <summary>
    /// Header of the entry that stands for a null selection.
    /// </summary>
    public const string _DEFAULT = "None";
    public event EventHandler? PreviewRefresh;
    public event EventHandler<object>? SelectedItemChangedEvent;

    public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
        nameof(SelectedItem), typeof(object), typeof(SourceCombo), new PropertyMetadata(null, SelectedItemChanged)
    );

    public object SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    private readonly MenuItem m_rootMenu = new MenuItem();
    private readonly SourceItemControl m_blackMenuItem = new SourceItemControl(_DEFAULT);
    private readonly SourceItemControl m_localMenuItem = new SourceItemControl("Local");
    private readonly List<SourceItemControl> m_sourceItemControls = new List<SourceItemControl>();
    private readonly Style m_menuStyle;

    /// <summary>
    /// Submenus keyed by slash-joined path, cleared and refilled on each population.
    /// </summary>
    private readonly ConcurrentDictionary<string, MenuItem> m_menus = new ConcurrentDictionary<string, MenuItem>();
    private readonly ConcurrentDictionary<object, MenuItem> m_localItems = new ConcurrentDictionary<object, MenuItem>();

    public SourceCombo()
    {
        NdiSourceController.Init();

        PopulateDevicesMenu(NdiSourceController.GetCurrentSources);

        m_menuStyle = FindResource("MenuComboBox_MenuItem_Style") as Style;
        Style = FindResource("MenuComboBox_RootMenu_Style") as Style;
        m_rootMenu.Style = FindResource("MenuComboBox_MenuItemAsComboBox_Style") as Style;
        m_rootMenu.Header = _DEFAULT;
        m_blackMenuItem.IsChecked = true;
        Items.Add(m_rootMenu);

        this.MouseEnter += SourceCombo_MouseEnter;
    }

    /// <summary>
    /// Items appear only at the next rebuild; duplicates are dropped by TryAdd, and null leaves the
    /// Local submenu out.
    /// </summary>
    public void SetLocalItems(IEnumerable<object> items)
    {
        m_localItems.Clear();

        if (items == null)
            return;

        foreach (var value in items)
            m_localItems.TryAdd(value, new SourceItemControl(value));
    }

    private void SourceCombo_MouseEnter(object? sender, MouseEventArgs e)
    {
        // Handlers run before the rebuild, so any local items they set appear in it.
        PreviewRefresh?.Invoke(this, null!);
        NdiSourceController.RefreshSourceList();
        PopulateDevicesMenu(NdiSourceController.GetCurrentSources);
    }

    public static void SelectedItemChanged(DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
        if (d is not SourceCombo sourceCombo)
            return;

        // The event fires before the header and check marks change.
        sourceCombo.SelectedItemChangedEvent?.Invoke(sourceCombo, sourceCombo.SelectedItem);

        if (sourceCombo.SelectedItem == null)
        {
            sourceCombo.m_blackMenuItem.IsChecked = true;
            sourceCombo.m_rootMenu.Header = sourceCombo.m_blackMenuItem.Header;
        }
        else
        {
            sourceCombo.m_blackMenuItem.IsChecked = false;
            // For a SourceItem this is its full name, through ToString.
            sourceCombo.m_rootMenu.Header = sourceCombo.SelectedItem.ToString();

            NdiSourceController.RefreshSourceList();
            sourceCombo.PopulateDevicesMenu(NdiSourceController.GetCurrentSources);
        }
    }

    private void PopulateDevicesMenu(List<KeyValuePair<string, List<SourceItem>>> sources)
    {
        m_menus.Clear();
        m_rootMenu.Items.Clear();
        m_sourceItemControls.Clear();

        m_rootMenu.Items.Add(m_blackMenuItem);
        m_blackMenuItem.Style = m_menuStyle;

        if (m_localItems.Any())
        {
            m_localMenuItem.Items.Clear();
            m_rootMenu.Items.Add(m_localMenuItem);
            m_localMenuItem.Style = m_menuStyle;

            bool selectedIsLocal = false;
            foreach (var item in m_localItems.OrderBy(x => x.Key.ToString()))
            {
                // Local entries match by ToString text, and only when the selection is not a
                // SourceItem.
                if (SelectedItem != null && SelectedItem is not SourceItem && SelectedItem.ToString().Equals(item.Key.ToString()))
                {
                    selectedIsLocal = true;
                    item.Value.IsChecked = true;
                }
                else
                    item.Value.IsChecked = false;

                m_localMenuItem.Items.Add(item.Value);
                item.Value.Click += (a, b) =>
                {
                    SelectedItem = item.Key;
                    item.Value.IsChecked = true;
                    m_localMenuItem.IsChecked = true;
                };
            }

            m_localMenuItem.IsChecked = selectedIsLocal;
        }

        m_blackMenuItem.Click += (a, b) =>
        {
            SelectedItem = null!;
        };

        foreach (var source in sources)
        {
            MenuItem? tmpMenu = null;
            // For key "Studio/Rack" the loop visits "Studio", then "Studio/Rack", creating each
            // submenu once and nesting it under the previous level; top-level ones are put on the
            // root later. An empty key yields one top-level submenu with an empty header.
            var paths = source.Key.Split("/");
            for (int i = 0; i < paths.Length; i++)
            {
                string path = paths[0];
                var menu = new MenuItem { Header = paths[i] };

                for (int j = 1; j < i + 1; j++)
                    path += $"/{paths[j]}";

                // A MenuItem is built on each pass but attached only if its path is new; otherwise
                // GetOrAdd returns the existing one.
                if (!m_menus.ContainsKey(path))
                    tmpMenu?.Items.Add(menu);

                menu.Style = m_menuStyle;

                tmpMenu = m_menus.GetOrAdd(path, menu);
            }

            // The inner loop re-joins the split pieces into the full key, so this lookup finds the
            // deepest submenu.
            if (!m_menus.TryGetValue(source.Key, out MenuItem? menu2))
                throw new Exception("Key was not present in the dictionary");

            menu2.Items.Clear();

            foreach (SourceItem itm in source.Value.ToList())
            {
                var item = new SourceItemControl(itm);

                if (SelectedItem != null)
                {
                    SourceItem? currentSourceItem = SelectedItem as SourceItem;
                    // The selected source is matched by full name; its entry and each ancestor
                    // MenuItem reachable through Parent get checked.
                    if (currentSourceItem != null && itm.FullName.Equals(currentSourceItem.FullName))
                    {
                        // highlight chain
                        tmpMenu!.IsChecked = true;
                        item.IsChecked = true;
                        DependencyObject d = tmpMenu.Parent;
                        while (d is MenuItem menuItem)
                        {
                            menuItem.IsChecked = true;
                            d = menuItem.Parent;
                        }
                    }
                }

                m_sourceItemControls.Add(item);
                menu2.Items.Add(item);
                item.Style = m_menuStyle;
                item.Click += (a, b) =>
                {
                    SelectedItem = itm;
                };
            }
        }

        // create hierarchy
        foreach (var menu in m_menus.OrderBy(x => x.Key))
        {
            // Only single-segment paths go on the root, in key order; deeper ones were nested
            // while the paths were built.
            var arr = menu.Key.Split('/');
            if (arr.Length == 1)
                m_rootMenu.Items.Add(menu.Value);
        }
    }
}
