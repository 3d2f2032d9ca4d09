/*
 * Base for window view models, giving each window reactive commands for drag, help, close,
 * minimize and maximize, plus flags that show or hide the matching caption buttons, all shown by
 * default.
 */
namespace Application.TORRALIX.Bridge.UI.ViewModels
{
    #region Local ...
    using Application.TORRALIX.Common.Attributes;

    using Application.TORRALIX.Common;
    #endregion

    using ReactiveUI;
    using ReactiveUI.Fody.Helpers;
    using System.Reactive;

    public abstract class BaseWindowViewModel : BaseViewModel
    {
        #region Properties ...
        [Reactive]
        public ReactiveCommand<Unit, Unit> Drag { get; set; } = default!;
        [Reactive]
        public ReactiveCommand<Unit, Unit> OpenHelp { get; set; } = default!;
        [Reactive]
        public ReactiveCommand<Unit, Unit> CloseWindow { get; set; } = default!;
        [Reactive]
        public ReactiveCommand<Unit, Unit> MinimizeWindow { get; set; } = default!;
        /// <summary>
        /// Takes and returns a bool; WindowShell passes true when the window is in the normal state
        /// on a title-bar double-click.
        /// </summary>
        [Reactive]
        [Handler( nameof( Dummy ) )]
        public ReactiveCommand<bool, bool> MaximizeWindow { get; set; } = default!;
        [Reactive]
        public bool ShowHelpButton { get; set; }
        [Reactive]
        public bool ShowCloseButton { get; set; }
        [Reactive]
        public bool ShowMinimizeButton { get; set; }
        [Reactive]
        public bool ShowMaximizeButton { get; set; }
        #endregion

        #region Helpers ...
        /// <summary>
        /// Returns its argument unchanged; named as the Handler for MaximizeWindow.
        /// </summary>
        protected bool Dummy( bool value )
        {
            return value;
        }
        #endregion

        #region Lifecycle ...
        protected BaseWindowViewModel() : base()
        {
            ShowHelpButton = true;
            ShowCloseButton = true;
            ShowMinimizeButton = true;
            ShowMaximizeButton = true;
        }
        #endregion
    }
}
