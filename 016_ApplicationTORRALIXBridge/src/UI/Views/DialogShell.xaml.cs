/*
 * Starts a drag of the surrounding dialog when the mouse is pressed on a rectangle in this shell,
 * if the view model is a BaseDialogViewModel.
 */
using Application.TORRALIX.Bridge.UI.ViewModels;
using System;
using System.Windows.Input;
using System.Windows.Controls;
using Application.TORRALIX.Common;

namespace Application.TORRALIX.Bridge.UI.Views;

public partial class DialogShell : UserControl
{
    public DialogShell()
    {
        InitializeComponent();
    }

    private void Rectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        if (DataContext is BaseDialogViewModel viewModel)
        {
            // The command's observable is subscribed with an empty handler so it runs, and the
            // subscription is registered with the view model through AddToDisposables.
            viewModel.Drag.Execute().Subscribe(x => { }).AddToDisposables(viewModel);
        }
    }
}
