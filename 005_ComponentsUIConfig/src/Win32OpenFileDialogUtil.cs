using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using System.IO;

using Framework.UI;
using Framework.UI.Graphics;
using Framework.UI.UnifiedDisplayManager;
using Microsoft.Win32;

namespace Components.UI.Config
{
    public static class Win32OpenFileDialogUtil
    {
        /// <summary>
        /// The two start positions sit one eighth into the primary display and differ by one pixel;
        /// the dialogs alternate between them.
        /// </summary>
        static Win32OpenFileDialogUtil()
        {
            // Ensure that the window position does not alternate between the top left corner of the display and somewhere just
            //   inside that.  Instead, the window will only open into one of those two positions. It's an odd problem that only
            //   exhibits on inexpicable matters of chance and timing.
            if (Framework.UI.UnifiedDisplayManager.DisplayManager.CanUseUdm && Framework.UI.UnifiedDisplayManager.DisplayManager.GetPrimaryDisplay != null)
            {
                Framework.UI.UnifiedDisplayManager.Display primaryDisplay = Framework.UI.UnifiedDisplayManager.DisplayManager.GetPrimaryDisplay;
                _positionA = new Point((primaryDisplay.GetCurrentBounds.Width / 8), (primaryDisplay.GetCurrentBounds.Height / 8));
                _positionB = new Point(_positionA.X + 1, _positionA.Y + 1);
            }
            else
            {
                Framework.UI.Graphics.Display primaryDisplay = Framework.UI.Graphics.DisplayManager.PrimaryDisplay;
                _positionA = new Point((primaryDisplay.WorkingArea.Width / 8), (primaryDisplay.WorkingArea.Height / 8));
                _positionB = new Point(_positionA.X + 1, _positionA.Y + 1);
            }
        }

        private static Action _actionCancel; //For Cancel button press.
        private static bool _useMultiSelect;
        private static Action<List<string>> _actionOK; //For OK button press, with the selected file names.
        private static string _title;
        private static string _initialDirectory;
        private static string _filter;
        private static System.Windows.Point _positionA;
        private static System.Windows.Point _positionB;
        private static Boolean _toggle = false;
        /// <summary>
        /// Guards against a second dialog while one is open; it is reset only once showOfd
        /// finishes, and it is public so callers can check it.
        /// </summary>
        public static bool IsGetOpenFileNameAlreadyOpened = false;

        public static void ShowOpenFileDialog(string title, string initialDirectory, string filter,
            bool useMultiSelect, Action<List<string>> actionOK, Action actionCancel, Window owner = null)
        {
            if (IsGetOpenFileNameAlreadyOpened)
            {
                return;
            }//For lazy users who clicked more than once or dup events received.
            //a modal wrapper for dialog, it needs to be continuous due to the checking of thread in window message loop.
            _title = title;
            _filter = filter;
            _actionOK = actionOK;
            _actionCancel = actionCancel;
            _useMultiSelect = useMultiSelect;
            _initialDirectory = initialDirectory;
            IsGetOpenFileNameAlreadyOpened = true;
            // Since it's modal now, and we don't want it to be blocking its parent and the main thread, 
            //  create an invisible top-level window
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                System.Windows.Window tWind = new Window();
                tWind.Opacity = 0;
                tWind.Topmost = true;
                tWind.ShowInTaskbar = false;
                tWind.AllowsTransparency = true;
                tWind.WindowStyle = WindowStyle.None;
                tWind.WindowStartupLocation = WindowStartupLocation.Manual;
                
                if (owner != null)
                {
                    tWind.Owner = owner;
                }
                // Ensure that the window position does not alternate between the top left corner of the display and somewhere just
                //   inside that.  Instead, the window will only open into one of those two positions. It's an odd problem that only
                //   exhibits on inexpicable matters of chance and timing.
                if( _toggle)
                {
                    tWind.Top = _positionA.Y;
                    tWind.Left = _positionA.X;
                    _toggle = !_toggle;
                }
                else
                {
                    tWind.Top = _positionB.Y;
                    tWind.Left = _positionB.X;
                    _toggle = !_toggle;
                }
                    
                tWind.Loaded += tWind_Loaded; // Does the rest in the method below
                tWind.ShowDialog();
            }));
        }

        /// <summary>
        /// Unlike ShowOpenFileDialog this shows the dialog synchronously on the calling thread and
        /// never closes owner.
        /// </summary>
        public static void ShowOpenFileDialogX(string title, string initialDirectory, string filter,
            bool useMultiSelect, Action<List<string>> actionOK, Action actionCancel, Window owner)
        {
            if (IsGetOpenFileNameAlreadyOpened)
            {
                return;
            }//For lazy users who clicked more than once or dup events received.
            //a modal wrapper for dialog, it needs to be continuous due to the checking of thread in window message loop.
            _title = title;
            _filter = filter;
            _actionOK = actionOK;
            _actionCancel = actionCancel;
            _useMultiSelect = useMultiSelect;
            _initialDirectory = initialDirectory;

            IsGetOpenFileNameAlreadyOpened = true;
            showOfd(owner, false);
        }

        private static void showOfd(Window parent = null, bool closeParent = true)
        {
            Microsoft.Win32.OpenFileDialog ofd = new OpenFileDialog();
             // Replace any NuLL char occurrences in the filter with pipe for OpenFileDialog's use
            string internalFilter = _filter;
            // Callers may separate filter parts with NUL; they become the '|' OpenFileDialog
            // expects, and trailing pipes are dropped so the string does not end in an empty pair.
            if (_filter.Contains('\0'))
            {
                internalFilter = _filter.Replace('\0', '|');

                // This check was added because the Export file dialog is where we pass in a half-formatted filter where the end characters
                // are "*." such that we specifically want the blank extension type option to appear on the lefthand list of extensions.
                // If we didn't do this check, we would end up removing the pipe '|' wildcard character that we specifically added here: "TC Pro Sub Files (hls)\0*hls"
                if (internalFilter.EndsWith("|"))
                {
                    internalFilter = internalFilter.TrimEnd('|');
                }
            }
            ofd.Multiselect = _useMultiSelect;
            ofd.Filter = internalFilter; // "xml files (*.xml)|*.xml"
            ofd.Title = _title;
            ofd.InitialDirectory = _initialDirectory;
            // The literal "MyComputer" enum name means no initial folder; a non-empty path that is
            // missing raises a notification and is cleared.
            if (ofd.InitialDirectory == Environment.SpecialFolder.MyComputer.ToString())
            {
                ofd.InitialDirectory = "";
            }
            else if (ofd.InitialDirectory.Any() && !Directory.Exists(ofd.InitialDirectory))
            {
                string toastMessage = "Path " + _initialDirectory + " expected but unavailable!";
                NotificationSystem.Instance.AddMessage(toastMessage, PriorityLevel.Medium, false, false);
                ofd.InitialDirectory = "";
            }

            ofd.ShowReadOnly = false;
            ofd.FilterIndex = 0;
            ofd.DereferenceLinks = true;
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;

            bool? dialogResult = ofd.ShowDialog(parent);

            if(dialogResult.HasValue && dialogResult.Value)
            {
                _actionOK?.Invoke(ofd.FileNames.ToList<string>());
            }
            else
            {
                _actionCancel?.Invoke();
            }
            // Cleared after the callbacks run, so a callback that opens another dialog is ignored.
            IsGetOpenFileNameAlreadyOpened = false;

            if (closeParent)
            {
                parent?.Close();
            }
        }

        private static void tWind_Loaded(object sender, RoutedEventArgs e)
        {
            // Need to delay execution here or the new file dialog will render offscreen differently from the provided 
            //   left/top attributes in some intermittent scenario. There's possibly a networking delay involved on 
            //   servers holding test data, which only matters when referencing path files on remote servers, which was
            //   an application crash worth fixing. DO NOT REMOVE THIS DISPATCHER FUNCTION!!!
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                // The hidden host window is closed after the dialog returns.
                showOfd(sender as Window, true);
            }));
        }
    }
}
