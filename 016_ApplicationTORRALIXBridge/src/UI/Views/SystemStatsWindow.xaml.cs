/*
 * Statistics window that remembers which expander sections were open: the expander at position i
 * in the visual tree under MainGrid owns bit 1 << i of the shared
 * BridgeSettings.SystemStatsTabsBitMask. On load the mask sets each expander's state, and expand
 * or collapse events set or clear that expander's bit. A reset button asks for confirmation before
 * running the view model's reset command.
 */
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.UI.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Linq;
using Application.TORRALIX.Common;
using DynamicData;

namespace Application.TORRALIX.Bridge.UI.Views
{
    /// <summary>
    /// Interaction logic for SystemStatsWindow.xaml
    /// </summary>
    public partial class SystemStatsWindow : BaseWindow<SystemStatsViewModel>
    {
        #region Lifecycle ...
        public SystemStatsWindow( BridgeSettings settings )
        {
            InitializeComponent();
            m_settings = settings;

            // The sequence is lazy, so the tree is walked each time it is enumerated, first at
            // Loaded, not here.
            m_expanders = FindVisualChildrenOfType<Expander>( MainGrid );

            Loaded += SystemStatsWindow_Loaded;
        }
        #endregion

        #region Methods
        private void SystemStatsWindow_Loaded( object? sender, RoutedEventArgs e )
        {
            foreach( var expansion in m_expanders.Select( ( expander, index ) =>
            {
                return new
                {
                    expander,
                    bitMask = ( uint )( 0x1u << index ),
                };
            } ) )
            {
                // Example: mask 0b101 expands the first and third expanders and collapses the
                // second.
                expansion.expander.IsExpanded = ( m_settings.SystemStatsTabsBitMask & expansion.bitMask ) != 0;
            }
        }
        private void Expander_Expanded( object? sender, RoutedEventArgs e )
        {
            UpdateTabsBitMask( sender as Expander, isExpanded: true );
        }
        private void Expander_Collapsed( object? sender, RoutedEventArgs e )
        {
            UpdateTabsBitMask( sender as Expander, isExpanded: false );
        }
        private void UpdateTabsBitMask( Expander? expander, bool isExpanded )
        {
            // Position in the same depth-first order used at load; the third expander gives index
            // 2 and bit 0x4.
            var indexOf = m_expanders.IndexOf( expander );
            uint bitMask = 0x1u << indexOf;

            m_settings.SystemStatsTabsBitMask = isExpanded
                ? ( m_settings.SystemStatsTabsBitMask | bitMask )
                : ( m_settings.SystemStatsTabsBitMask & ~( bitMask ) );
        }
        /// <summary>
        /// Depth-first, parent before its descendants; children that are not FrameworkElement are
        /// skipped together with their subtrees, and a null root yields nothing.
        /// </summary>
        private static IEnumerable<T> FindVisualChildrenOfType<T>( FrameworkElement? element ) where T : FrameworkElement
        {
            if( element == null )
            {
                yield break;
            }

            for( int i = 0; i < VisualTreeHelper.GetChildrenCount( element ); i++ )
            {
                var child = VisualTreeHelper.GetChild( element, i );
                if( child is FrameworkElement frameworkElementChild )
                {
                    if( frameworkElementChild is T typed )
                    {
                        yield return typed;
                    }

                    foreach( var match in FindVisualChildrenOfType<T>( frameworkElementChild ) )
                    {
                        yield return match;
                    }
                }
            }
        }
        private void ResetStatistics_Click( object sender, RoutedEventArgs e )
        {
            var confirmationResult = this.OpenDialog<ConfirmationDialog, ConfirmationDialogViewModel>( new ConfirmationDialogViewModel
            {
                Message = "Are you sure you want to reset all statistics?"
            } );

            if( !confirmationResult.DialogCanceled )
            {
                // Execute returns a cold observable; the command runs only when subscribed.
                ViewModel!.ResetStatisticsCommand
                    .Execute()
                    .Subscribe();
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Shared settings object; the tab mask is written straight into it.
        /// </summary>
        readonly BridgeSettings m_settings;
        readonly IEnumerable<Expander> m_expanders;
        #endregion
    }
}
