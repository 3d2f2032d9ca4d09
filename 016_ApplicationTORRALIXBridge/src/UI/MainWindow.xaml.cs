/*
 * Main bridge window that wires view-model commands to dialogs, secondary windows and application
 * shutdown. The constructor builds a close command that, after an optional confirmation, kills
 * discovery, stops process hosts and shuts the application down, either right away or once every
 * host reports it has stopped. Each subscription is tied to the window's disposables. On load,
 * launch arguments pick the starting tab and whether the window is minimized or hidden. The
 * statistics and logging windows are each kept as a single reused instance and closed on dispose.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.Common.ViewModels;
using Application.TORRALIX.Bridge.UI.ViewModels;
using Application.TORRALIX.Bridge.UI.Views;
using Application.TORRALIX.Common;
using Components.UI.Styles;
using Components.UI.WindowedControls;
using Framework.UI;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using SWC = System.Windows.Controls;
using SWM = System.Windows.Media;
using SR = System.Reactive;
namespace Application.TORRALIX.Bridge.UI
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Views.BaseWindow<MainWindowViewModel>
	{
		readonly EventId m_eventId;
		readonly ILogger<MainWindow> m_logger;
		/// <summary>
		/// Read only in MainWindow_Loaded, so the flags apply once the window has loaded.
		/// </summary>
		readonly LaunchArgumentsService m_launchArguments;

		//Moved these here, because we don't want to access from both views AND viewmodels
		SystemStatsWindow? m_systemStatsWindow;

		LoggingWindow? m_loggingWindow;

		public MainWindow(ILogger<MainWindow> logger, IServiceProvider serviceProvider, LaunchArgumentsService launchArguments, BridgeSettings bridgeSettings, DiscoveryService discoveryService)
		{
			InitializeComponent();
			ShouldShutdownOnClose = true;

			m_logger = logger;
			m_eventId = new EventId(1, "Bridge UI");
			m_launchArguments = launchArguments;

			// A null dialog result counts as confirmation, so only an explicit cancel keeps the
			// application open.
			var closeWindowCommand = ReactiveCommand.Create(() =>
			{
				var shutdown = true;

				// The confirmation dialog only appears while something is running; otherwise
				// shutdown stays true and the immediate-shutdown branch below runs.
				if (ViewModel!.IsRunningAggregate)
					shutdown = DialogModel.OpenDialog(
						new Components.UI.WindowedControls.OkCancelDialog("Quitting will terminate all Bridge processes and drop all connections.\n\nAre you sure you want to quit?", "Warning"), this)
						.DialogResult ?? true;

				if (shutdown && ViewModel!.IsRunningAggregate)
				{
					// Each process host maps to a flag that is true once it has exited or faulted, or
					// never started (Ready); combined below, shutdown only runs when every flag is
					// true.
					var subj = ProcessHost._ProcessHosts.Select(x => Observable.Select(x.WhenAnyValue(y => y.ProcessState), y => y is ProcessState.Exited or ProcessState.Faulted or ProcessState.Ready));

					// CombineLatest emits only after every host's stream has produced a value, and
					// WhenAnyValue supplies each current state at once, so hosts already stopped
					// do not delay the check.
					subj
					.CombineLatest()
					.Where(x => x.All(y => y))
					.Subscribe(x =>
					{
						// The state change that completes the set may be observed off the UI
						// thread, so Shutdown is marshalled onto the window's dispatcher.
						this.Dispatcher.Invoke(() =>
						{
							System.Windows.Application.Current.Shutdown();
						});
					})
					.AddToDisposables(this);
					discoveryService.Kill();
					// ToArray forces the lazy Select so StopAsync is actually called; the tasks
					// are not awaited. NDILauncherService hosts are left out of the stop
					// calls but still count toward the all-stopped check.
					ProcessHost._ProcessHosts.Where(x => (x is NDILauncherService) == false).Select(x => x.StopAsync()).ToArray();
				}
				else if (shutdown)
				{
					discoveryService.Kill();

					// Nothing is running here, so Shutdown follows immediately without waiting on
					// any stop task.
					ProcessHost._ProcessHosts.Where(x => (x is NDILauncherService) == false).Select(x => x.StopAsync()).ToArray();

					System.Windows.Application.Current.Shutdown();
				}
			});

			closeWindowCommand.AddToDisposables(this);

			// The view model holds this command, so closing from the view goes through the
			// confirmation and stop logic above.
			ViewModel!.CloseWindow = closeWindowCommand;

			this.ViewModel.HostViewModel.PortForwardBangCommand
			.Subscribe(x => {

				DialogModel.OpenDialog(new DisplayWarningDialogWithURLNoCancelButton(

					"Warning",
					"TORRALIX Bridge requires Port Forwarding to allow Clients to communicate with it. For more information, please see our Quick Guide to Port Forwarding.\n",
					"https://docs.product.example/tools/bridge/configuring-port-forwarding/",
					"Click here"), this);
			})
			.AddToDisposables(this);

			ViewModel.ErrorCommand
			.Subscribe(x => {
				var error = new DisplayWarningDialogNoCancel("Error", x);
				m_logger.LogError(m_eventId, x);
				DialogModel.OpenDialog(error, this);
			})
			.AddToDisposables(this);

			ViewModel.HostViewModel.HXEncoderSettingsCommand.Subscribe(x =>
			{
				OpenDialogAndBind<HXEncoderSettingsDialog, HXEncoderSettingsViewModel>(bridgeSettings.HostModel);
			})
			.AddToDisposables(this);

			ViewModel.JoinViewModel.HXEncoderSettingsCommand.Subscribe(x =>
			{
				OpenDialogAndBind<HXEncoderSettingsDialog, HXEncoderSettingsViewModel>(bridgeSettings.JoinModel);
			})
			.AddToDisposables(this);

			ViewModel.LocalViewModel.HXEncoderSettingsCommand.Subscribe(x =>
			{
				OpenDialogAndBind<HXEncoderSettingsDialog, HXEncoderSettingsViewModel>(bridgeSettings.LocalModel);
			})
			.AddToDisposables(this);

			// All three tabs' statistics commands share one handler, so any tab reuses the same
			// statistics window.
			ViewModel.HostViewModel.StatisticsCommand
				.Merge(ViewModel.JoinViewModel.StatisticsCommand)
				.Merge(ViewModel.LocalViewModel.StatisticsCommand)
				.Subscribe((a) =>
				{
					OpenWindow(ref m_systemStatsWindow, serviceProvider);
				})
				.AddToDisposables(this);

			ViewModel.HostViewModel.LoggingCommand
				.Merge(ViewModel.JoinViewModel.LoggingCommand)
				.Merge(ViewModel.LocalViewModel.LoggingCommand)
				.Subscribe((a) =>
				{
					OpenWindow(ref m_loggingWindow, serviceProvider);
				})
				.AddToDisposables(this);

			// The tab and visibility choices wait for Loaded, after the view model's initial state
			// is in place.
			Loaded += MainWindow_Loaded;
		}

		void MainWindow_Loaded(object sender, RoutedEventArgs e)
		{
			if (m_launchArguments.HostFlag)
			{
				// Tab indices are 0 host, 1 join, 2 local; the first set flag wins, and with none
				// set the tab is left unchanged.
				ViewModel!.SelectedTab = 0;
			}
			else if (m_launchArguments.JoinFlag)
			{
				ViewModel!.SelectedTab = 1;
			}
			else if (m_launchArguments.LocalFlag)
			{
				ViewModel!.SelectedTab = 2;
			}

			// Autorun with a GUI only minimizes; the no-GUI flag hides the window and its taskbar
			// entry whether or not autorun is set.
			if (m_launchArguments.AutorunFlag && m_launchArguments.NoGuiFlag == false)
			{
				this.WindowState = WindowState.Minimized;
			}
			else if (m_launchArguments.NoGuiFlag)
			{
				ShowInTaskbar = false;
				Visibility = Visibility.Hidden;
			}
		}
		/// <summary>
		/// When the key is shown, the event is left unhandled so it keeps routing; otherwise the
		/// command is disabled and routing stops here.
		/// </summary>
		void CommandBinding_CanExecuteHost(object sender, CanExecuteRoutedEventArgs e)
		{
			if (ViewModel!.HostViewModel.ShowEncryptionKey == true)
				return;

			e.CanExecute = false;
			e.Handled = true;
		}
		void CommandBinding_CanExecuteJoin(object sender, CanExecuteRoutedEventArgs e)
		{
			if (ViewModel!.JoinViewModel.ShowEncryptionKey == true)
				return;

			e.CanExecute = false;
			e.Handled = true;
		}
		/// <summary>
		/// Through ref, the field keeps a single instance: a missing or closed window is replaced
		/// by a fresh one from the container, owned by this window and shown modelessly; an open
		/// one is only brought to the front.
		/// </summary>
		void OpenWindow<T>(ref T window, IServiceProvider serviceProvider) where T : Window
		{
			if (window == null || window.IsLoaded == false)
			{
				window = serviceProvider.GetRequiredService<T>();
				window.Owner = this;
				window.Show();
				return;
			}

			window?.Activate();
		}
		#region IDisposable Support
		/// <summary>
		/// The finalizer passes false, so only the base cleanup runs and the child windows are not
		/// touched.
		/// </summary>
		~MainWindow()
		{
			Dispose(false);
		}

		/// <summary>
		/// Nulling the fields after closing makes a later OpenWindow call create new windows
		/// instead of reusing disposed ones.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_loggingWindow?.Close();
				m_loggingWindow?.Dispose();
				m_loggingWindow = null;

				m_systemStatsWindow?.Close();
				m_systemStatsWindow?.Dispose();
				m_systemStatsWindow = null;
			}

			base.Dispose(disposing);
		}
		#endregion
	}
}
