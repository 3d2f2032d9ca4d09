/*
 * Hosts the confirmation view model in a dialog; the view model wiring and shell layout come from
 * the dialog base.
 */
using System.Windows;
using Application.TORRALIX.Bridge.UI.ViewModels;

namespace Application.TORRALIX.Bridge.UI.Views
{
    /// <summary>
    /// Interaction logic for ConfirmationDialog.xaml
    /// </summary>
    public partial class ConfirmationDialog : BaseDialog<ConfirmationDialogViewModel>
    {
        #region Constructor

        public ConfirmationDialog()
        {
            InitializeComponent();
        }

        #endregion
    }
}
