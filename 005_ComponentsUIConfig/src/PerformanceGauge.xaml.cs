/*
 * Hosts a performance gauge view model as the pane's data context and runs the model's timer only
 * while the pane is visible. If the view model cannot be built, the pane is disabled and the
 * visibility handler skips the timer calls.
 */
using System.Windows.Controls;

namespace Components.UI.Config
{
    /// <summary>
    /// Interaction logic for PerformanceGaugePane.xaml
    /// </summary>
    public partial class PerformanceGaugePane : UserControl
    {
        private readonly PerformanceGaugeViewModel m_viewModel;

        public PerformanceGaugePane()
        {
            InitializeComponent();
            this.IsVisibleChanged += PerformanceGaugePane_IsVisibleChanged;
            // A readonly field may be passed by ref inside the constructor; if construction
            // throws, the field stays null, the pane is disabled and DataContext becomes null.
            IsEnabled = TryCreateViewModel(ref m_viewModel);
            DataContext = m_viewModel;
        }

        private static bool TryCreateViewModel(ref PerformanceGaugeViewModel viewModel)
        {
            try
            {
                viewModel = new PerformanceGaugeViewModel();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void PerformanceGaugePane_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible)
            {
                m_viewModel?.StartTimer();
            } else
            {
                m_viewModel?.StopTimer();
            }
        }
    }
}
