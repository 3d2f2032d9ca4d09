/*
 * Runs the receivers tab. It shows a flattened listener and receiver list from
 * FlatReceiverListManager and keeps search hits in ListenerService.SearchReceivers. Loading
 * subscribes to NewReceiver and initializes the manager from Listeners, and unloading
 * unsubscribes. The search box uses "Search" as placeholder text held in ListenerSearchText:
 * focusing clears it, leaving it empty restores it, and both empty and placeholder text mean no
 * search. Text changes rebuild the results from scratch, while new receivers are added to them
 * incrementally. Picking a source in a receiver's menu connects that receiver.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Application.TORRALIX.DiscoveryService.UI.Classes;
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Views
{
    public sealed partial class ReceiversTabView : UserControl, IDisposable
    {
        /// <summary>
        /// This placeholder also serves as the no-search marker, so typing exactly "Search" clears
        /// the results instead of searching.
        /// </summary>
        private const string _resetText = "Search";
        /// <summary>
        /// Owned by this view and released in Dispose; Initialize runs again on every Loaded.
        /// </summary>
        private readonly FlatReceiverListManager _flatReceiverListManager = new();

        public ReceiversTabView()
        {
            this.InitializeComponent();
            this.Loaded += this.OnLoaded;
            this.Unloaded += this.OnUnloaded;
        }

        public void Dispose() => this._flatReceiverListManager.Dispose();

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is MainWindowViewModel vm)
            {
                // The matching removal in OnUnloaded keeps repeated load and unload cycles from
                // stacking handlers.
                vm.ListenerService.NewReceiver += this.ListenerService_NewReceiver;
                this._flatReceiverListManager.Initialize(vm.ListenerService.Listeners);
                this.ReceiversItemsControl.ItemsSource = this._flatReceiverListManager.Items;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is MainWindowViewModel vm)
            {
                vm.ListenerService.NewReceiver -= this.ListenerService_NewReceiver;
            }
        }

        private void ListenerService_NewReceiver(object? sender, EventArgs e)
        {
            if (this.DataContext is not MainWindowViewModel vm)
            {
                return;
            }

            // Empty text means no search, so there is no result list to extend.
            if (string.IsNullOrEmpty(vm.ListenerSearchText))
            {
                return;
            }

            // No clear here: SearchListener only appends matches that are not already listed.
            this.SearchListener();
        }

        private void ListenerSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.DataContext is not MainWindowViewModel vm)
            {
                return;
            }

            if (string.IsNullOrEmpty(vm.ListenerSearchText) || vm.ListenerSearchText == _resetText)
            {
                vm.ListenerService.SearchReceivers.Clear();
                return;
            }

            this.ListenerCheckSearch();
        }

        private void ListenerCheckSearch()
        {
            if (this.DataContext is not MainWindowViewModel vm)
            {
                return;
            }

            // Clearing first drops receivers that no longer match; for example, narrowing "cam" to
            // "cam2" removes "cam1".
            vm.ListenerService.SearchReceivers.Clear();
            this.SearchListener();
        }

        private void SearchListener()
        {
            if (this.DataContext is not MainWindowViewModel vm)
            {
                return;
            }

            // Seeded from the current results, so a receiver already listed, or reached by two
            // paths, is added only once.
            var seen = new System.Collections.Generic.HashSet<ReceiverViewModel>(vm.ListenerService.SearchReceivers);

            foreach (ListenerViewModel listener in vm.ListenerService.Listeners)
            {
                foreach (ReceiverViewModel receiver in listener.Receivers)
                {
                    // Receivers with an empty FullName are skipped, and seen.Add runs last, so
                    // only matching receivers are recorded.
                    if (!string.IsNullOrEmpty(receiver.FullName) &&
                        SearchUtil.IsSubstringMatch(vm.ListenerSearchText, receiver.FullName, int.MaxValue) &&
                        seen.Add(receiver))
                    {
                        vm.ListenerService.SearchReceivers.Add(receiver);
                    }
                }

                // Receivers nested under input receivers are searched after the listener's own, so
                // results follow the order of Listeners.
                foreach (InputReceiverViewModel inReceiver in listener.InputReceivers)
                {
                    foreach (ReceiverViewModel receiver in inReceiver.Receivers)
                    {
                        if (!string.IsNullOrEmpty(receiver.FullName) &&
                            SearchUtil.IsSubstringMatch(vm.ListenerSearchText, receiver.FullName, int.MaxValue) &&
                            seen.Add(receiver))
                        {
                            vm.ListenerService.SearchReceivers.Add(receiver);
                        }
                    }
                }
            }
        }

        private void ListenerSearchTextBox_OnLostFocus(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is not MainWindowViewModel vm)
            {
                return;
            }

            if (string.IsNullOrEmpty(vm.ListenerSearchText))
            {
                // Leaving the box empty restores the placeholder.
                vm.ListenerSearchText = _resetText;
            }
        }

        private void ListenerSearchTextBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is not MainWindowViewModel vm)
            {
                return;
            }

            if (vm.ListenerSearchText == _resetText)
            {
                // The placeholder is removed on focus so that typing starts from empty text.
                vm.ListenerSearchText = string.Empty;
            }
        }

        /// <summary>
        /// The source chosen in a receiver's menu is sent to that receiver.
        /// </summary>
        private void SourceCombo_SelectedItemChangedEvent(object? sender, string sourceName)
        {
            // The receiver comes from the sender's row, which must be a FlatListItem wrapping a
            // ReceiverViewModel; other rows and empty source names are ignored.
            if (this.DataContext is MainWindowViewModel vm && sender is FrameworkElement { DataContext: FlatListItem { Data: ReceiverViewModel receiver } }
                && !string.IsNullOrEmpty(sourceName))
            {
                vm.ListenerService.ConnectReceiver(receiver, sourceName);
            }
        }

        private void ClearListenerSearchButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is not MainWindowViewModel vm)
            {
                return;
            }

            // Resetting to the placeholder rather than to empty text leaves the box showing
            // "Search", which the text-change handler treats as no search.
            vm.ListenerSearchText = _resetText;
        }
    }
}
