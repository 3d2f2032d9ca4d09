/*
 * Code-behind for the log viewer window. It keeps the log list scrolled to the newest entry when
 * the view model's auto-scroll flag is set. It scrolls to whichever entry is selected. It forwards
 * tree selections as the selected time series. Launch flags decide at construction whether the
 * window starts minimised or hidden.
 */
using Application.TORRALIX.Bridge.Common;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.UI.Data;
using Application.TORRALIX.Bridge.UI.ViewModels;
using Application.TORRALIX.Common;
using OxyPlot;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Application.TORRALIX.Bridge.Common.Data;
using ReactiveUI;
using Color = System.Windows.Media.Color;
using SizeChangedEventArgs = System.Windows.SizeChangedEventArgs;

namespace Application.TORRALIX.Bridge.UI.Views
{
    public partial class LoggingWindow : BaseWindow<LoggingWindowViewModel>
    {
        /// <summary>
        /// Null until Loaded runs, which is why the auto-scroll handler uses a null-conditional
        /// call.
        /// </summary>
        private ScrollViewer m_scrollViewer;

        public LoggingWindow(LaunchArgumentsService launchArgumentsService)
        {
            InitializeComponent();

            Loaded += LoggingWindow_Loaded;

            ViewModel.LogEntries.CollectionChanged += LogEntries_CollectionChanged;

            // Each non-null change of SelectedLogEntry brings that entry into view in the list.
            ViewModel.WhenAnyValue(x => x.SelectedLogEntry)
                .WhereNotNull()
                .Subscribe(LogListView.ScrollIntoView)
                .AddToDisposables(this);
            
            // Autorun alone starts minimised. The no-GUI flag wins over autorun and hides the
            // window along with its taskbar entry.
            if (launchArgumentsService.AutorunFlag && !launchArgumentsService.NoGuiFlag)
            {
                WindowState = WindowState.Minimized;
            }
            else if (launchArgumentsService.NoGuiFlag)
            {
                ShowInTaskbar = false;
                Visibility = Visibility.Hidden;
            }
        }

        public async Task<bool> TryLoadJsonAsync(Stream json)
        {
            return await ViewModel.TryLoadJsonAsync(json);
        }

        private void LoggingWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The default ListView template has a Border whose first child is the ScrollViewer,
            // and these casts throw if the template differs.
            var decorator = (Border)VisualTreeHelper.GetChild(LogListView, 0);
            m_scrollViewer = (ScrollViewer)VisualTreeHelper.GetChild(decorator, 0);
        }

        private void LogEntries_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!ViewModel.EnableAutoScroll)
            {
                return;
            }
            
            m_scrollViewer?.ScrollToBottom();
        }

        /// <summary>
        /// Any selected node that is not a TimeSeries clears the selection to null.
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ViewModel.SelectedTimeSeries = e.NewValue as TimeSeries;
        }
    }
}
