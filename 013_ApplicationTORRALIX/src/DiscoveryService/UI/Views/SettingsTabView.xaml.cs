/*
 * Code-behind for the settings tab: each edit of the discovery server address box is sent to
 * SettingsViewModel for validation, and checking the check box runs ConnectCommand.
 */
using ReactiveUI;
using System.Windows;
using System.Windows.Controls;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Views;

public partial class SettingsTabView
{
    public SettingsTabView()
    {
        InitializeComponent();
    }

    private void DiscoveryServerIPTextBox_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (DataContext is not MainWindowViewModel vm) return;
        if(e.OriginalSource is TextBox tb)
            vm.SettingsViewModel.CheckIfValidAddress(tb.Text);
    }

    private void CheckBox_Click(object sender, RoutedEventArgs e)
    {
        // Only act when the check box is being checked; ignore unchecking
        if (e.Source is CheckBox cb && cb.IsChecked == false)
        {
            return;
        }
        
        // When the click source is not a CheckBox, the guard above does not return and the command
        // still runs.
        if (DataContext is not MainWindowViewModel vm) return;
        // Execute runs only once subscribed; the empty handlers discard the result and any error,
        // and nothing runs when ConnectCommand is null.
        vm.SettingsViewModel.ConnectCommand?.Execute().Subscribe(_ => { }, _ => { });
    } 
}
