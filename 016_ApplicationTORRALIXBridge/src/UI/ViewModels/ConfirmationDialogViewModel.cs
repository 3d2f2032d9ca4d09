/*
 * View model for a confirmation dialog, carrying the message it shows; callers set Message in an
 * object initializer and then read the inherited DialogCanceled.
 */
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.UI.ViewModels
{
    #region Local ...
    using Application.TORRALIX.Common.Attributes;

    using Application.TORRALIX.Common;
    #endregion

    public class ConfirmationDialogViewModel : BaseDialogViewModel, IConfirmationDialogData, IDataDefinition
    {
        #region Properties ...
        [Reactive]
        public string Message { get; set; }
        #endregion

        #region Lifecycle ...
        public ConfirmationDialogViewModel()
        {
            Message = string.Empty;
        }
        #endregion
    }
}
