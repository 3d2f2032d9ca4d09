/*
 * Wraps an inner HierarchicalCombo behind a gear button and exposes it to callers. The two events
 * forward straight to the inner combo's events. TBMultiSelection decides which face shows: the
 * narrow gear, or the wide combo. Menu items are added to, and enabled through, the combo's own
 * menu and item collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Framework.UI;
using Framework.UI.Localization;
using Components.UI.Styles;

namespace Components.UI.Controls
{
    /// <summary>
    /// Interaction logic for TopBarGearStyleHierarchicalCombo.xaml
    /// </summary>
    public partial class TopBarGearStyleHierarchicalCombo : UserControl
    {
        /// <summary>
        /// Handlers attach to the inner combo directly, so the sender they receive is the combo
        /// rather than this control.
        /// </summary>
        public event EventHandler SelectedItemChanged
        {
            add
            {
                combo.SelectedItemChanged += value;
            }
            remove
            {
                combo.SelectedItemChanged -= value;
            }
        }
        public event EventHandler ChecksChanged
        {
            add
            {
                combo.ChecksChanged += value;
            }
            remove
            {
                combo.ChecksChanged -= value;
            }
        }
        public TopBarGearStyleHierarchicalCombo()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Closes the menu by unchecking the inner toggle button.
        /// </summary>
        public void Close()
        {
            Combo.TheToggleButton.IsChecked = false;
        }
        //property for setting MultiSelection / Hiding the checkboxes from the menu
        public static readonly DependencyProperty MultiSelectionProperty =
            DependencyProperty.Register("TBMultiSelection", typeof(Boolean), typeof(TopBarGearStyleHierarchicalCombo),
                new PropertyMetadata(true, new PropertyChangedCallback(MultiSelectionPropertyChanged)));

        /// <summary>
        /// The property is registered as "TBMultiSelection", so bindings and XAML must use that
        /// name.
        /// </summary>
        public Boolean TBMultiSelection
        {
            get
            {
                return ((Boolean)GetValue(MultiSelectionProperty));
            }
            set
            {
                SetValue(MultiSelectionProperty, value);
            }
        }
        /// <summary>
        /// Separators are wrapped in a disabled MenuItem so they can sit in the menu's item list
        /// without being clickable.
        /// </summary>
        public void AddSeparator()
        {
            ItemCollection myItems = combo.TheMenu.Items;
            MenuItem item = new MenuItem();
            item.Header = new Separator();
            item.IsEnabled = false;
            // Negative side margins stretch the separator past the item's padding; for example,
            // -16 on the left and -30 on the right.
            item.Margin = new Thickness(-16, 0, -30, 0);
            myItems.Add(item);
        }
        public HierarchicalCombo Combo
        {
            get
            {
                return combo;
            }
        }
        //Enable all the MenuItems expect for WebBrowser
        public void menuEnableItems(Boolean enable)
        {
            // Each item in combo.Items is cast to MenuItem, so every item there must be one.
            foreach(MenuItem i in combo.Items)
            {
                // The Tag text is compared with the localized "WebBrowser" string, so which item
                // is skipped follows the current language. A matching item keeps whatever enabled
                // state it already has.
                if (i.Tag.ToString() != LocalizedString.GetStringResource("WebBrowser"))//"WebBrowser" doesn't work this way
                {
                    i.IsEnabled = enable;
                }
            }
        }
        /// <summary>
        /// Flips the inner toggle: checked becomes unchecked, and unchecked or null becomes
        /// checked.
        /// </summary>
        private void ToggleButton_CheckChanged(object sender, RoutedEventArgs e)
        {
            Combo.TheToggleButton.IsChecked = !Combo.TheToggleButton.IsChecked.GetValueOrDefault();
        }
        /// <summary>
        /// Runs only when the value changes, so the default true by itself applies none of these
        /// settings. When true, the combo gets width 22 and is collapsed while the gear shows. When
        /// false, it gets width 212 and is visible while the gear collapses.
        /// </summary>
        private static void MultiSelectionPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender != null)
            {
                ((TopBarGearStyleHierarchicalCombo)sender).combo.MultiSelection = ((Boolean)e.NewValue);

                ((TopBarGearStyleHierarchicalCombo)sender).combo.Width = (((Boolean)e.NewValue) ? 22 : 212);
                ((TopBarGearStyleHierarchicalCombo)sender).combo.Visibility = (((Boolean)e.NewValue) ? Visibility.Collapsed : Visibility.Visible);
                ((TopBarGearStyleHierarchicalCombo)sender).gear.Visibility = (((Boolean)e.NewValue) ? Visibility.Visible : Visibility.Collapsed);
            }
        }
    }
}
