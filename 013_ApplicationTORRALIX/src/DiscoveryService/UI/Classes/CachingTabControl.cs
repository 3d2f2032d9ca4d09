/*
 * Keeps every tab's content alive by giving each TabItem its own ContentPresenter inside the
 * template's Grid and showing only the selected one. Switching tabs then toggles visibility
 * instead of swapping content. Applying the template or changing Items rebuilds all presenters,
 * while a selection change only updates visibility. Presenters follow Items order, and the child
 * at SelectedIndex is the one shown.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    /// <summary>Shows one persistent ContentPresenter per TabItem instead of recreating the active tab's content.</summary>
    public class CachingTabControl : TabControl
    {
        private Grid? _contentHost;

        /// <summary>
        /// Copies the tab's content and templates once; the presenter starts collapsed until
        /// UpdateVisibility reveals the selected one.
        /// </summary>
        private static ContentPresenter CreatePresenterForTab(TabItem tab)
        {
            return new()
            {
                Content = tab.Content,
                ContentTemplate = tab.ContentTemplate,
                ContentTemplateSelector = tab.ContentTemplateSelector,
                Visibility = Visibility.Collapsed,
            };
        }

        private void RebuildAllTabContent()
        {
            // Null until OnApplyTemplate finds the part, so item changes that arrive earlier are
            // ignored and are picked up when the template is applied.
            if (_contentHost == null)
                return;

            _contentHost.Children.Clear();
            foreach (object item in (IEnumerable)Items)
            {
                // Items that are not TabItems get no presenter, so child indexes line up with
                // SelectedIndex only while every item is a TabItem.
                if (item is TabItem tab)
                    _contentHost.Children.Add(CreatePresenterForTab(tab));
            }
        }

        private void UpdateVisibility()
        {
            if (_contentHost == null)
                return;

            // SelectedIndex is -1 when nothing is selected, which matches no child, so every
            // presenter is collapsed.
            int selected = SelectedIndex;
            for (int i = 0; i < _contentHost.Children.Count; i++)
            {
                _contentHost.Children[i].Visibility =
                    i == selected ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _contentHost = GetTemplateChild("PART_ContentHost") as Grid;
            if (_contentHost == null)
                return;

            RebuildAllTabContent();
            UpdateVisibility();
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            RebuildAllTabContent();
            UpdateVisibility();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateVisibility();
        }
    }
}
