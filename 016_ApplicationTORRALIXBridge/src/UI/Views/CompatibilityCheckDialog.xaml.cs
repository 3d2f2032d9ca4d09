/*
 * Hosts the compatibility check view model in a dialog and opens a clicked hyperlink's target
 * outside the app.
 */
using System.Windows;
using Application.TORRALIX.Bridge.Common.ViewModels;

namespace Application.TORRALIX.Bridge.UI.Views
{
    /// <summary>
    /// Interaction logic for CompatibilityCheckDialog.xaml
    /// </summary>
    public partial class CompatibilityCheckDialog : BaseDialog<CompatibilityCheckViewModel>
    {
        #region Constructor

        public CompatibilityCheckDialog()
        {
            InitializeComponent();
        }

        #endregion




        #region Methods

        private void HEVCWindowsStoreLink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // UseShellExecute hands the URI to the system's default handler instead of trying to
            // run it as an executable.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
        }

        #endregion
    }
}
