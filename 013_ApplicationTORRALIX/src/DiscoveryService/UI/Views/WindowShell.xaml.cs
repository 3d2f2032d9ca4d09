/*
 * Title-bar code-behind for a window's shell control: a double-click on the bar rectangle runs
 * MaximizeWindow and a left-button press runs Drag, both on the DataContext when it is a
 * BaseWindowViewModel.
 */
using ReactiveUI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Views;

public partial class WindowShell : UserControl
{
    public WindowShell()
    {
        InitializeComponent();
    }

    private void Rectangle_DoubleClick(object sender, MouseButtonEventArgs e)
    {
        // Assumes the control sits inside a Window; true is passed when it is in the normal state,
        // false when maximized or minimized.
        var currentWindowStateIsNormal = Window.GetWindow(this)!.WindowState == WindowState.Normal;

        if (this.DataContext is BaseWindowViewModel vm)
        {
            // Subscribing is what runs the command; the subscription is then handed to
            // AddToDisposables with vm.
            vm.MaximizeWindow.Execute(currentWindowStateIsNormal)
                .Subscribe(_ => { })
                .AddToDisposables(vm);
        }
    }

    private void Rectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        if (this.DataContext is BaseWindowViewModel vm)
        {
            vm.Drag.Execute()
                .Subscribe(_ => { })
                .AddToDisposables(vm);
        }
    }
}
