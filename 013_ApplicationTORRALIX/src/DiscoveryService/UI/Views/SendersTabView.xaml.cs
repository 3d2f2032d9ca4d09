/*
 * Code-behind for the senders tab's device search. It copies each source whose full name or full
 * IP address matches the search text into FinderService.SearchSources, rebuilding that list when
 * the text changes and appending to it when the finder service reports a new source. While empty
 * and unfocused the box shows a placeholder word, which counts as no search.
 */
using ReactiveUI;
using System.Windows;
using System.Windows.Controls;
using Application.TORRALIX.DiscoveryService.UI.Classes;
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Views;

public partial class SendersTabView
{
    /// <summary>
    /// Placeholder put in the box when it is left empty or the clear button is pressed; search
    /// handling treats it like empty text.
    /// </summary>
    private const string _resetText = "Search";

    public SendersTabView()
    {
        InitializeComponent();
        
        // NewSource is attached on load and detached on unload, using the DataContext current at
        // each moment.
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is MainWindowViewModel vm)
        {
            vm.FinderService.NewSource += FinderService_NewSource;
        }
    } 

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        if (DataContext is MainWindowViewModel vm)
        {
            vm.FinderService.NewSource -= FinderService_NewSource;
        }
    }

    /// <summary>
    /// Searches without clearing first, so existing results stay and only sources not yet in
    /// SearchSources are appended.
    /// </summary>
    private void FinderService_NewSource(object? sender, EventArgs e)
    {
        if (DataContext is not MainWindowViewModel vm) return;
        if (string.IsNullOrEmpty(vm.DeviceSearchText)) return;
        SearchDevice();
    } 

    private void DeviceSearch_TextChanged(object sender, TextChangedEventArgs? e)
    {
        if (DataContext is not MainWindowViewModel vm) return;
        
        // Empty text or the placeholder means no search, so all results are dropped.
        if (string.IsNullOrEmpty(vm.DeviceSearchText) || vm.DeviceSearchText == _resetText)
        {
            vm.FinderService.SearchSources.Clear();
            return;
        }
        
        DeviceCheckSearch();
    }

    /// <summary>
    /// Clearing before searching rebuilds the results, so sources that no longer match the edited
    /// text disappear.
    /// </summary>
    private void DeviceCheckSearch()
    {
        if (DataContext is not MainWindowViewModel vm) return;
        vm.FinderService.SearchSources.Clear();
        SearchDevice();
    }

    private void SearchDevice()
    {
        if (DataContext is not MainWindowViewModel vm) return;
        // Build a quick lookup of already-added sources so we don't add duplicates
        var already = new HashSet<SourceViewModel>(vm.FinderService.SearchSources);

        // Search through all devices and their sources for matching full IP addresses or full names
        foreach (var device in vm.FinderService.Devices)
        {
            // A source matching on both name and IP is added once: the first already.Add returns
            // true, the second returns false. Results keep device order, then source order.
            foreach (var source in device.Sources)
            {
                // Add if the source's FullName matches
                if (!string.IsNullOrEmpty(source.FullName) &&
                    SearchUtil.IsSubstringMatch(vm.DeviceSearchText, source.FullName) &&
                    already.Add(source))
                {
                    vm.FinderService.SearchSources.Add(source);
                }

                // Also add if the source's FullIpAddress matches
                if (!string.IsNullOrEmpty(source.FullIpAddress) &&
                    SearchUtil.IsSubstringMatch(vm.DeviceSearchText, source.FullIpAddress) &&
                    already.Add(source))
                {
                    vm.FinderService.SearchSources.Add(source);
                }
            }
        }
    }

    /// <summary>
    /// Restores the placeholder only when the box was left empty; typed text is kept.
    /// </summary>
    private void DeviceSearchTextBox_OnLostFocus(object sender, RoutedEventArgs e)
    {
        if(DataContext is not MainWindowViewModel vm) return;
        if (string.IsNullOrEmpty(vm.DeviceSearchText))
        {
            vm.DeviceSearchText = _resetText;
        }
    }

    /// <summary>
    /// Removes the placeholder so typing starts in an empty box; real search text is left alone.
    /// </summary>
    private void DeviceSearchTextBox_OnGotFocus(object sender, RoutedEventArgs e)
    {
        if(DataContext is not MainWindowViewModel vm) return;
        if (vm.DeviceSearchText == _resetText)
        {
            vm.DeviceSearchText = string.Empty;
        }
    }

    private void ClearDeviceSearchButton_Click(object sender, RoutedEventArgs e)
    {
        if(DataContext is not MainWindowViewModel vm) return;
        vm.DeviceSearchText = _resetText;
    }

    private void ShowSendAdvOnly_Click(object sender, RoutedEventArgs e)
    {
        if (sender is not CheckBox cb) return;
        if(DataContext is not MainWindowViewModel vm) return;
        // IsChecked is a nullable bool and is passed as is, so an indeterminate box sends null.
        vm.FinderService.UpdateShownSources(cb.IsChecked);
    } 
}
