/*
 * Builds the main window state from injected services and persisted settings: settings values flow
 * into the settings view model and stay in two-way sync, settings errors are forwarded to this
 * window's error command, and the help command runs the launcher service. The selected tab is
 * restored from settings and written back on every change. Construction ends by checking discovery
 * availability and starting a connection attempt.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive;
using ReactiveUI.Fody.Helpers;
using Application.TORRALIX.DiscoveryService.UI.Data;
using Application.TORRALIX.DiscoveryService.UI.Services;
using ReactiveUI;
using Application.TORRALIX.DiscoveryService.UI.Models;
using Application.TORRALIX.Common;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

public sealed class MainWindowViewModel : BaseWindowViewModel
{
	public FinderService FinderService { get; set; }
	public ListenerService ListenerService { get; set; }
	public DiscoverySettingsViewModel SettingsViewModel { get; set; }
	[Reactive] public uint SelectedTab { get; set; }
	[Reactive] public string DeviceSearchText { get; set; }
	[Reactive] public string ListenerSearchText { get; set; }

	public MainWindowViewModel(DiscoverySettingsViewModel settingsViewModel,
		DiscoveryServiceSettings settings,
		FinderService finderService,
		ListenerService listenerService,
		NDILauncherService launcher)
	{
		DeviceSearchText = "Search";
		ListenerSearchText = "Search";
		ShowMaximizeButton = true;

		SettingsViewModel = settingsViewModel;
		ListenerService = listenerService;
		FinderService = finderService;

		// Model values go into the view model first, then the view model's values are written
		// back, and only then does the two-way binding start.
		settings.DiscoverySettingsModel.CopyTo(SettingsViewModel);
		SettingsViewModel
			.CopyTo(settings.DiscoverySettingsModel);

		SettingsViewModel.ReactiveBindTwoWay(settings.DiscoverySettingsModel)
			.AddToDisposables(this);

		SettingsViewModel.ErrorCommand.Subscribe(x => { ErrorCommand.Execute(x).Subscribe().Dispose(); })
			.AddToDisposables(this);

		// Launch failures are caught and discarded inside the async void handler.
		OpenHelp.Subscribe(async void (_) =>
		{
			try
			{
				await launcher.LaunchAsync();
			}
			catch
			{
			}
		}).AddToDisposables(this);

		SelectedTab = settings.SelectedTab;
		this.WhenAnyValue(x => x.SelectedTab).BindTo(settings, x => x.SelectedTab)
			.AddToDisposables(this);

		settingsViewModel.CheckIfDiscoveryAvailability();
		// ConnectCommand may be null; when it runs, both its result and any error are ignored.
		settingsViewModel.ConnectCommand?.Execute().Subscribe(_ =>
		{
		}, _ =>
		{
		});
	}
}
