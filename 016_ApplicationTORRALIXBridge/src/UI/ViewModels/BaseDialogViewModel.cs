/*
 * Base for dialog view models: command slots for dragging, cancelling and submitting, and a
 * DialogCanceled flag that the caller reads once the dialog returns to tell a cancel from a
 * submit.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Reactive;

namespace Application.TORRALIX.Bridge.UI.ViewModels
{
    #region Local ...
    using Application.TORRALIX.Common.Attributes;

    using Application.TORRALIX.Common;
    #endregion

    public abstract class BaseDialogViewModel : BaseViewModel
    {
        #region Properties ...
        [Reactive]
        public bool DialogCanceled { get; set; }
        [Reactive]
        public ReactiveCommand<Unit, Unit> Drag { get; set; } = default!;
        [Reactive]
        public ReactiveCommand<Unit, Unit> CancelDialog { get; set; } = default!;
        [Reactive]
        public ReactiveCommand<Unit, Unit> SubmitDialog { get; set; } = default!;
        #endregion
    }
}
