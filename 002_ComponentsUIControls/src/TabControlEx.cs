using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Components.UI.Controls
{
    //
    // Summary:
    //     represents a control that contains multiple items that share the same space on the
    //     screen.
    /// <summary>
    /// TabControlEx : TabControl
    /// Allows a tab control to have additionally functionality such as tabing them off to the side ect.
    /// </summary>
    [TemplatePart(Name = "PART_ItemsHolder", Type = typeof(Panel))]
    public class TabControlEx : TabControl
    {
        private Panel ItemsHolderPanel = null;
        public static readonly DependencyProperty InstantiateChildrenImmediatelyProperty =
            DependencyProperty.Register("InstantiateChildrenImmediately", typeof(bool), typeof(TabControlEx),
                                        new PropertyMetadata(false));

        public event EventHandler RequestCollapse;

        public bool HasLoaded { get; set; }

        public TabControlEx()
            : base()
        {
            // Waiting for generated containers lets the first selected tab get its presenter once
            // ContainerFromIndex can return one.
            ItemContainerGenerator.StatusChanged += ItemContainerGenerator_StatusChanged;

            this.Loaded += InstantiateItemsOnLoaded;
        }

        private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
        {
            if (ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
            {
                // The handler unsubscribes after the first generation, so later regenerations
                // don't run it.
                ItemContainerGenerator.StatusChanged -= ItemContainerGenerator_StatusChanged;
                UpdateSelectedItem();
            }

        }

        //  gets or sets whether tab items should be created immediately at load time or
        //  on-demand as they're brought into view
        public bool InstantiateChildrenImmediately
        {
            get { return (bool)GetValue(InstantiateChildrenImmediatelyProperty); }
            set { SetValue(InstantiateChildrenImmediatelyProperty, value); }
        }

        //  Summary:
        //     When the Visual appearance changes
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must supply a Panel named PART_ItemsHolder; if it is missing, the panel
            // stays null and every content-hosting step returns without acting.
            ItemsHolderPanel = GetTemplateChild("PART_ItemsHolder") as Panel;
            UpdateSelectedItem();
        }

        private void InstantiateItemsOnLoaded(object sender, RoutedEventArgs e)
        {
            //  if we're asked to create all items eagerly, iterate through all the
            //  items one by one, force them to be created
            if (InstantiateChildrenImmediately)
            {
                // Each item is selected in turn so that UpdateSelectedItem builds its presenter;
                // the original selection is restored afterwards.
                int currentSelectedIndex = SelectedIndex;

                for (int i = 0; i < Items.Count; i++)
                {
                    SelectedIndex = i;

                    var eltContent = SelectedContent as FrameworkElement;
                    if (eltContent == null)
                        eltContent = ItemContainerGenerator.ContainerFromItem(SelectedContent) as FrameworkElement;
                    if (eltContent != null)
                        eltContent.UpdateLayout();
                }

                SelectedIndex = currentSelectedIndex;
            }

            HasLoaded = true;
            // Removing the handler keeps eager creation to the first Loaded, even if the control
            // is unloaded and loaded again.
            this.Loaded -= InstantiateItemsOnLoaded;
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            //  when items collection changes, clear the items holder
            if (ItemsHolderPanel == null)
                return;
            switch (e.Action)
            {
                // On Reset, every cached presenter is discarded; content is rebuilt only as tabs
                // become selected again.
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    ItemsHolderPanel.Children.Clear();
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    //  search for the placeholder that 'hosts' the visual object that represents the item in the list
                    //  and remove it, if we find it

                    //   don't do the same for other actions (Move etc), since all items are still present
                    //  in the list; we just need to update the display order.
                    if (e.OldItems != null)
                    {
                        foreach (object item in e.OldItems)
                        {
                            ContentPresenter contentPresenter = FindChildContentPresenter(item);
                            if (contentPresenter != null)
                                ItemsHolderPanel.Children.Remove(contentPresenter);
                        }
                    }
                    //  update selected item
                    UpdateSelectedItem();
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    // Replacing an item in the collection throws, so a bound source must not raise
                    // Replace.
                    throw new NotImplementedException("Replace not implemented yet");
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    //  in this case (Move), tab items will already be there, only the
                    //  order will be changed, so no additional action is required
                    break;
            }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateSelectedItem();
        }

        private void UpdateSelectedItem()
        {
            if (ItemsHolderPanel == null)
                return;

            //  get the currently selected tab
            var selectedTabItem = GetSelectedTabItem();

            //  ..if it exists
            if (selectedTabItem != null)
            {
                // Presenters are created lazily and kept, so a tab's content stays alive while
                // other tabs are shown.
                CreateChildContentPresenter(selectedTabItem);
            }

            //  loop through child content presenters
            foreach (ContentPresenter contentPresenter in ItemsHolderPanel.Children)
            {
                // Hidden rather than Collapsed, so unselected content keeps its layout. Each Tag
                // must hold a TabItem, or the cast leads to a null dereference.
                contentPresenter.Visibility = ((contentPresenter.Tag as TabItem).IsSelected) ? Visibility.Visible : Visibility.Hidden;
            }

        }

        private ContentPresenter CreateChildContentPresenter(object item)
        {
            if (item == null)
                return null;

            ContentPresenter cp = FindChildContentPresenter(item);

            if (cp != null)
                return cp;

            // create the ContentPresenter for given item
            cp = new ContentPresenter
                                     {
                                         Content = (item as TabItem) != null ? (item as TabItem).Content : item,
                                         ContentTemplate = this.SelectedContentTemplate,
                                         ContentTemplateSelector = this.SelectedContentTemplateSelector,
                                         ContentStringFormat = this.SelectedContentStringFormat,
                                         Visibility = System.Windows.Visibility.Hidden,
                                         Tag = (item is TabItem) ? item : this.ItemContainerGenerator.ContainerFromItem(item)
                                     };
            // add the ContentPresenter to the items holder
            ItemsHolderPanel.Children.Add(cp);

            // The collapse handler is attached only once per tab, because presenters are cached
            // and this point is reached only for a new presenter.
            InitTabItem(item as TabItemEx);

            return cp;
        }

        private void InitTabItem(TabItemEx newItem)
        {
            if (newItem == null)
                return;

            newItem.PreviewMouseDown += (s, args) =>
                {
                    // A click on the already selected tab asks for a collapse and is consumed;
                    // clicks on other tabs are left to TabItemEx, which selects them.
                    if (newItem.IsSelected)
                    {
                        if (this.RequestCollapse != null)
                            this.RequestCollapse(this, EventArgs.Empty);
                        args.Handled = true;
                    }
                };
        }

        private ContentPresenter FindChildContentPresenter(object data)
        {
            if (data is TabItem)
                data = (data as TabItem).Content;

            if (data == null)
                return null;

            if (ItemsHolderPanel == null)
            {
                return null;
            }

            foreach (ContentPresenter contentPresenter in ItemsHolderPanel.Children)
            {
                // Matching is by reference, so two items with the same content object share a
                // presenter.
                if (contentPresenter.Content == data)
                    return contentPresenter;
            }

            return null;
        }

        //  Summary:
        //     Creates or identifies the element that is used to display the given item.
        //
        //  Returns:
        //     A System.Windows.DependencyObject that is the container that displays the given
        //     item.
        protected override System.Windows.DependencyObject GetContainerForItemOverride()
        {
            // Each generated container is a TabItemEx, so the collapse click and the focus
            // suppression apply to every tab.
            return new TabItemEx();
        }

        //  <summary>
        //  get the selected tab item
        //  </summary>
        //  <returns>the selected tab item</returns>
        protected TabItem GetSelectedTabItem()
        {
            var selectedItem = this.SelectedItem;
            if (selectedItem == null)
                return null;

            var item = selectedItem as TabItem;

            if (item == null)
            {
                item = this.ItemContainerGenerator.ContainerFromIndex(this.SelectedIndex) as TabItem;
            }

            return item;
        }
    }

    public class TabItemEx : TabItem
    {
        static TabItemEx()
        {
            // TabItemEx uses TabItem's default style, so it needs no theme entry of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TabItemEx),
                                                     new FrameworkPropertyMetadata(typeof(TabItem)));

            // Every focus attempt on a tab is marked handled, so tabs never take keyboard focus
            // and focus stays with the content.
            System.Windows.EventManager.RegisterClassHandler(typeof(TabItemEx),
                System.Windows.Input.Keyboard.PreviewGotKeyboardFocusEvent,
                new RoutedEventHandler((s, args) => args.Handled = true));

        }

        public TabItemEx()
            : base()
        {
            this.PreviewMouseDown += (s, args) =>
                {
                    // The tab is selected on mouse-down, and the event is then consumed so
                    // TabItem's own handling doesn't run a second time.
                    if (this.IsSelected == false)
                    {
                        var titem = s as TabItem;
                        if (titem != null)
                            titem.IsSelected = true;
                        args.Handled = true;
                    }
                };
        }
    }

}
