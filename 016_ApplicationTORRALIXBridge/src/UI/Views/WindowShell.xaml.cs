/*
 * Shared caption area for windows: the title-bar rectangle forwards double-clicks to the view
 * model's MaximizeWindow command and left-button presses to its Drag command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Application.TORRALIX.Bridge.UI.Views
{
    #region Local ...
    using ViewModels;

    using Application.TORRALIX.Common;
    #endregion

    /// <summary>
    /// Interaction logic for WindowShell.xaml
    /// </summary>
    public partial class WindowShell : UserControl
    {
        #region Lifecycle ...
        public WindowShell()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        void Rectangle_DoubleClick( object sender, MouseButtonEventArgs e )
        {
            // True only in the Normal state, so a maximized or minimized window passes false.
            var canMaximize = Window.GetWindow( this ).WindowState == WindowState.Normal;

            if( DataContext is BaseWindowViewModel baseWindowViewModel )
            {
                // Subscribing is what runs the command; the subscription is tracked with the view
                // model's disposables. Nothing happens if the DataContext is not a
                // BaseWindowViewModel.
                baseWindowViewModel.MaximizeWindow.Execute( canMaximize )
                        .Subscribe( ( x ) =>
                        {
                        } )
                        .AddToDisposables( baseWindowViewModel );
            }
        }
        void Rectangle_MouseLeftButtonDown( object sender, MouseButtonEventArgs e )
        {
            if( DataContext is BaseWindowViewModel baseWindowViewModel )
            {
                baseWindowViewModel.Drag.Execute()
                        .Subscribe( ( x ) =>
                        {
                        } )
                        .AddToDisposables( baseWindowViewModel );
            }
        }
        #endregion
    }
}
