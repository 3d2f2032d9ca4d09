/*
 * Gives dialog view models a shared cancel flag, starting false, plus drag, cancel and submit
 * commands, all notifying on change through the Reactive attribute; nothing here assigns the
 * commands.
 */
using System.Reactive;
using System.Windows;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Application.TORRALIX.Common;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

public abstract class BaseDialogViewModel : BaseViewModel
{
    [Reactive] public bool DialogCanceled { get; set; } = false;
    
    [Reactive] public ReactiveCommand<Unit, Unit> Drag { get; set; }
    [Reactive] public ReactiveCommand<Unit, Unit> CancelDialog { get; set; }
    [Reactive] public ReactiveCommand<Unit, Unit> SubmitDialog { get; set; }
}
