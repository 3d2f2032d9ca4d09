/*
 * Backs a dialog frame whose rectangle, when pressed with the left mouse button, runs the Drag
 * command of a BaseDialogViewModel DataContext.
 */
using System;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Application.TORRALIX.DiscoveryService.UI.Views
{
    /// <summary>
    /// Interaction logic for DialogShell.xaml
    /// </summary>
    public partial class DialogShell : UserControl
    {
        public DialogShell()
        {
            InitializeComponent();
        }

        private void Rectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.DataContext is BaseDialogViewModel ucvm)
            {
                // The empty subscription is what runs the observable returned by Execute, and it
                // is kept with the view model's disposables.
                ucvm.Drag.Execute().Subscribe(x =>
                { }).AddToDisposables(ucvm);
            }
        }
    }
}
