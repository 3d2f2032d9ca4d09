using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;

using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.Common.ViewModels;
using Application.TORRALIX.Common;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.UI.ViewModels;

/// <summary>
///  Provides the UI behavior for the main application window
///  and defines the binding behavior for it's children, <see cref="HostViewModel"/>,
///  <see cref="ConnectionViewModel"/>, and <see cref="LocalViewModel"/>.
/// </summary>
public sealed class MainWindowViewModel : BaseWindowViewModel
{
    [Reactive] public uint SelectedTab { get; set; }
    [Reactive] public bool IsRunningAggregate { get; set; }
    public HostViewModel HostViewModel { get; private set; }
    public LocalViewModel LocalViewModel { get; private set; }
    public ConnectionViewModel JoinViewModel { get; private set; }

    /// <summary>
    /// sets up all reactive behaviors for the main window and binding for sub-windows. 
    /// </summary>
    /// <param name="hostViewModel">the view model for the hosting tab</param>
    /// <param name="joinViewModel">the view model for the connection tab</param>
    /// <param name="localViewModel">the view model for the local bridge tab</param>
    /// <param name="settings">the settings object for the application</param>
    /// <param name="launcher">the launcher service used for opening help</param>
    /// <param name="launchArgumentsService">the launch argument service. Used to check if the application was in autorun.</param>
    public MainWindowViewModel(HostViewModel hostViewModel,
                               ConnectionViewModel joinViewModel,
                               LocalViewModel localViewModel,
                               BridgeSettings settings,
                               NDILauncherService launcher,
                               LaunchArgumentsService launchArgumentsService)
    {
        ShowMaximizeButton = false;

        HostViewModel = hostViewModel;
        JoinViewModel = joinViewModel;
        LocalViewModel = localViewModel;

        //copy our settings to our view models
        settings.HostModel.CopyTo(HostViewModel);
        // Settings are copied into the view models first, so saved values replace the view models'
        // defaults.
        settings.JoinModel.CopyTo(JoinViewModel);
        settings.LocalModel.CopyTo(LocalViewModel);

        //copy our view models to our settings
        HostViewModel.CopyTo(settings.HostModel);
        // Copying back afterwards means both sides hold identical values before the two-way
        // bindings start.
        JoinViewModel.CopyTo(settings.JoinModel);
        LocalViewModel.CopyTo(settings.LocalModel);

        //we want for their to be a complete two way binding between the settings and views models.
        HostViewModel
            .ReactiveBindTwoWay(settings.HostModel)
            .AddToDisposables(this);

        // Each binding is added to this window's disposables, so it lasts as long as this view
        // model.
        JoinViewModel
            .ReactiveBindTwoWay(settings.JoinModel)
            .AddToDisposables(this);

        LocalViewModel
            .ReactiveBindTwoWay(settings.LocalModel)
            .AddToDisposables(this);

        //force our child view models to do startup behaviors.
        HostViewModel.AfterCopy();
        // This runs after binding, so any values AfterCopy changes also reach the settings.
        JoinViewModel.AfterCopy();
        LocalViewModel.AfterCopy();

        //forward the child view model error message into our own error command so they can be displayed
        HostViewModel.ErrorCommand
                     .Subscribe(x => ErrorCommand.Execute(x).Subscribe().Dispose())
                     .AddToDisposables(this);

        // Execute returns a cold observable, so subscribing is what actually runs the command.
        JoinViewModel.ErrorCommand
                     .Subscribe(x => ErrorCommand.Execute(x).Subscribe().Dispose())
                     .AddToDisposables(this);

        LocalViewModel.ErrorCommand
                      .Subscribe(x => ErrorCommand.Execute(x).Subscribe().Dispose())
                      .AddToDisposables(this);

        //We want to watch each view model and if ANY of them are running we want the Start button to 
        //change so it can be used to stop the running bridge.
        var hostRunning = hostViewModel
            .WhenAnyValue(x => x.IsRunning);
        // WhenAnyValue emits the current IsRunning value at once and then on every change.
        var joinRunning = joinViewModel
            .WhenAnyValue(x => x.IsRunning);
        var localRunning = localViewModel
            .WhenAnyValue(x => x.IsRunning);

        //looks odd. If we were started in autorun mode we wait till we change from "port validating"
        //to not "port validating". That is when we are ready to treat the app as if it was launched
        //in normal not-autorun mode.
        if (launchArgumentsService.AutorunFlag)
        {
            // TakeUntil lets port validation contribute values until it first reports not
            // validating and then stop, so later changes come only from the three IsRunning streams.
            var autoRunCompleted = hostViewModel
                .WhenAnyValue(x => x.IsPortValidationRunning)
                .TakeUntil(x => !x);

            // Merge is not a logical OR. IsRunningAggregate takes whichever source emitted most
            // recently.
            Observable.Merge(hostRunning, joinRunning, localRunning, autoRunCompleted)
                      .BindTo(this, x => x.IsRunningAggregate)
                      .AddToDisposables(this);
        }
        else
        {
            Observable.Merge(hostRunning, joinRunning, localRunning)
                      .BindTo(this, x => x.IsRunningAggregate)
                      .AddToDisposables(this);
        }

        //when someone clicks "Help" we want to fire up our help window. Just that simple
        OpenHelp
            .Subscribe(async x =>
            {
                await launcher.LaunchAsync([]);
            })
            .AddToDisposables(this);

        //we need to set our UI and then bind two-way from our view to settings.
        //this is done here because we bind at the UI level, but to properly
        //cache settings, we need to save at the view model level.
        SelectedTab = settings.SelectedTab;
        // SelectedTab is assigned before binding because WhenAnyValue emits immediately. In the
        // other order, the default 0 would be written over the saved tab.
        this.WhenAnyValue(x => x.SelectedTab)
            .BindTo(settings, x => x.SelectedTab)
            .AddToDisposables(this);
    }
}
