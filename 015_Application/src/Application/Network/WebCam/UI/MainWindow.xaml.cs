using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

using Framework.UI;
using Framework.UI.Localization;

using Components.UI.Controls.Utilities;
using Components.UI.WindowedControls;

namespace Application.Network.WebCam.UI {
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window {
		#region Constructor/destructor
		public MainWindow() {
			// System level protection
			_protectionMutex = new System.Threading.Mutex(true, "Global\\NDIWebCamUI", out _mutexAcquired);
			// Another instance owns the named mutex, so this copy closes before building any UI.
			if(_mutexAcquired == false) {
				Close();
				return;
			}

			// Library access wrapper
			wcl = new LibraryAccess();
			if(wcl.IsValid == false) {
				// No owner: this window is never shown.
				_ = DialogModel.OpenDialog(new DisplayWarningDialogNoCancel(
					LocalizedString.GetStringResource("Error"),
					"Error accessing WebCam library. Be sure the drivers are correctly installed."
				), null);
				Close();
				return;
			}

			InitializeComponent();

			// Register the add hook
			_trayClickDelegate = OnTrayClicked;

			Loaded += MainWindow_Loaded;
		}

		/// <summary>
		/// Called when a window message is received that doesn't handle
		/// </summary>
		/// <param name="hwnd">Window handle that received the message</param>
		/// <param name="msg">Message id number</param>
		/// <param name="wParam">Integer parameter</param>
		/// <param name="lParam">Integer parameter</param>
		/// <param name="handled">Indicates if the message was already handled</param>
		/// <returns>Pointer return value</returns>
		private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
			// The id is registered once and kept in a static field; the same string always returns
			// the same id in a session.
			if(_taskbarCreatedEventId == 0) {
				// This shouldn't change - Get the event id on first call
				_taskbarCreatedEventId = RegisterWindowMessage("TaskbarCreated");
			}
			// Explorer broadcasts TaskbarCreated when the taskbar is recreated, and the library is
			// told so it can act on it.
			if(msg == (int)_taskbarCreatedEventId) {
				if(wcl != null && wcl.IsValid == true) {
					wcl.TaskbarRestarted();
				}
			}

			// handled is never set, so every message still reaches the window's normal processing.
			return IntPtr.Zero;
		}

		/// <summary>
		/// Used after a window location change event to keep main window position horizontally
		/// </summary>
		/// <param name="sender">WindowEx sending the event, should be Monitor Control</param>
		/// <param name="e"></param>
		private void MainWindow_LocationChanged(object? sender, EventArgs e) {
			if(sender == null) {
				return;
			}

			MainWindow theWindow = (MainWindow)sender;
			_windowLocation.Top = theWindow.Top;
			// The right edge is recorded rather than Left, because expanding and collapsing must
			// keep that edge fixed.
			_windowLocation.Right = theWindow.Left + theWindow.Width;
		}

		/// <summary>
		/// Event fired after window is loaded and contents set
		/// Last chance to fix-up the initial screen if needed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainWindow_Loaded(object sender, RoutedEventArgs e) {
			// Show window if it wasn't started from autorun
			if(App.autoRun == true) {
				// An autorun start stays hidden in the tray until the user clicks the icon.
				Visibility = Visibility.Hidden;
			} else {
				BringToForeground();
			}

			// Keep track of the window location for repositioning when expanding
			_windowLocation = new WindowLocation() {
				Top = Top,
				Right = Left + Width,
			};
			LocationChanged += MainWindow_LocationChanged;

			// Get a reference to the toggle button for use throughout the code
			_toggleArrows = FindName(WindowToggleButtonString) as ToggleButton;

			// Attach hook during creation to receive windows messages
			HwndSource? hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
			// The hook is kept in a field so the identical delegate can be passed to RemoveHook on
			// closing.
			_hwndSourceHook = WndProc;
			if(hwndSource == null) {
				return;
			}
			// Without an HWND there is nothing to hook, and taskbar restarts go unnoticed.
			hwndSource.AddHook(_hwndSourceHook);
		}

		/// <summary>
		/// The window is closing virtually - clean-up if needed
		/// </summary>
		/// <param name="sender">Who called us</param>
		/// <param name="e">Event parameters</param>
		private void MainWindow_Closing(object? sender, CancelEventArgs e) {
			// Window state is stored before Shutdown so it is saved along with the library's data.
			wcl?.SetSupplementSaveData("IsPinned", PinUI ? "true" : "false");
			wcl?.SetSupplementSaveData("IsExpanded", _windowExpanded ? "true" : "false");
			wcl?.SaveSettings(_maxInputs);
			wcl?.Shutdown();

			// Release system level protection
			if(_protectionMutex != null) {
				// ReleaseMutex is only called by the owner. A copy that never acquired the mutex
				// just closes its handle.
				if(_mutexAcquired == true) {
					_protectionMutex.ReleaseMutex();
					_mutexAcquired = false;
				}
				_protectionMutex.Close();
				_protectionMutex = null;
			}

			// Remove message notifications
			HwndSource? hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
			// Removes the same hook instance that was added, and only if loading added one.
			if(hwndSource != null && _hwndSourceHook != null) {
				hwndSource.RemoveHook(_hwndSourceHook);
				_hwndSourceHook = null;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Unhide and bring to the front
		/// </summary>
		public void BringToForeground() {
			WindowState = WindowState.Normal;
			Show();
			Activate();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Open the Misc->Help Urls that matter to this application
		/// </summary>
		private static void OpenHelp() {
			NDIHelpLauncher newLauncher = new NDIHelpLauncher();
			newLauncher.HelpClicked("/WebcamInputLearnButton");
		}
		/// <summary>
		/// Receive tray icon click events for open/close and updating cameras
		/// </summary>
		/// <param name="button"></param>
		private void OnTrayClicked(int button) {
			// Buttons 1 and 3 show the window, and 0 and 4 both open help.
			if(button == 1 || button == 3) {
				if(Visibility != Visibility.Visible) {
					// Previews are cleared while the window is hidden, so the stored URIs are
					// reapplied before showing it.
					for(int idx = 0; idx < _camPreviews.Count; ++idx) {
						if(_setSources.TryGetValue(idx, out Uri? selectedSource)) {
							_camPreviews[idx].Source = selectedSource;
						}
					}
					Show();
					WindowState = WindowState.Normal;
					Activate();
				} else {
					Activate();
				}
				return;
			}
			if(button == 0) {
				OpenHelp();
				return;
			}
			if(button == 4) {
				OpenHelp();
				return;
			}
			if(button == 5) {
				_ = Process.Start(new ProcessStartInfo("http://www.product-site.example") { UseShellExecute = true });
				return;
			}
			if(button == 6) {
				Close();
				return;
			}
		}

		/// <summary>
		/// Called when a new camera menu popup is opening
		/// </summary>
		/// <param name="sender">Popup sending the event</param>
		/// <param name="e">EventArgs for opening event</param>
		private void CameraSourcePopup_Opened(object? sender, EventArgs e) {
			Popup popup = (Popup)sender!;
			if(popup.Child is Menu rootMenu) {
				_currentPopup = popup;
				int index = _camRootMenus.IndexOf(rootMenu);
				if(index >= 0) {
					BuildOptionMenu(index);
					// Focus moves to the menu so keyboard navigation works as soon as the popup
					// opens.
					_camRootMenus[index].Focus();
				}
			}
		}

		/// <summary>
		/// Add a sources to the current menu
		/// Recursive function to handle source separators
		/// </summary>
		/// <param name="input_index">Current index of the input camera</param>
		/// <param name="parent_menu">Current menu item for the source list</param>
		/// <param name="current_source">Source currently selected for the input</param>
		/// <param name="full_source">Full name of the source being added</param>
		/// <param name="partial_source">Part of the source name still to be added</param>
		private SourceMenuItem? AddSourceMenu(int input_index, SourceMenuItem? parent_menu, string current_source, string full_source, string partial_source) {
			// parent_menu is the item built for the previous source. It is reused when its header
			// matches this source's name, so only consecutive sources with the same machine name
			// are grouped.
			SourceMenuItem retValue = parent_menu; // current parent menu
			bool deleteOnFail = false;

			SourceNames.ParseNDISourceName(partial_source, out string name, out string subName);
			if(retValue == null) {
				retValue = new SourceMenuItem {
					Header = name,
				};
				deleteOnFail = true;
			} else {
				if(retValue.Header as string != name) {
					// Check existing subnames
					if(!string.IsNullOrEmpty(subName)) {
						// CurrentItem is the last child added, because of the MoveCurrentToLast
						// below. Only the most recent submenu can therefore be merged into.
						if(parent_menu!.Items.CurrentItem is SourceMenuItem runner && (runner.Header as string) == name) {
							retValue = (SourceMenuItem)parent_menu.Items.CurrentItem;
						} else {
							retValue = new SourceMenuItem {
								Header = name,
							};
							deleteOnFail = true;
						}
					} else {
						retValue = new SourceMenuItem {
							Header = name,
						};
						deleteOnFail = true;
					}
				}
			}
			if(!string.IsNullOrEmpty(subName)) {
				// Recursing on subName splits nested parentheses into deeper menus. For example,
				// "A (B (C))" gives "A", then "B", then the checkable leaf "C".
				SourceMenuItem? subMenu = AddSourceMenu(input_index, retValue, current_source, full_source, subName);
				if(subMenu != null) {
					_ = retValue.Items.Add(subMenu);

					// To fix: https://github.com/microsoft/dotnet/issues/725
					retValue.Items.MoveCurrentToLast();
					retValue.MouseEnter += OnSubMenuHover;
				}
			} else {
				// Only leaves are checkable and clickable. They carry the full unparsed source
				// name so the library receives exactly what it listed.
				retValue.IsCheckable = true;
				retValue.InputIndex = input_index;
				retValue.SourceName = full_source;
				retValue.IsChecked = full_source == current_source;
				retValue.Click += OnSourceItemClick;
			}

			// Returns null when the item was merged into parent_menu, because the caller already
			// holds that item; only a newly created item is returned to be added. For example,
			// with "PC1 (Cam A)" followed by "PC1 (Cam B)", the second call reuses the "PC1" item
			// and returns null.
			return deleteOnFail == false ? null : retValue;
		}

		/// <summary>
		/// Adds menu items for allowed camera option changes
		/// </summary>
		/// <param name="input_index">Camera index in the input list</param>
		private void BuildOptionMenu(int input_index) {
			if(input_index < 0) {
				return;
			}
			Menu rootMenu;
			// Indexes at or above the capped input count have no menu to build.
			if(input_index < _maxInputs) {
				rootMenu = _camRootMenus[input_index];
			} else {
				return;
			}
			// The menu is rebuilt on every open, so the check marks reflect the library's current
			// values.
			rootMenu.Items.Clear();

			// A missing library reads as 0, which shows "Automatic" video and the +20dB gain item.
			int currentResolution = wcl?.Resolution(input_index) ?? 0;
			int currentGain = wcl?.AudioGain(input_index) ?? 0;
			int currentChannels = wcl?.AudioChannels(input_index) ?? 0;
			OptionMenuItem.MenuOption resolutionOption = InputOptions.ValueToOption(currentResolution, OptionMenuItem.MenuOption.VideoAutomatic);
			OptionMenuItem.MenuOption gainOption = InputOptions.ValueToOption(currentGain, OptionMenuItem.MenuOption.AudioAutomaticLevels);
			OptionMenuItem.MenuOption audioChannelsOption = InputOptions.ValueToOption(currentChannels, OptionMenuItem.MenuOption.AudioAllChannels);
			List<string> sourceList = wcl?.SourceList ?? [];
			string sourceName = wcl?.Source(input_index) ?? string.Empty;

			// Source List
			SourceMenuItem? lastItem = null;
			foreach(string name in sourceList) {
				SourceMenuItem? newMenu = AddSourceMenu(input_index, lastItem, sourceName, name, name);
				if(newMenu != null) {
					_ = rootMenu.Items.Add(newMenu);
					lastItem = newMenu;
				}
			}
			// Display nothing option
			SourceMenuItem stopItem = new SourceMenuItem {
				Header = NoneString,
				IsCheckable = true,
				InputIndex = input_index,
				SourceName = string.Empty,
				IsChecked = string.IsNullOrEmpty(sourceName),
			};
			stopItem.Click += OnSourceItemClick;
			_ = rootMenu.Items.Add(stopItem);
			_ = rootMenu.Items.Add(new Separator());

			// Video menu
			MenuItem videoMenu = new MenuItem {
				Header = VideoString,
			};
			videoMenu.MouseEnter += OnSubMenuHover;
			OptionMenuItem newItem = new OptionMenuItem {
				Header = AutomaticString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.VideoAutomatic,
			};
			newItem.IsChecked = newItem.Option == resolutionOption;
			newItem.Click += OnOptionItemClick;
			_ = videoMenu.Items.Add(newItem);
			_ = videoMenu.Items.Add(new Separator());
			newItem = new OptionMenuItem {
				Header = Video2160pString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.Video2160p30,
			};
			newItem.IsChecked = newItem.Option == resolutionOption;
			newItem.Click += OnOptionItemClick;
			_ = videoMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Video1080pString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.Video1080p30,
			};
			newItem.IsChecked = newItem.Option == resolutionOption;
			newItem.Click += OnOptionItemClick;
			_ = videoMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Video720pString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.Video720p30,
			};
			newItem.IsChecked = newItem.Option == resolutionOption;
			newItem.Click += OnOptionItemClick;
			_ = videoMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Video480pString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.Video480p30,
			};
			newItem.IsChecked = newItem.Option == resolutionOption;
			newItem.Click += OnOptionItemClick;
			_ = videoMenu.Items.Add(newItem);

			// Audio menu
			MenuItem audioMenu = new MenuItem {
				Header = AudioString,
			};
			audioMenu.MouseEnter += OnSubMenuHover;
			newItem = new OptionMenuItem {
				Header = AutomaticLevelsString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.AudioAutomaticLevels,
			};
			newItem.IsChecked = newItem.Option == gainOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Audio20dBString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.Audio20dB,
			};
			newItem.IsChecked = newItem.Option == gainOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Audio10dBString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.Audio10dB,
			};
			newItem.IsChecked = newItem.Option == gainOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Audio6dBString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.Audio6dB,
			};
			newItem.IsChecked = newItem.Option == gainOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Audio0dBString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.Audio0dB,
			};
			newItem.IsChecked = newItem.Option == gainOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = AudioInfString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.AudioMute,
			};
			newItem.IsChecked = newItem.Option == gainOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			_ = audioMenu.Items.Add(new Separator());

			// Audio Menu Channels
			newItem = new OptionMenuItem {
				Header = AllChannelsString,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.AudioAllChannels,
			};
			newItem.IsChecked = newItem.Option == audioChannelsOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Channels12String,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.AudioChannels12,
			};
			newItem.IsChecked = newItem.Option == audioChannelsOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Channels34String,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.AudioChannels34,
			};
			newItem.IsChecked = newItem.Option == audioChannelsOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Channels56String,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.AudioChannels56,
			};
			newItem.IsChecked = newItem.Option == audioChannelsOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);
			newItem = new OptionMenuItem {
				Header = Channels78String,
				InputIndex = input_index,
				Option = OptionMenuItem.MenuOption.AudioChannels78,
			};
			newItem.IsChecked = newItem.Option == audioChannelsOption;
			newItem.Click += OnOptionItemClick;
			_ = audioMenu.Items.Add(newItem);

			// Combine menus
			_ = rootMenu.Items.Add(videoMenu);
			_ = rootMenu.Items.Add(audioMenu);
		}

		/// <summary>
		/// OptionMenuItem click event
		/// </summary>
		/// <param name="sender">OptionMenuItem that got clicked</param>
		/// <param name="e">Event args</param>
		private void OnOptionItemClick(object sender, RoutedEventArgs e) {
			if(sender is OptionMenuItem menuItem) {
				// Out-of-range indexes, including any before initialization, are ignored.
				if(menuItem.InputIndex >= 0 && menuItem.InputIndex < _maxInputs) {
					// close this menu since the selection is done
					if(_currentPopup != null) {
						// The popup is closed before applying, so it does not stay open while the
						// change is made.
						_currentPopup.IsOpen = false;
					}
					SetAudioOption(menuItem.InputIndex, menuItem.Option);
				}
			}
		}

		/// <summary>
		/// Called on hover where parent items should show their subitems
		/// </summary>
		/// <param name="sender">MenuItem needing to be shown</param>
		/// <param name="e">Event parameters</param>
		private void OnSubMenuHover(object sender, RoutedEventArgs e) {
			MenuItem? item = sender as MenuItem;
			if(item != null && !item.IsSubmenuOpen) {
				item.IsSubmenuOpen = true;
			}
		}

		/// <summary>
		/// SourceMenuItem click event
		/// </summary>
		/// <param name="sender">SourceMenuItem that got clicked</param>
		/// <param name="e">Event args</param>
		private void OnSourceItemClick(object sender, RoutedEventArgs e) {
			SourceMenuItem? item = sender as SourceMenuItem;
			if(item != null) {
				if(item.InputIndex >= 0 && item.InputIndex < _maxInputs) {
					// close this menu since the selection is done
					if(_currentPopup != null) {
						_currentPopup.IsOpen = false;
					}
					SetSource(item.InputIndex, item.SourceName);
				}
			}
		}

		/// <summary>
		/// Left mouse was pressed down to move the window
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">MouseButtonEventArgs</param>
		private void WindowTitlebar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			DragMove();
		}

		/// <summary>
		/// Open help modal when requested
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HelpButton_Click(object sender, RoutedEventArgs e) {
			OpenHelp();
		}

		/// <summary>
		/// Hide the window when it is in its normal state
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WindowClose_Clicked(object sender, RoutedEventArgs e) {
			// Hides only in the Normal state; a maximized or minimized window is left as it is.
			if(WindowState == WindowState.Normal) {
				Hide();
			}
		}

		/// <summary>
		/// Toggles the arrow direction on the expand button
		/// </summary>
		/// <returns>Arrow horizontal setting</returns>
		private bool ToggleArrows() {
			// A null IsChecked, or no button, leaves the arrows as they are and returns false.
			if(_toggleArrows?.IsChecked == null) {
				return false;
			}
			_toggleArrows.IsChecked = !(_toggleArrows.IsChecked);
			// Returns true when the button is now unchecked.
			return (bool)!_toggleArrows.IsChecked;
		}

		/// <summary>
		/// Called when we need to resize the window
		/// </summary>
		private void ResizeAndPositionWindow() {
			// The width is chosen from the state before the flip below. Expanded goes to the
			// collapsed width and collapsed goes to 900, and Left is moved so the right edge stays
			// put.
			WebCamUIMainWindow.Width = _windowExpanded ? WindowCollapsedWidth : WindowExpandedWidth;
			WebCamUIMainWindow.Left = _windowLocation.Right - WebCamUIMainWindow.Width;

			_windowExpanded = !_windowExpanded;

			PositionWindow(false);
		}

		/// <summary>
		/// Handle showing the hidden source buttons
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WindowToggleButton_Click(object sender, RoutedEventArgs e) {
			ResizeAndPositionWindow();
		}

		/// <summary>
		/// Position the window for its appearance, use defaults if there were none from prior session
		/// </summary>
		/// <param name="snapWindowToTaskTray">True to place the window in the lower right corner above the task tray</param>
		private void PositionWindow(bool snapWindowToTaskTray) {
			// Make sure we have our UI loaded so dimensions will calculate correctly
			if(WebCamUIMainWindow == null) {
				return;
			}

			// Current resolution - width/height checks will fail in minimal memory conditions
			double screenWidth = SystemParameters.PrimaryScreenWidth;
			double screenHeight = SystemParameters.PrimaryScreenHeight;
			double width = WebCamUIMainWindow.ActualWidth;
			double height = WebCamUIMainWindow.ActualHeight;
			// Zero sizes mean layout has not completed yet, and positioning would use wrong
			// numbers.
			if(screenWidth <= 0 || screenHeight <= 0 || width <= 0 || height <= 0) {
				return;
			}

			// Snap next to the task tray
			if(snapWindowToTaskTray) {
				// Approximates the taskbar height as the screen height less the work area height
				// less a caption height.
				double taskbarHeight = screenHeight - SystemParameters.FullPrimaryScreenHeight - SystemParameters.WindowCaptionHeight;
				WebCamUIMainWindow.Left = screenWidth - width - MainWindowOffset;
				WebCamUIMainWindow.Top = screenHeight - height - taskbarHeight - MainWindowOffset;
				return;
			}

			// Update - set the positioning based on last known good location
			Top = _windowLocation.Top;
			Left = _windowLocation.Right - Width;
		}

		/// <summary>
		/// Called when the window is loaded so controls can be initialized
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event arguments</param>
		private void WebCamUIMainWindow_Loaded(object sender, RoutedEventArgs e) {
			if(wcl == null) {
				return;
			}

			// The saved sources, options and window flags are read before anything uses them.
			wcl.LoadSettings(Math.Min(wcl.MaxCameras, wcl.MaxMics));

			// The stored flag is compared case-insensitively. Any other value means not pinned.
			PinUI = wcl.SupplementalSaveData("IsPinned").Equals("true", StringComparison.OrdinalIgnoreCase);

			_camRootMenus.Add(Cam1SourceMenuRoot);
			_camRootMenus.Add(Cam2SourceMenuRoot);
			_camRootMenus.Add(Cam3SourceMenuRoot);
			_camRootMenus.Add(Cam4SourceMenuRoot);

			_camPreviews.Add(Cam1VideoMediaElement);
			_camPreviews.Add(Cam2VideoMediaElement);
			_camPreviews.Add(Cam3VideoMediaElement);
			_camPreviews.Add(Cam4VideoMediaElement);
			Cam1VideoMediaElement.IsMuted = true;
			Cam2VideoMediaElement.IsMuted = true;
			Cam3VideoMediaElement.IsMuted = true;
			Cam4VideoMediaElement.IsMuted = true;

			// Determine number of cameras that are present, should only extend to 4
			_maxInputs = Math.Min(Math.Min(wcl.MaxCameras, wcl.MaxMics), _camPreviews.Count);

			// pass our delegate to our wcl so it can communicate back, then
			if(_trayClickDelegate != null) {
				wcl.SetClickDelegate(_trayClickDelegate);
			}

			// Show any that are active on last close, and build the menu items for the buttons
			for(int idx = 0; idx < _maxInputs; ++idx) {
				string secondaryName = wcl.Source(idx);
				// Only sources that were saved and whose URI builds get a preview at startup.
				if(!string.IsNullOrEmpty(secondaryName) && SourceNames.BuildSourceUri(secondaryName, out Uri? uri_out)) {
					_camPreviews[idx].Source = uri_out;
					_setSources[idx] = uri_out;
					_camPreviews[idx].ToolTip = secondaryName;
				}
			}

			// Finally, snap the window next to the task tray
			PositionWindow(true);
		}

		/// <summary>
		/// Fires when the initial content has been rendered
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WebCamUIMainWindow_ContentRendered(object sender, EventArgs e) {
			bool expandWindow = wcl?.SupplementalSaveData("IsExpanded").Equals("true", StringComparison.OrdinalIgnoreCase) ?? false;
			if(!expandWindow) {
				// Input 0 is skipped, since it is visible without expanding the window.
				for(int idx = 1; idx < _maxInputs; ++idx) { // index 0 will automatically check
					if(wcl != null && !string.IsNullOrEmpty(wcl.Source(idx))) {
						expandWindow = true;
						break;
					}
				}
			}
			// Expanding here runs after the first render, so ActualWidth and ActualHeight are
			// valid.
			if(expandWindow) {
				ResizeAndPositionWindow();
				_ = ToggleArrows();
			}
		}

		/// <summary>
		/// Sets the option per the clicked menu item
		/// </summary>
		/// <param name="input_index">Target input index</param>
		/// <param name="option">OptionMenu to change</param>
		private void SetAudioOption(int input_index, OptionMenuItem.MenuOption option) {
			if(wcl == null) {
				return;
			}
			InputOptions.SetAudioOption(wcl, input_index, option);
			// Every change is persisted at once, across the current input count.
			wcl.SaveSettings(_maxInputs);
		}

		/// <summary>
		/// Use everything to set a new source and store it in the settings
		/// </summary>
		/// <param name="input_index">Target input index</param>
		/// <param name="source_name">Source name to set, empty for none</param>
		private void SetSource(int input_index, string source_name) {
			if(input_index < 0 || input_index >= _camPreviews.Count) {
				return;
			}
			// Nothing is applied or saved unless the URI builds and the library is present.
			if(SourceNames.BuildSourceUri(source_name, out Uri? built_uri) && wcl != null) {
				// An empty source name stores null, so the preview shows nothing while the library
				// records the empty name as "none".
				_setSources[input_index] = (String.IsNullOrEmpty(source_name) == true ? null : built_uri);
				// A hidden window gets no Source here; the stored URI is applied when the tray
				// reopens it.
				if(IsVisible) {
					_camPreviews[input_index].Source = _setSources[input_index];
				}
				wcl.SetSource(input_index, source_name);
				_camPreviews[input_index].ToolTip = source_name;
				wcl.SaveSettings(_maxInputs);
			}
		}

		/// <summary>
		/// Hide the window when pin is disabled and window is deactivated
		/// </summary>
		/// <param name="sender">Event sender</param>
		/// <param name="e">Event parameters</param>
		private void WebCamUIMainWindow_Deactivated(object? sender, EventArgs e) {
			// An unpinned window hides as soon as it loses focus.
			if(PinUI == false) {
				Hide();
			}

			if(IsVisible == false) {
				// Clearing every Source stops all preview playback while nothing is on screen.
				_camPreviews.ForEach(m => m.Source = null);
			}
		}
		#endregion

		#region Protected properties
		/// <summary>
		/// Collapsed width of the window media
		/// </summary>
		public double WindowCollapsedWidth { 
			get { 
				return (double)GetValue(WindowCollapsedWidthProperty); 
			} 
			set {
				SetValue(WindowCollapsedWidthProperty, value);
			}
		}

		/// <summary>
		/// Flag to store if the window location is pinned in the Win10 Tool Tray
		/// </summary>
		public bool PinUI {
			get { return (bool)GetValue(PinUIProperty); }
			set {
				SetValue(PinUIProperty, value);
			}
		}
		#endregion

		#region Protected member data
		/// <summary>
		/// Webcam library access instance
		/// </summary>
		private readonly LibraryAccess wcl;
		/// <summary>
		/// Delegate to handle messages
		/// </summary>
		private HwndSourceHook? _hwndSourceHook;
		/// <summary>
		/// Current popup dialog
		/// </summary>
		private Popup? _currentPopup;
		/// <summary>
		/// Count of the available input sources
		/// </summary>
		private int _maxInputs = -1;
		/// <summary>
		/// Source menu controls from the window XAML
		/// </summary>
		private readonly List<Menu> _camRootMenus = [];
		/// <summary>
		/// Source controls from the window XAML
		/// </summary>
		private readonly List<MediaElement> _camPreviews = [];
		/// <summary>
		/// Built menu items for source
		/// </summary>
		private readonly Dictionary<int, Uri?> _setSources = [];
		/// <summary>
		/// Delegate to handle tray icon clicks
		/// </summary>
		private readonly LibraryAccess.TrayClicked _trayClickDelegate;
		/// <summary>
		/// System level protection
		/// </summary>
		private System.Threading.Mutex? _protectionMutex;
		/// <summary>
		/// Mutex acquisition flag
		/// </summary>
		private bool _mutexAcquired;
		/// <summary>
		/// True if the window is completely expanded
		/// </summary>
		private bool _windowExpanded;
		/// <summary>
		/// Arrow indicator for expanding the control
		/// </summary>
		private ToggleButton? _toggleArrows;
		/// <summary>
		/// Window location at the start of the expand/collapse action
		/// </summary>
		private WindowLocation _windowLocation;

		// Constant strings
		private const int MainWindowOffset = 5;
		private const string WindowToggleButtonString = "WindowToggleButton";
		private const double WindowExpandedWidth = 900;

		private const string NoneString = "None";
		private const string AllChannelsString = "All Channels";
		private const string Channels12String = "Channels 1,2";
		private const string Channels34String = "Channels 3,4";
		private const string Channels56String = "Channels 5,6";
		private const string Channels78String = "Channels 7,8";
		private const string AudioInfString = "-inf dB (mute)";
		private const string Audio0dBString = "+0dB (SMPTE level)";
		private const string Audio6dBString = "+6dB (EBU level)";
		private const string Audio10dBString = "+10dB";
		private const string Audio20dBString = "+20dB";
		private const string Video480pString = "480p30";
		private const string Video720pString = "720p30";
		private const string Video1080pString = "1080p30";
		private const string Video2160pString = "2160p30";
		private const string AudioString = "Audio";
		private const string AutomaticString = "Automatic";
		private const string AutomaticLevelsString = "Automatic Levels";
		private const string VideoString = "Video";
		#endregion

		#region Dependency properties
		public static readonly DependencyProperty WindowCollapsedWidthProperty = DependencyProperty.Register(
			"WindowCollapsedWidth",
			typeof(double), typeof(MainWindow),
			new PropertyMetadata(240.0)
		);

		public static readonly DependencyProperty PinUIProperty = DependencyProperty.Register(
			"PinUI",
			typeof(bool),
			typeof(MainWindow),
			new PropertyMetadata(false)
		);
		#endregion

		#region Native calls
		private static uint _taskbarCreatedEventId = 0;

		[DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		static extern uint RegisterWindowMessage(string lpString);
		#endregion
	} // End of class
} // End of namespace
