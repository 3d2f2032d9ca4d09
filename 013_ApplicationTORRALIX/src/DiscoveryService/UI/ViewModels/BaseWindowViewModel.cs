/*
 * Gives window view models the title-bar commands (drag, help, close, minimize, maximize) and one
 * visibility flag per button, all notifying on change through the Reactive attribute; nothing here
 * assigns the commands.
 */
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;
public abstract class BaseWindowViewModel : BaseViewModel
{
    [Reactive] public ReactiveCommand<Unit, Unit> Drag { get; set; }
    [Reactive] public ReactiveCommand<Unit, Unit> OpenHelp { get; set; }
    [Reactive] public ReactiveCommand<Unit, Unit> CloseWindow { get; set; }
    [Reactive] public ReactiveCommand<Unit, Unit> MinimizeWindow { get; set; }
    [Reactive, Handler("Dummy")] public ReactiveCommand<bool, bool> MaximizeWindow { get; set; }
    
    [Reactive] public bool ShowHelpButton { get; set; } 
    [Reactive] public bool ShowCloseButton { get; set; }
    [Reactive] public bool ShowMinimizeButton { get; set; }
    [Reactive] public bool ShowMaximizeButton { get; set; }

    /// <summary>
    /// Returns its argument unchanged; the Handler attribute on MaximizeWindow names this method.
    /// </summary>
    protected bool Dummy(bool value) => value;

    /// <summary>
    /// All four buttons start visible; a subclass constructor runs after this one and can hide any
    /// of them.
    /// </summary>
    protected BaseWindowViewModel()
    {
        ShowHelpButton = true;
        ShowCloseButton = true;
        ShowMinimizeButton = true;
        ShowMaximizeButton = true;
    }
}
