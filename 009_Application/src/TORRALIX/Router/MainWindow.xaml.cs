using Application.TORRALIX.Router.Controls;
using Application.TORRALIX.Router.Models;
using Application.TORRALIX.Router.Serialization;
using Components.UI.Controls;
using Components.UI.Controls.NdiSourceControl;
using Components.UI.Controls.Utilities;
using Framework.UI;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using static Application.TORRALIX.Router.Properties.Settings;

namespace Application.TORRALIX.Router
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window, INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Name of the system-wide event that every launch opens; a second launch sets it to ask
		/// the running copy to come forward.
		/// </summary>
		private const string _uniqueEventName = "ApplicationNdiRouterUI";
		/// <summary>
		/// Created before the mutex check, so a duplicate launch and the running copy both open the
		/// same named event.
		/// </summary>
		private readonly EventWaitHandle _eventWaitHandle;
		/// <summary>
		/// Set to null once Dispose has run, so later calls skip the mutex block.
		/// </summary>
		private Mutex _instanceMutex = null;
		/// <summary>
		/// True only when this process created and owns the mutex; Dispose calls ReleaseMutex only
		/// in that case, because releasing a mutex it does not own throws.
		/// </summary>
		private bool _mutexAcquired = false;
		/// <summary>
		/// Main settings file; Load and SaveRouterSettings fall back to it when they are given no
		/// path.
		/// </summary>
		private readonly string _serializationPath = string.Empty;
		private bool _editMode;
		/// <summary>
		/// Raised only while the input popup's DataContext is assigned, so
		/// OnSourceComboSelectedItemChangedEvent ignores a source change raised during that
		/// assignment.
		/// </summary>
		private bool _ignoreEvent;
		/// <summary>
		/// Set by the constructor from the command line; readonly, so it cannot change after
		/// construction.
		/// </summary>
		private readonly bool _isAutoRun = false;
		private bool _isDisposed = false;

		/// <summary>
		/// When true, clicks on inputs, outputs and presets open their property popups instead of
		/// routing or using presets; PropertyChanged is raised only when the value really changes.
		/// </summary>
		public bool EditMode
		{
			get => _editMode;
			set
			{
				if (_editMode == value) return;
				_editMode = value;
				NotifyPropertyChanged(nameof(EditMode));
			}
		}

		/// <summary>
		/// Replacing the whole collection, as LoadRouterSettings does, raises PropertyChanged so
		/// bindings move to the new instance; adds and removes are reported by the collection
		/// itself.
		/// </summary>
		public ObservableCollection<RouterOutputModel> RouterOutputModels
		{
			get => _routerOutputModels;
			set
			{
				if (_routerOutputModels == value) return;
				_routerOutputModels = value;
				NotifyPropertyChanged(nameof(RouterOutputModels));
			}
		}

		public ObservableCollection<RouterInputModel> RouterInputModels
		{
			get => _routerInputModels;
			set
			{
				if (_routerInputModels == value) return;
				_routerInputModels = value;
				NotifyPropertyChanged(nameof(RouterInputModels));
			}
		}

		public ObservableCollection<RouterPresetModel> RouterPresetModels
		{
			get => _routerPresetModels;
			set
			{
				if (_routerPresetModels == value) return;
				_routerPresetModels = value;
				NotifyPropertyChanged(nameof(RouterPresetModels));
			}
		}

		/// <summary>
		/// Popups that are open now, kept up to date by the callbacks registered in
		/// HandlePopupActions.
		/// </summary>
		private readonly List<Popup> _openedPopups = new List<Popup>();

		private ObservableCollection<RouterInputModel> _routerInputModels = new ObservableCollection<RouterInputModel>();
		private ObservableCollection<RouterOutputModel> _routerOutputModels = new ObservableCollection<RouterOutputModel>();
		private ObservableCollection<RouterPresetModel> _routerPresetModels = new ObservableCollection<RouterPresetModel>();
		/// <summary>
		/// The last loaded or saved settings; LoadRouterSettings replaces it with the deserialized
		/// result, which can be null.
		/// </summary>
		private SerializationModel _serializationModel = new SerializationModel();

		/// <summary>
		/// The order is needed: single-instance check, registry check, settings load, argument
		/// scan, event hook-up, InitializeComponent, then the preview, so the models exist before
		/// the bindings are built.
		/// </summary>
		public MainWindow(List<string> cmdLineArgs)
		{
			//
			// Launch only one instance.
			//
			_eventWaitHandle = new EventWaitHandle(false, EventResetMode.AutoReset, _uniqueEventName);
			// true asks for initial ownership, and the out value tells whether it was granted,
			// which happens only when no other process holds the name; the Global prefix makes the
			// name visible across sessions.
			_instanceMutex = new Mutex(true, @"Global\NDIRouter", out _mutexAcquired);
			if (!_mutexAcquired)
			{
				// Set unique event to bring focus to already running process
				_eventWaitHandle.Set();
				// Construction stops here, so this window never builds its controls or loads
				// settings.
				Close();
				return;
			}

			// AutoReset means each Set wakes one WaitOne, so every duplicate launch restores the
			// window once; the work goes through the Dispatcher because WPF windows can only be
			// touched on the UI thread.
			Task.Run(() =>
			{
				while (_eventWaitHandle.WaitOne())
				{
					_ = System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
					{
						// The window is found through Application.Current.MainWindow rather than
						// through this object.
						MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
						mainWindow.WindowState = WindowState.Normal;
						mainWindow.Show();
						mainWindow.Activate();
						mainWindow.Focus();
					}));
				}
			});

			//
			// Registry Key Check
			//
			int? singleMachine = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\NDI\Permissions", "app.router", 1) as int?;
			// GetValue returns the default 1 when the value is missing and null when the key is
			// missing; a value that is not an int also becomes null through as int?. Only an
			// integer other than 1 disables the application.
			if (singleMachine != null)
			{
				if (singleMachine != 1)
				{
					_ = MessageBox.Show("This application is disabled.\n\nPlease contact your administrator.");

					// Construction ends here, so the mutex is disposed before the window closes.
					_instanceMutex.Dispose();

					Close();
					return;
				}
			}

			// Registers the popup open and close callbacks under this window's hash code.
			HandlePopupActions();

			_serializationPath = Utilities.GetSerializationPath();
			// Defaults are built when the file is missing, cannot be deserialized, or holds no
			// inputs, outputs or presets; with a missing file LoadRouterSettings is not called at
			// all.
			if (!File.Exists(_serializationPath) || !LoadRouterSettings())
				PopulateRouterModels();

			// Any argument equal to /autorun after trimming, in any letter case, starts the window
			// minimized; for example " /AutoRun " matches.
			for (int i = 0; i < cmdLineArgs.Count; i++)
			{
				if (cmdLineArgs[i].Trim().Equals("/autorun", StringComparison.CurrentCultureIgnoreCase))
				{
					_isAutoRun = true;
				}
			}

			// Hooked after loading because loading replaces the output models; a preset load hooks
			// them again.
			HandleRoutingNameChangedEvent();

			InitializeComponent();

			if (_isAutoRun)
			{
				WindowState = WindowState.Minimized;
			}
			else
			{
				WindowState = WindowState.Normal;
			}

			// Starts the preview on the first input marked selected in the loaded settings, if
			// there is one.
			RouterInputModel? first = RouterInputModels.FirstOrDefault(x => x.IsSelected);
			if (first != null)
				SetVideoPreview(first.SourceItem);
		}

		/// <summary>
		/// Dispose(false) skips the output models but still releases the mutex and the event
		/// handle.
		/// </summary>
		~MainWindow()
		{
			Dispose(false);
		}

		#region Router file management

		/// <summary>
		/// An empty filePath means the main settings file. Before the output collection is
		/// replaced, each live routing pointer is moved into the static RouterOutputInstances map
		/// with its routing name and cleared on its old model; whatever is still in the map after
		/// deserialization is destroyed.
		/// </summary>
		private bool LoadRouterSettings(string filePath = "", bool loadingPreset = false)
		{
			if (!string.IsNullOrEmpty(_serializationPath) && string.IsNullOrEmpty(filePath))
				filePath = _serializationPath;

			if (_serializationModel == null)
				_serializationModel = new SerializationModel();

			for (int i = 0; i < _routerOutputModels.Count; ++i)
			{
				RouterController? routerController = _routerOutputModels[i].RouterController;
				if (routerController != null && routerController.RoutingInstancePtr != IntPtr.Zero)
				{
					RouterOutputModel.RouterOutputInstances.Add(routerController.RoutingInstancePtr, _routerOutputModels[i].RoutingName);
					routerController.RoutingInstancePtr = IntPtr.Zero;
				}
			}

			// The flag passes the preset case on to ResetAll before the old model is replaced.
			_serializationModel.ResetAll(loadingPreset);
			bool complete = true;

			// A null result leaves every collection as it was, and the method then returns false.
			_serializationModel = Serializer.Deserialize<SerializationModel>(filePath);
			if (_serializationModel != null)
			{
				// Each collection is replaced only when the file holds it, so a file without
				// outputs, for example, keeps the current outputs.
				if (_serializationModel.RouterInputModels != null)
					RouterInputModels = _serializationModel.RouterInputModels;

				if (_serializationModel.RouterOutputModels != null)
					RouterOutputModels = _serializationModel.RouterOutputModels;

				// A preset load keeps the current preset buttons, so loading a preset never
				// changes the preset list.
				if (!loadingPreset)
				{
					if (_serializationModel.RouterPresetModels != null)
						RouterPresetModels = _serializationModel.RouterPresetModels;
				}

				// Returning false here means there are no sources, destinations or presets at all.
				// The constructor then calls PopulateRouterModels, which appends defaults to the
				// collections just assigned. On a preset load the check uses the current preset
				// collection, and the caller discards the result.
				if (_routerInputModels.Count == 0 &&
					_routerOutputModels.Count == 0 &&
					_routerPresetModels.Count == 0)
				{
					// Test to see if we don't have any input models, if not create the default models,
					// so something is in the preview UI list.
					complete = false;
				}
			}

			// If we still have unassigned NDIRouting instances, we free them off.
			foreach (KeyValuePair<IntPtr, string> kvp in RouterOutputModel.RouterOutputInstances)
			{
				// Zero pointers are skipped; every other pointer left unclaimed is passed to
				// routing_destroy.
				if (kvp.Key != IntPtr.Zero)
					NewTek.NDIlib.routing_destroy(kvp.Key);
			}

			// The map is static and shared, so it is emptied for the next load.
			RouterOutputModel.RouterOutputInstances.Clear();

			// True only when deserialization produced a model and at least one of the three
			// collections has items.
			return _serializationModel != null && complete;
		}

		/// <summary>
		/// Removing before adding leaves exactly one subscription on each output, however often
		/// this runs.
		/// </summary>
		private void HandleRoutingNameChangedEvent()
		{
			for (int i = 0; i < _routerOutputModels.Count; ++i)
			{
				_routerOutputModels[i].OnRoutingNameChanged -= OnRoutingNameChanged;
				_routerOutputModels[i].OnRoutingNameChanged += OnRoutingNameChanged;
			}
		}

		/// <summary>
		/// An empty filePath means the main settings file. On a preset save RouterPresetModels is
		/// not assigned, so the file gets whatever preset list the model already holds.
		/// </summary>
		private void SaveRouterSettings(string filePath = "", bool savingPreset = false)
		{
			if (!string.IsNullOrEmpty(_serializationPath) && string.IsNullOrEmpty(filePath))
				filePath = _serializationPath;

			if (_serializationModel == null)
				_serializationModel = new SerializationModel();

			// The live collections are assigned, not copies, so the model keeps pointing at the
			// collections the UI edits.
			_serializationModel.RouterInputModels = _routerInputModels;
			_serializationModel.RouterOutputModels = _routerOutputModels;

			if (!savingPreset)
			{
				_serializationModel.RouterPresetModels = _routerPresetModels;
			}

			Serializer.Serialize(_serializationModel, filePath);
		}

		#endregion

		#region Utilities

		private void PopulateRouterModels()
		{
			// New items are numbered after the last one a loaded file holds, as the add buttons do, so
			// indexes and routing names stay unique when an item was removed.
			for (int i = _routerInputModels.Count; i < Default.NumInputs; ++i)
			{
				// Example: loaded inputs with indexes 0, 1 and 3 and NumInputs 5 give i = 3, a new
				// Index 4, then i = 4, a new Index 5. When a collection already has
				// Default.NumInputs items or more, nothing is added.
				RouterInputModel input = new RouterInputModel(i == 0 ? 0 : _routerInputModels[i - 1].Index + 1);
				_routerInputModels.Add(input);
			}

			for (int i = _routerOutputModels.Count; i < Default.NumOutputs; ++i)
			{
				RouterOutputModel output = new RouterOutputModel(i == 0 ? 0 : _routerOutputModels[i - 1].Index + 1);
				_routerOutputModels.Add(output);
			}

			for (int i = _routerPresetModels.Count; i < Default.NumPresets; ++i)
			{
				RouterPresetModel preset = new RouterPresetModel(i == 0 ? 0 : _routerPresetModels[i - 1].Index + 1);
				_routerPresetModels.Add(preset);
			}
		}

		/// <summary>
		/// Each callback is registered under this window's GetHashCode as its key.
		/// </summary>
		protected void HandlePopupActions()
		{
			// Store these, just incase we need an event to mark the
			// state of a popup within a framework element that uses them
			// in the future.
			PopupHelper.ListOfActions2PerformWhenIsOpened.Add(
				GetHashCode(),
				delegate (Popup popup)
				{
					_openedPopups.Add(popup);
				}
			);

			PopupHelper.ListOfActions2PerformWhenIsClosed.Add(
				GetHashCode(),
				delegate (Popup popup, bool mouse)
				{
					// RemoveAll drops every entry for that popup, even if it was added more than
					// once.
					if (_openedPopups.Contains(popup))
					{
						_ = _openedPopups.RemoveAll((p) => p == popup);
					}
				}
			);
		}

		private static bool BuildSourceUri(string machineName, string sourceName, out Uri? builtUri)
		{
			bool created = Uri.TryCreate(
				string.Format("ndi:///{0}/{1}?low_quality=true&video=true&audio=false&rgb=true&newtek",
				WebUtility.UrlEncode(machineName), WebUtility.UrlEncode(sourceName)),
				UriKind.Absolute, out builtUri);

			return created;
		}

		/// <summary>
		/// Splits "MACHINE (Source)" into its two parts. Example: "PC1 (Cam 2)" gives index 4 and
		/// last 10, so name is "PC1" and subName is "Cam 2". Without a '(' or a final ')' the whole
		/// text becomes name and subName stays empty. Any exception, such as a null ndiName, leaves
		/// both parts empty.
		/// </summary>
		private static void ParseNDISourceName(string ndiName, out string name, out string subName)
		{
			subName = string.Empty;
			try
			{
				int index = ndiName.IndexOf('(');
				int last = ndiName.EndsWith(")") ? ndiName.Length - 1 : -1;
				if (index >= 0 && last >= 0 && last >= index)
				{
					name = ndiName[0..index].Trim();
					subName = ndiName[(index + 1)..last];
				}
				else
				{
					name = ndiName;
				}
			}
			catch
			{
				name = subName = string.Empty;
			}
		}

		private void SetVideoPreview(SourceItem? sourceItem)
		{
			// A null item sends the text "None" through the same parsing as a real source name.
			UpdateVideoPreview(sourceItem?.FullName ?? "None");
		}

		private void SetVideoPreview(RouterOutputModel? routerOutputModel)
		{
			UpdateVideoPreview(routerOutputModel?.SelectedSource ?? "None");
		}

		private void UpdateVideoPreview(string? previewSourceName)
		{
			// An empty name, an empty machine part or a failed URI leaves the current preview
			// unchanged.
			if (string.IsNullOrEmpty(previewSourceName)) return;

			ParseNDISourceName(previewSourceName, out string? machineName, out string? sourceName);
			if (string.IsNullOrEmpty(machineName)) return;

			bool response = BuildSourceUri(machineName, sourceName, out Uri? sourceUri);
			if (response)
			{
				VideoPreviewMediaElement.Source = sourceUri;
				// The tooltip shows the full name as given, before it was split.
				VideoPreviewMediaElement.ToolTip = previewSourceName;
			}
		}

		/// <summary>
		/// Routes the input to every selected output. The preview then shows the last selected
		/// output in collection order or, when no output is selected, the input itself.
		/// </summary>
		private void SetInputRouterMapping(RouterInputModel routerInputModel)
		{
			// Update all selected outputs.
			List<RouterOutputModel> routerOutputModels = _routerOutputModels.Where(x => x.IsSelected).ToList();
			UpdateRoutingMapping(routerOutputModels, routerInputModel);
			if (routerOutputModels.Count > 0)
				SetVideoPreview(routerOutputModels.Last());
			else
				SetVideoPreview(routerInputModel.SourceItem);
		}

		/// <summary>
		/// A null output is skipped; otherwise its routed source is refreshed and the studio
		/// monitor button is pointed at it.
		/// </summary>
		private void UpdateRoutedSource(RouterOutputModel routerOutputModel)
		{
			if (routerOutputModel != null)
			{
				routerOutputModel.UpdateRouterSelectedSource();
				OpenInStudioMonitorButton.DataContext = routerOutputModel;
			}
		}

		/// <summary>
		/// With several outputs, the studio monitor button ends up on the last one in the list.
		/// </summary>
		private void UpdateRoutingMapping(List<RouterOutputModel> routerOutputModels, RouterInputModel routerInputModel)
		{
			foreach (RouterOutputModel output in routerOutputModels)
			{
				output.RouterInputModel = routerInputModel;
				UpdateRoutedSource(output);
			}
		}

		/// <summary>
		/// This returns false for a sender that is not a TextBox, and for any case-insensitive
		/// match with the routing name of another output; the output being edited may keep its
		/// own name.
		/// </summary>
		protected bool ValidateNDIRouterOutputNames(FrameworkElement srcElement)
		{
			if (srcElement is not TextBox textBox)
			{
				return false;
			}

			foreach (RouterOutputModel output in _routerOutputModels)
			{
				// The edited output is found by reference through DataContext; for example
				// renaming an output to "out 2" fails when another output is named "Out 2".
				if (output != textBox.DataContext && string.Equals(textBox.Text, output.RoutingName, StringComparison.OrdinalIgnoreCase))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Json.NET serializes the whole model into the clipboard format named
		/// RouterDataOject.Name; a context menu whose DataContext is not a RouterBaseModel yields
		/// null.
		/// </summary>
		private static DataObject? GetDataObject(ContextMenu contextMenu)
		{
			if (contextMenu.DataContext is RouterBaseModel routerItem)
			{
				RouterDataOject routerDataObject = new RouterDataOject()
				{
					RouterStyleDataJsonString = JsonConvert.SerializeObject(routerItem)
				};

				// The JSON text itself goes on the clipboard, which takes strings across processes.
				DataObject _dataObject = new DataObject(RouterDataOject.Name, routerDataObject.RouterStyleDataJsonString);
				return _dataObject;
			}

			return null;
		}

		/// <summary>
		/// Copies only the look (font, colours, size checkboxes, italic, underline) from rhs to
		/// lhs; index, names and routing stay as they were. The decoration collection is assigned,
		/// not cloned.
		/// </summary>
		private static void CopyButtonStyle(RouterBaseModel lhs, RouterBaseModel rhs)
		{
			lhs.FontSize = rhs.FontSize;
			lhs.FontStyle = rhs.FontStyle;
			lhs.FontWeight = rhs.FontWeight;

			lhs.ForegroundColor = rhs.ForegroundColor;
			lhs.BackgroundColor = rhs.BackgroundColor;

			lhs.IsBoldChecked = rhs.IsBoldChecked;

			lhs.IsFontLargeSizeChecked = rhs.IsFontLargeSizeChecked;
			lhs.IsFontMediumSizeChecked = rhs.IsFontMediumSizeChecked;
			lhs.IsFontSmallSizeChecked = rhs.IsFontSmallSizeChecked;

			lhs.IsFontStyleItalic = rhs.IsFontStyleItalic;

			lhs.IsTextDecorationUnderline = rhs.IsTextDecorationUnderline;
			lhs.TextDecorationCollection = rhs.TextDecorationCollection;
		}

		#endregion

		#region Event Callbacks

		/// <summary>
		/// Keeps the studio monitor button on the output whose routing name just changed.
		/// </summary>
		private void OnRoutingNameChanged(object sender, EventArgs e)
		{
			if (sender is RouterOutputModel routerOutput)
				OpenInStudioMonitorButton.DataContext = routerOutput;
		}

		/// <summary>
		/// A button label is written to its source on focus loss whatever it contains, unlike
		/// routing names, which are checked first; focus is then cleared.
		/// </summary>
		private void OnButtonLabelLostFocus(object sender, RoutedEventArgs e)
		{
			if (sender is not FrameworkElement textBox) return;

			BindingExpression bindingExpression = BindingOperations.GetBindingExpression(textBox, TextBox.TextProperty);
			if (bindingExpression == null) return;

			bindingExpression.UpdateSource();

			Keyboard.ClearFocus();
		}

		/// <summary>
		/// Tab commits non-empty text and reloads the bound value for empty text. Enter calls
		/// UpdateTarget, which reloads the text box from the bound value.
		/// </summary>
		private void OnButtonLabelPreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (sender is not TextBox textBox) return;

			BindingExpression bindingExpression = BindingOperations.GetBindingExpression(textBox, TextBox.TextProperty);
			if (bindingExpression == null) return;

			if (e.Key == Key.Tab)
			{
				if (!string.IsNullOrEmpty(textBox.Text))
					bindingExpression.UpdateSource();
				else bindingExpression.UpdateTarget();
			}
			if (e.Key == Key.Enter)
			{
				bindingExpression.UpdateTarget();
			}
		}

		/// <summary>
		/// In normal mode the mixed marks on all inputs are cleared before the clicked input is
		/// routed to the selected outputs.
		/// </summary>
		private void OnInputRadioButtonClick(object sender, RoutedEventArgs e)
		{
			if (sender is not RadioButton radioButton) return;

			if (EditMode)
			{
				InputButtonPropertiesPopup.PlacementTarget = radioButton;
				InputButtonPropertiesPopup.IsOpen = true;
			}
			else
			{
				_routerInputModels.ForEach(c => { if (c != null) c.IsMixedState = false; });
				if (radioButton.DataContext is RouterInputModel routerInputModel)
				{
					SetInputRouterMapping(routerInputModel);
				}
			}
		}

		private void OnSourceComboSelectedItemChangedEvent(object sender, object e)
		{
			if (sender is not SourceCombo sourceCombo) return;

			if (!_ignoreEvent)
			{
				RouterInputModel? routerInputModel = InputButtonPropertiesPopup.DataContext as RouterInputModel;
				// "None" comes as null and clears the input's source.
				if (routerInputModel != null)
				{
					// A null SourceItem, which is what "None" arrives as, clears the input's
					// source.
					routerInputModel.SourceItem = e as SourceItem;
				}
				// The routing is applied again only when the edited input is selected, so the
				// outputs follow its new source.
				if (routerInputModel != null && routerInputModel.IsSelected)
				{
					SetInputRouterMapping(routerInputModel);
				}
			}
		}

		/// <summary>
		/// Edit mode toggles the output popup. In normal mode, with more than one output selected,
		/// the inputs feeding them are marked mixed if they differ; with at most one selected, the
		/// clicked output's input is selected and its routing refreshed.
		/// </summary>
		private void OnRouterListViewItemMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (sender is not ListViewItem item) return;

			if (EditMode)
			{
				OutputButtonPropertiesPopup.PlacementTarget = item;
				OutputButtonPropertiesPopup.IsOpen = !OutputButtonPropertiesPopup.IsOpen;
			}
			else
			{
				if (item.DataContext is not RouterOutputModel routerOutputModel) return;
				List<RouterOutputModel> routerOutputModels = _routerOutputModels.Where(x => x != null && x.IsSelected).ToList();
				int numSelected = routerOutputModels.Count;
				if (numSelected > 1)
				{
					if (routerOutputModel.RouterInputModel != null)
					{
						if (routerOutputModel.RouterInputModel.IsMixedState)
						{
							// Clicking an output whose input is mixed clears both the input's
							// mixed mark and its selection.
							routerOutputModel.RouterInputModel.IsMixedState = routerOutputModel.RouterInputModel.IsSelected = false;
						}
					}

					// Example: selected outputs fed by inputs 0, 0 and 2 are not all equal, so
					// inputs 0 and 2 get the mixed mark; null entries are skipped by the ForEach.
					List<RouterInputModel> selectedRouterInputs = _routerOutputModels.Where(x => x != null && x.IsSelected).Select(x => x.RouterInputModel).ToList();
					if (!selectedRouterInputs.All((o) => o == selectedRouterInputs.First()))
					{
						selectedRouterInputs.ForEach(c => { if (c != null) c.IsMixedState = true; });
					}
				}
				else
				{
					if (routerOutputModel.RouterInputModel == null)
						routerOutputModel.RouterInputModel = _routerInputModels.Count > 0 ? _routerInputModels[0] : null;
					else
					{
						// The output's input is replaced by the input in _routerInputModels with
						// the same Index, so IsSelected is set on the object held in the bound
						// list.
						foreach (RouterInputModel input in _routerInputModels)
						{
							if (input != null && routerOutputModel.RouterInputModel.Index == input.Index)
							{
								routerOutputModel.RouterInputModel = input;
								break;
							}
						}
					}

					if (routerOutputModel.RouterInputModel == null) return;

					// When the input is not mixed it is selected; otherwise all mixed marks are
					// cleared and the first selected output's input is selected instead.
					if (!routerOutputModel.RouterInputModel.IsMixedState)
					{
						routerOutputModel.RouterInputModel.IsSelected = true;
						UpdateRoutedSource(routerOutputModel);
					}
					else
					{
						_routerInputModels.ForEach(c => { if (c != null) c.IsMixedState = false; });
						RouterOutputModel? selectedRouterOutput = _routerOutputModels.FirstOrDefault(x => x != null && x.IsSelected);
						if (selectedRouterOutput != null)
						{
							if (selectedRouterOutput.RouterInputModel != null)
							{
								selectedRouterOutput.RouterInputModel.IsSelected = true;
								UpdateRoutedSource(selectedRouterOutput);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// With the store button checked, the click saves the current routing into that preset's
		/// file and unchecks the button, so each store is a single action. Otherwise an existing
		/// preset file is loaded and a missing one does nothing. Errors are written to Trace.
		/// </summary>
		private void OnRouterPresetButtonClick(object sender, RoutedEventArgs e)
		{
			if (sender is not Button presetButton) return;

			if (EditMode)
			{
				PresetButtonPropertiesPopup.PlacementTarget = presetButton;
				PresetButtonPropertiesPopup.IsOpen = true;
			}
			else
			{
				if (presetButton.DataContext is not RouterPresetModel presetModel) return;

				try
				{
					string presetPath = Utilities.GetPresetFilePath(presetModel.Index);
					if (string.IsNullOrEmpty(presetPath)) return;

					// A null IsChecked counts as checked, so it stores.
					if (PresetStoreButton.IsChecked ?? true)
					{
						SaveRouterSettings(presetPath, true);
						PresetStoreButton.IsChecked = false;
					}
					else if (File.Exists(presetPath))
					{
						// The result is ignored, so an empty preset file does not add default
						// items here.
						_ = LoadRouterSettings(presetPath, true);
						// Loading replaced the output models, so the rename handler is hooked onto
						// the new ones.
						HandleRoutingNameChangedEvent();
					}
				}
				catch (Exception exc)
				{
					Trace.WriteLine(exc.Message, "Loading or Saving of the preset configuration failed!");
				}
			}
		}

		private void OnInputButtonPropertiesPopupOpened(object sender, EventArgs e)
		{
			if (sender is not Popup popup) return;
			if (popup.PlacementTarget is not RadioButton sourceButton) return;

			// The popup binds to the model of the button it was opened on.
			if (sourceButton.DataContext is RouterInputModel routerInputModel)
			{
				_ignoreEvent = true;
				popup.DataContext = routerInputModel;
				_ignoreEvent = false;
			}
		}

		private void OnOutputButtonPropertiesPopupOpened(object sender, EventArgs e)
		{
			if (sender is not Popup popup) return;
			if (popup.PlacementTarget is not ListViewItem listVieItem) return;

			if (listVieItem.DataContext is RouterOutputModel routerOutputModel)
			{
				popup.DataContext = routerOutputModel;
			}
		}

		private void OnPresetButtonPropertiesPopupOpened(object sender, EventArgs e)
		{
			if (sender is not Popup popup) return;
			if (popup.PlacementTarget is not Button presetButton) return;

			if (presetButton.DataContext is RouterPresetModel routerPresetModel)
			{
				popup.DataContext = routerPresetModel;
			}
		}

		private void OnPropertiesPopupClosed(object sender, EventArgs e)
		{
			if (sender is not Popup popup) return;

			// Clearing the context on close means the next opening sets it again from its
			// placement target.
			if (popup.DataContext != null)
				popup.DataContext = null;
		}

		private void AddInputButton_Click(object sender, RoutedEventArgs e)
		{
			if (sender is not Button addButton) return;
			// New Index is the last item's Index plus one, not Count; for example with indexes 0,
			// 2 and 3 left after a removal, the new input gets 4, where Count would give a second
			// 3.
			if (_routerInputModels.Count >= Default.MaxNumRoutedOutputs) return;

			int index = _routerInputModels.Count;
			if (index == 0)
			{
				RouterInputModel newInput = new RouterInputModel(index);
				_routerInputModels.Add(newInput);
				return;
			}

			int lastIndex = _routerInputModels[index - 1].Index;
			RouterInputModel input = new RouterInputModel(lastIndex + 1);
			_routerInputModels.Add(input);
		}

		private void RemoveInputButton_Click(object sender, RoutedEventArgs e)
		{
			if (sender is not Button removeButton) return;

			if (removeButton.DataContext is RouterInputModel dataContext)
				_ = _routerInputModels.Remove(dataContext);

			// Handled stops the click from bubbling on to parent elements.
			e.Handled = true;
		}

		private void OnDestination_Clicked(object sender, MouseButtonEventArgs e)
		{
			if (sender is FrameworkElement element)
			{
				if (element.DataContext is RouterOutputModel routerOutputModel)
				{
					// The preview shows the source this destination carries now.
					SetVideoPreview(routerOutputModel);
				}
			}
		}

		private void AddOutputButton_Click(object sender, RoutedEventArgs e)
		{
			if (sender is not Button addButton) return;
			if (_routerOutputModels.Count >= Default.MaxNumRoutedOutputs) return;

			int index = _routerOutputModels.Count;
			// Same numbering rule as the add input button: last Index plus one, or 0 when the list
			// is empty.
			int newIndex = index == 0 ? index : (_routerOutputModels[index - 1].Index) + 1;
			RouterOutputModel output = new RouterOutputModel(newIndex);
			_routerOutputModels.Add(output);
		}

		private void RemoveOutputButton_Click(object sender, RoutedEventArgs e)
		{
			if (sender is not Button removeButton) return;

			if (removeButton.DataContext is RouterOutputModel dataContext)
			{
				// The output's routing is destroyed before its model leaves the list.
				dataContext.DestroyRouting();
				_ = _routerOutputModels.Remove(dataContext);
			}

			e.Handled = true;
		}

		private void AddPresetButton_Click(object sender, RoutedEventArgs e)
		{
			if (sender is not Button addButton) return;
			if (_routerPresetModels.Count >= Default.MaxNumRoutedOutputs) return;

			// Numbered like inputs and outputs: last Index plus one, or 0 when the list is empty.
			int index = _routerPresetModels.Count;
			if (index == 0)
			{
				RouterPresetModel newPreset = new RouterPresetModel(index);
				_routerPresetModels.Add(newPreset);
				return;
			}

			int lastIndex = _routerPresetModels[index - 1].Index;
			RouterPresetModel preset = new RouterPresetModel(lastIndex + 1);
			_routerPresetModels.Add(preset);
		}

		private void RemovePresetButton_Click(object sender, RoutedEventArgs e)
		{
			if (sender is not Button removeButton) return;

			if (removeButton.DataContext is RouterPresetModel dataContext)
				_ = _routerPresetModels.Remove(dataContext);

			e.Handled = true;
		}

		private void WindowTitlebar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Lets the window be dragged by its custom title bar; DragMove needs the left button
			// held down, which this handler guarantees.
			DragMove();
		}

		private void WindowMinimize_Clicked(object sender, RoutedEventArgs e)
		{
			// Only a normal-sized window is minimized here; a maximized one is left as it is.
			if (WindowState == WindowState.Normal)
				WindowState = WindowState.Minimized;
		}

		private void WindowClose_Clicked(object sender, RoutedEventArgs e)
		{
			// Closing saves the settings (OnClosed) before Dispose, which disposes every
			// destination model.
			Close();
			Dispose();
		}

		/// <summary>
		/// However the window closes, the settings are saved.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			SaveRouterSettings();
			base.OnClosed(e);
		}

		public void OnHelpClicked(object sender, RoutedEventArgs e)
		{
			NDIHelpLauncher helpLaucher = new NDIHelpLauncher();
			// Opens the help topic for this window.
			helpLaucher.HelpClicked("/TORRALIXRouterLearnButton");
		}

		/// <summary>
		/// Tab commits the routing name only when it is non-empty and unique among outputs,
		/// otherwise it reloads the bound value; focus is dropped either way. Enter reloads the
		/// bound value.
		/// </summary>
		private void NDIRoutingNameEditModeKeyPress(object sender, KeyEventArgs e)
		{
			if (sender is not TextBox textBox) return;

			BindingExpression bindingExpression = BindingOperations.GetBindingExpression(textBox, TextBox.TextProperty);
			if (bindingExpression == null) return;

			if (e.Key == Key.Tab)
			{
				if (ValidateNDIRouterOutputNames(textBox) && !string.IsNullOrEmpty(textBox.Text))
					bindingExpression.UpdateSource();
				else bindingExpression.UpdateTarget();

				Keyboard.ClearFocus();
			}
			if (e.Key == Key.Enter)
			{
				bindingExpression.UpdateTarget();
			}
		}

		/// <summary>
		/// The same check as on Tab; focus is cleared only when the name is committed.
		/// </summary>
		private void NDIRoutingNameEditModeLostFocus(object sender, RoutedEventArgs e)
		{
			if (sender is not TextBox textBox) return;

			bool _valid = ValidateNDIRouterOutputNames(textBox);

			BindingExpression bindingExpression = BindingOperations.GetBindingExpression(textBox, TextBox.TextProperty);
			if (bindingExpression == null) return;

			if (_valid && !string.IsNullOrEmpty(textBox.Text))
			{
				bindingExpression.UpdateSource();
				Keyboard.ClearFocus();
			}
			else bindingExpression.UpdateTarget();
		}

		private void OnRouterItemEditMenuClick(object sender, RoutedEventArgs e)
		{
			if (sender is not MenuItem) return;

			// The MenuItem's ContextMenu parent tells which element the menu was opened on.
			ContextMenu? parent = Utilities.GetVisualParent<ContextMenu>(sender as DependencyObject);
			if (parent == null || parent.PlacementTarget == null)
				return;

			//
			// OnRouterItemEditMenuClick can by a Button, ListViewItem or RadioButton.
			//
			RouterRadioButton? _radioButton = parent.PlacementTarget as RouterRadioButton;
			if (_radioButton != null)
			{
				// Only radio buttons in the "Inputs" group open the input popup; any other radio
				// button does nothing.
				if (_radioButton.GroupName == "Inputs")
				{
					InputButtonPropertiesPopup.PlacementTarget = _radioButton;
					InputButtonPropertiesPopup.IsOpen = true;
				}
				return;
			}

			Button? _button = parent.PlacementTarget as Button;
			if (_button != null)
			{
				PresetButtonPropertiesPopup.PlacementTarget = _button;
				PresetButtonPropertiesPopup.IsOpen = true;
				return;
			}

			ListViewItem? _listViewItem = parent.PlacementTarget as ListViewItem;
			if (_listViewItem != null)
			{
				// The output popup toggles, as it does when an output is clicked in edit mode.
				OutputButtonPropertiesPopup.PlacementTarget = _listViewItem;
				OutputButtonPropertiesPopup.IsOpen = !OutputButtonPropertiesPopup.IsOpen;
				return;
			}
		}

		/// <summary>
		/// Starts the studio monitor with one argument in the form "MACHINE (routing name)", the
		/// same form ParseNDISourceName splits; any failure to start is swallowed.
		/// </summary>
		private void OpenInStudioMonitorButton_Click(object sender, RoutedEventArgs e)
		{
			if (sender is not Button openInStudioMonitorButton) return;
			if (openInStudioMonitorButton.DataContext is not RouterOutputModel routerOutput) return;

			string routingName = routerOutput.RoutingName;
			if (string.IsNullOrEmpty(routingName)) return;

			try
			{
				Process? studioMonitor = new Process
				{
					StartInfo = new ProcessStartInfo(Utilities.STUDIO_MONITOR_PATH)
					{
						CreateNoWindow = false,
						UseShellExecute = false
					}
				};
				studioMonitor.StartInfo.ArgumentList.Add(string.Format("{0} ({1})", Utilities.FindMachineName(), routingName));
				studioMonitor.Start();
			}
			catch { }
		}

		/// <summary>
		/// Copy Style is disabled when several outputs are selected and the menu is on an output;
		/// Paste is enabled only when the clipboard holds the router format.
		/// </summary>
		private void OnRouterContextMenuOpened(object sender, RoutedEventArgs e)
		{
			if (sender is not ContextMenu contextMenu) return;
			if (contextMenu.PlacementTarget == null) return;

			List<RouterOutputModel> routerOutputModels = _routerOutputModels.Where(x => x != null && x.IsSelected).ToList();
			bool isMultiSelect = (routerOutputModels.Count > 1) && (contextMenu.PlacementTarget is ListViewItem);
			foreach (object item in contextMenu.Items)
			{
				if (item is MenuItem menuItem)
				{
					if (menuItem.Name == "RouterButtonCopyStyleMenuItem")
					{
						menuItem.IsEnabled = !isMultiSelect;
					}
					else if (menuItem.Name == "RouterButtonPasteMenuItem")
					{
						menuItem.IsEnabled = Clipboard.ContainsData(RouterDataOject.Name);
					}
				}
			}
		}

		private void OnCopyCommandExecuted(object sender, RoutedEventArgs e)
		{
			if (sender is not MenuItem menuItem) return;

			ContextMenu? contextMenu = Utilities.GetVisualParent<ContextMenu>(menuItem);
			if (contextMenu == null) return;

			DataObject? dataObject = GetDataObject(contextMenu);
			if (dataObject == null || !dataObject.GetDataPresent(RouterDataOject.Name)) return;

			// SetDataObject with copy false does not keep the data on the clipboard after the
			// application exits; clipboard errors, such as another process holding it, are
			// swallowed.
			Clipboard.Clear();
			try
			{
				Clipboard.SetDataObject(dataObject, false);
			}
			catch { }
		}

		/// <summary>
		/// The pasted JSON is read as a RouterBaseModel whatever kind of item was copied, and only
		/// its style is applied. With several outputs selected and the menu on an output, every
		/// selected output gets it; otherwise only the item the menu belongs to.
		/// </summary>
		private void OnPasteCommandExecuted(object sender, RoutedEventArgs e)
		{
			if (sender is not MenuItem menuItem) return;

			ContextMenu? contextMenu = Utilities.GetVisualParent<ContextMenu>(menuItem);
			if (contextMenu == null) return;
			if (contextMenu.DataContext is not RouterBaseModel routerItem) return;

			if (!Clipboard.ContainsData(RouterDataOject.Name)) return;

			// Anything other than a string under the router format gives null and nothing is
			// pasted.
			RouterDataOject? routerDataObject = Clipboard.GetData(RouterDataOject.Name) is string json ? new RouterDataOject { RouterStyleDataJsonString = json } : null;
			if (routerDataObject == null) return;
			if (!string.IsNullOrEmpty(routerDataObject.RouterStyleDataJsonString))
			{
				RouterBaseModel? pastedRouterItem = JsonConvert.DeserializeObject<RouterBaseModel>(routerDataObject.RouterStyleDataJsonString);
				if (pastedRouterItem != null)
				{
					List<RouterOutputModel> routerOutputModels = _routerOutputModels.Where(x => x != null && x.IsSelected).ToList();
					bool isMultiSelect = (routerOutputModels.Count > 1) && (contextMenu.PlacementTarget is ListViewItem);
					if (isMultiSelect)
					{
						foreach (RouterOutputModel output in _routerOutputModels)
						{
							if (output.IsSelected)
							{
								CopyButtonStyle(output, pastedRouterItem);
							}
						}
					}
					else
					{
						CopyButtonStyle(routerItem, pastedRouterItem);
					}
				}
			}
		}

		private void OnRouterListViewItemPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Stops the list from acting on the right button press, so a multi-selection survives
			// for the context menu.
			e.Handled = true;
		}

		private void OnTextColorPickerSwatchPopupOpened(object sender, EventArgs e)
		{
			if (sender is not ColorPicker colorPicker) return;

			RouterBaseModel? dataContext = colorPicker.DataContext as RouterBaseModel;
			// The swatch opens showing the item's current text colour.
			if (dataContext != null)
				colorPicker.ForceSelection(dataContext.ForegroundColor);
		}

		private void OnBackgroundColorPickerSwatchPopupOpened(object sender, EventArgs e)
		{
			if (sender is not ColorPicker colorPicker) return;

			RouterBaseModel? dataContext = colorPicker.DataContext as RouterBaseModel;
			// The swatch opens showing the item's current background colour.
			if (dataContext != null)
				colorPicker.ForceSelection(dataContext.BackgroundColor);
		}

		private void OnRouterRadioButtonMouseEnter(object sender, MouseEventArgs e)
		{
			if (sender is not RouterRadioButton routerRadioButton) return;

			// On hover, DestinationLabels is rebuilt from the labels of every output whose input
			// has the same Index as this one.
			if (routerRadioButton.DataContext is RouterInputModel routerInputModel)
			{
				routerInputModel.DestinationLabels.Clear();
				foreach (RouterOutputModel output in _routerOutputModels)
				{
					RouterInputModel? linkedInputModel = output.RouterInputModel;
					if (linkedInputModel != null &&
						linkedInputModel.Index == routerInputModel.Index)
					{
						routerInputModel.DestinationLabels.Add(output.Label);
					}
				}
			}
		}

		private void OnInputButtonTextColorSelected(object sender, EventArgs e)
		{
			if (sender is not ColorPicker colorPicker) return;

			RouterInputModel? dataContext = colorPicker.DataContext as RouterInputModel;
			// Each colour handler writes the picked colour to the popup's model only when it is of
			// the expected type.
			if (dataContext != null)
				dataContext.ForegroundColor = colorPicker.ColorPicked;
		}

		private void OnInputButtonBackgroundColorSelected(object sender, EventArgs e)
		{
			if (sender is not ColorPicker colorPicker) return;

			RouterInputModel? dataContext = colorPicker.DataContext as RouterInputModel;
			if (dataContext != null)
				dataContext.BackgroundColor = colorPicker.ColorPicked;
		}

		private void InputButtonPropertiesPopupCloseButton_Click(object sender, RoutedEventArgs e)
		{
			InputButtonPropertiesPopup.IsOpen = false;
		}

		private void OnOutputButtonTextColorSelected(object sender, EventArgs e)
		{
			if (sender is not ColorPicker colorPicker) return;

			RouterOutputModel? dataContext = colorPicker.DataContext as RouterOutputModel;
			if (dataContext != null)
				dataContext.ForegroundColor = colorPicker.ColorPicked;
		}

		private void OnOutputButtonBackgroundColorSelected(object sender, EventArgs e)
		{
			if (sender is not ColorPicker colorPicker) return;

			RouterOutputModel? dataContext = colorPicker.DataContext as RouterOutputModel;
			if (dataContext != null)
				dataContext.BackgroundColor = colorPicker.ColorPicked;
		}

		private void OutputButtonPropertiesPopupCloseButton_Click(object sender, RoutedEventArgs e)
		{
			OutputButtonPropertiesPopup.IsOpen = false;
		}

		private void OnPresetButtonTextColorSelected(object sender, EventArgs e)
		{
			if (sender is not ColorPicker colorPicker) return;

			RouterPresetModel? dataContext = colorPicker.DataContext as RouterPresetModel;
			if (dataContext != null)
				dataContext.ForegroundColor = colorPicker.ColorPicked;
		}

		private void OnPresetButtonBackgroundColorSelected(object sender, EventArgs e)
		{
			if (sender is not ColorPicker colorPicker) return;

			RouterPresetModel? dataContext = colorPicker.DataContext as RouterPresetModel;
			if (dataContext != null)
				dataContext.BackgroundColor = colorPicker.ColorPicked;
		}

		private void PresetButtonPropertiesPopupCloseButton_Click(object sender, RoutedEventArgs e)
		{
			PresetButtonPropertiesPopup.IsOpen = false;
		}

		#endregion

		public event PropertyChangedEventHandler? PropertyChanged;

		protected void NotifyPropertyChanged(string info)
		{
			// Raised by the EditMode and collection setters so bindings refresh.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
		}

		public void Dispose()
		{
			// The finalizer is suppressed because cleanup has now run.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Runs once, guarded by _isDisposed. With disposing true each output model is disposed,
		/// which ends its routing; in both paths the mutex is released if owned, then closed and
		/// disposed along with the event handle.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!_isDisposed)
			{
				if (disposing)
				{
					// We still haven't destroyed our NDI Routing instances
					// and will do so now
					foreach (RouterOutputModel _routerOutput in _routerOutputModels)
					{
						_routerOutput.Dispose();
					}
				}

				if (_instanceMutex != null)
				{
					if (_mutexAcquired)
					{
						_instanceMutex.ReleaseMutex();
						_mutexAcquired = false;
					}

					_instanceMutex.Close();
					_instanceMutex.Dispose();
				}

				if (_eventWaitHandle != null)
					_eventWaitHandle.Dispose();

				_instanceMutex = null;
				_isDisposed = true;
			}
		}
	}
}
