/*
 * Keeps a short, persisted history of paths the user picked, for binding to a list with an
 * optional Default entry, separators and a Browse entry. RecentPaths reads its queue and selected
 * index from a per-user XML element when constructed. It builds the displayed list on demand from
 * that queue. Choosing Browse opens a folder or file dialog whose result is enqueued, selected and
 * written back by Serialize. FormsWindow wraps the WPF main window handle so the WinForms folder
 * dialog can take it as owner. RecentPath is one entry whose flags mark the special rows.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System;
using System.ComponentModel;
using Framework.UI.Localization;

namespace Components.UI.Config
{
    public sealed class FormsWindow : System.Windows.Forms.IWin32Window
    {
        private IntPtr _handle;

        public FormsWindow(IntPtr handle)
        {
            _handle = handle;
        }

        IntPtr System.Windows.Forms.IWin32Window.Handle
        {
            get
            {
                return _handle;
            }
        }
    }

    public class RecentPaths : INotifyPropertyChanged
    {
        /// <summary>
        /// Held oldest first; LastPaths reverses it so the newest path is shown at the top.
        /// </summary>
        private Queue<RecentPath> _LastPaths = new Queue<RecentPath>();
        private RecentPath _SelectedPath;
        private string _SerializeName;
        private bool _HasDefaultItem;
        /// <summary>
        /// Applied only when a path is added through the browse dialog; entries loaded from XML are
        /// not trimmed.
        /// </summary>
        private int _NumberOfSavedRecentPaths = 5;
        /// <summary>
        /// One shared instance, so the same Default row appears in every list LastPaths builds and
        /// can be found by reference; the other special rows are new objects on each call.
        /// </summary>
        private RecentPath _DefaultItem = new RecentPath("Default") { IsDefault = true };

        private PathType _PathType = PathType.AllFiles;

        public RecentPaths(string serializeName, bool hasDefaultItem, PathType pathType = PathType.Images, int numberOfSavedRecentPaths = 5)
        {
            _PathType = pathType;
            _NumberOfSavedRecentPaths = numberOfSavedRecentPaths;
            _HasDefaultItem = hasDefaultItem;
            _SerializeName = serializeName;

            XElement xElem = UserHandler.GetUserHandler().GetXmlElement(SerializeElementName);
            int iSelectedIndex = -1;
            if (xElem != null)
            {
                // An item with no path attribute becomes an entry whose FullPath is null.
                xElem.Elements("path_item").ToList().ForEach(pathElement =>
                {
                    _LastPaths.Enqueue(new RecentPath(pathElement.Attribute("path")?.Value));
                });

                NotifyPropertyChanged("LastPaths");

                // Casting a missing attribute to string yields null, so TryParse fails and the
                // index becomes -1.
                if (Int32.TryParse((string)xElem.Attribute("selected_index"), out iSelectedIndex))
                {
                    // The index counts positions in the displayed list, the same list Serialize
                    // uses. With queue A,B,C and a default item, the list is
                    // C,B,A,separator,Default,separator,Browse, so index 4 selects Default. A
                    // Browse row is skipped because setting it would open a dialog.
                    if (iSelectedIndex < LastPaths.Count && iSelectedIndex >= 0)
                    {
                        if (!LastPaths[iSelectedIndex].IsBrowse)
                        {
                            SelectedPath = LastPaths[iSelectedIndex];
                        }
                    }
                }
                else
                {
                    iSelectedIndex = -1;
                }
            }
            else
            {
                NotifyPropertyChanged("LastPaths");
                NotifyPropertyChanged("SelectedPath");
            }

            // && binds tighter than ||, so this runs for any negative index, or for an
            // out-of-range index only when a default item exists. The loop can only match
            // _DefaultItem, which LastPaths includes only when hasDefaultItem is set.
            if (iSelectedIndex < 0 || iSelectedIndex >= LastPaths.Count && hasDefaultItem)
            {
                foreach (RecentPath path in LastPaths)
                {
                    if (path.IsDefault)
                    {
                        SelectedPath = path;
                        break;
                    }
                }
            }
        }

        public RecentPaths()
        {
        }

        /// <summary>
        /// Builds a new list on each read. With a default item and two saved paths it holds 6 rows:
        /// both paths, a separator, Default, a separator and Browse. With an empty queue the
        /// leading separator is left out.
        /// </summary>
        public List<RecentPath> LastPaths
        {
            get
            {
                if (_HasDefaultItem)
                {
                    return _LastPaths.Reverse().
                        Concat(_LastPaths.Count > 0 ? new RecentPath[] { new RecentPath() { IsSeparator = true },
                            _DefaultItem,
                            new RecentPath() { IsSeparator = true },
                            new RecentPath("Browse...") { IsBrowse = true } } :
                        new RecentPath[] { _DefaultItem,
                            new RecentPath() { IsSeparator = true },
                            new RecentPath("Browse...") { IsBrowse = true } }).ToList();
                }
                else
                {
                    return _LastPaths.Reverse().
                        Concat(_LastPaths.Count > 0 ? new RecentPath[] { new RecentPath() { IsSeparator = true },
                            new RecentPath("Browse...") { IsBrowse = true } } :
                        new RecentPath[] { new RecentPath("Browse...") { IsBrowse = true } }).ToList();
                }
            }
        }

        public RecentPath SelectedPath
        {
            get
            {
                return _SelectedPath;
            }

            // A null value or a separator changes nothing. Browse opens the dialog instead of
            // becoming the selection. Any other value is stored, announced and saved. There is no
            // equality check, so assigning the current value again still raises the events and
            // saves.
            set
            {
                if (value == null)
                {
                    return;
                }
             
                if (value.IsBrowse)
                {
                    OpenFileBrowser();
                    return;
                }
                else if (value.IsSeparator)
                {
                    return;
                }
                _SelectedPath = value;

                NotifyPropertyChanged("SelectedPath");

                if (SelectedPathChanged != null)
                {
                    SelectedPathChanged(this, EventArgs.Empty);
                }

                Serialize();
            }
        }

        /// <summary>
        /// Writes the selected position in the displayed list, then each queued path oldest first,
        /// matching the order in which the constructor re-enqueues them. Nothing is written when
        /// there is no serialize name.
        /// </summary>
        private void Serialize()
        {
            if (SerializeElementName != null)
            {
                XElement saveElement = new XElement(SerializeElementName);

                if (SelectedPath != null)
                {
                    // RecentPath does not override Equals, so IndexOf matches by reference. Only
                    // queue entries or _DefaultItem are found; any other object gives -1.
                    saveElement.SetAttributeValue("selected_index", LastPaths.IndexOf(SelectedPath));
                }

                _LastPaths.ToList().ForEach(pathItem =>
                {
                    // A null path is written as an item with no attribute, which reloads as a null
                    // path.
                    saveElement.Add(new XElement("path_item", pathItem.FullPath != null ? new XAttribute("path", pathItem.FullPath) : null));
                });

                UserHandler.GetUserHandler().SetXmlElement(saveElement, false);
            }
        }

        public enum PathType
        {
            Images,
            AllFiles,
            Everything,
            EverythingExcludingSystemDrive
        }

        private void OpenFileBrowser()
        {
            // The folder dialog is shown only when this main window handle is non-zero; otherwise
            // the call does nothing.
            var handle = new System.Windows.Interop.WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle;

            if (_PathType == PathType.Everything || _PathType == PathType.EverythingExcludingSystemDrive)
            {
                using (var dlg = new System.Windows.Forms.FolderBrowserDialog())
                {
                    dlg.RootFolder = System.Environment.SpecialFolder.Desktop;
                    dlg.Description = "Record Folder...";
                    if (handle != IntPtr.Zero)
                    {
                        if (dlg.ShowDialog(new FormsWindow(handle)) == System.Windows.Forms.DialogResult.OK)
                        {
                            if (System.IO.Directory.Exists(dlg.SelectedPath))
                            {
                                bool bDoNotAcceptPath = false;

                                // Compares drive roots. For example, D:\Rec against C:\Windows
                                // compares D:\ with C:\, so the folder is accepted.
                                if (_PathType == PathType.EverythingExcludingSystemDrive)
                                {
                                    //don't allow recording to the system drive!
                                    System.IO.DirectoryInfo selectedDir = new System.IO.DirectoryInfo(dlg.SelectedPath);
                                    System.IO.DirectoryInfo systemDir = new System.IO.DirectoryInfo(Environment.GetEnvironmentVariable("SystemRoot"));
                                   
                                    if (selectedDir.Root.FullName == systemDir.Root.FullName)
                                    {
                                        bDoNotAcceptPath = true;
                                        System.Windows.MessageBox.Show("Recording to the System Drive is not supported.");
                                    }
                                    
                                }

                                if (!bDoNotAcceptPath)
                                {
                                    RecentPath newRecentPath = new RecentPath(dlg.SelectedPath);
                                    // Adding a sixth path with the default cap of 5 dequeues the
                                    // oldest one, keeping five.
                                    _LastPaths.Enqueue(newRecentPath);

                                    while (_LastPaths.Count > _NumberOfSavedRecentPaths)
                                    {
                                        _LastPaths.Dequeue();
                                    }

                                    // The setter already notifies, raises SelectedPathChanged and
                                    // saves. The calls below repeat this, and they also run when
                                    // the folder is rejected, so both notifications are raised for
                                    // the unchanged selection.
                                    SelectedPath = newRecentPath;
                                }

                                NotifyPropertyChanged("LastPaths");
                                if (LastPathsChanged != null)
                                {
                                    LastPathsChanged(this, EventArgs.Empty);
                                }

                                NotifyPropertyChanged("SelectedPath");
                                if (SelectedPathChanged != null)
                                {
                                    SelectedPathChanged(this, EventArgs.Empty);
                                }

                                Serialize();
                            }
                        }
                        else
                        {
                            // On cancel, both properties are re-announced with their values
                            // unchanged.
                            NotifyPropertyChanged("LastPaths");
                            NotifyPropertyChanged("SelectedPath");
                        }
                    }

                }
            }
            else
            {
                // Images restricts the dialog to a fixed list of extensions; every other type uses
                // *.*.
                string fileTypes = (_PathType == PathType.Images) ? (@"*.3fr;*.arw;*.bay;*.bmq;*.bmp;*.cap;*.cine;*.cr2;*.crw;*.cs1;*.cut;*.dc2;*.dcr;*.dds;*.drf;*.dsc;*.dng;*.erf;*.exr;*.fff;*.g3;*.gif;*.hdr;*.ia;*.ico;*.iff;*.iiq;*.lbm;*.j2k;*.j2c;*.jp2;*.jpg;*.jif;*.jpeg;*.jpe;*.k25;*.kc2;*.kdc;*.koa;*.mdc;*.mef;*.mng;*.mos;*.mrw;*.nef;*.nrw;*.orf;*.pcd;*.pct;*.pcx;*.pic;*.pict;*.pbm;*.pef;*.pfm;*.pgm;*.png;*.ppm;*.psd;*.psdz;*.ptx;*.pxn;*.qtk;*.raf;*.ras;*.raw;*.rdc;*.rw2;*.rwz;*.sgi;*.sr2;*.srf;*.sti;*.tga;*.targa;*.tif;*.tiff;*.wap;*.wbmp;*.wbm;*.xbm" + "\0") : ("*.*");
                // Only the first chosen file is used, and only if it exists as a file. After
                // enqueueing and trimming as in the folder branch, it selects the new entry and
                // saves.
                Action<List<string>> fileList = (files) =>
                {
                    if (System.IO.File.Exists(files.First()))
                    {
                        RecentPath newRecentPath = new RecentPath(files.First());
                        _LastPaths.Enqueue(newRecentPath);

                        while (_LastPaths.Count > _NumberOfSavedRecentPaths)
                        {
                            _LastPaths.Dequeue();
                        }

                        SelectedPath = newRecentPath;
                        NotifyPropertyChanged("LastPaths");
                        NotifyPropertyChanged("SelectedPath");

                        NotifyPropertyChanged("LastPaths");
                        if (LastPathsChanged != null)
                        {
                            LastPathsChanged(this, EventArgs.Empty);
                        }

                        NotifyPropertyChanged("SelectedPath");
                        if (SelectedPathChanged != null)
                        {
                            SelectedPathChanged(this, EventArgs.Empty);
                        }


                        Serialize();
                    }
                };
                // Only re-raises both notifications, leaving the queue and selection untouched.
                Action ac = () =>
                {
                    NotifyPropertyChanged("LastPaths");
                    NotifyPropertyChanged("SelectedPath");
                };
                Win32OpenFileDialogUtil.ShowOpenFileDialog(LocalizedString.GetStringResource("SelectSingleFile"), null, "Media Files|" + fileTypes, false, fileList, ac, null);
            }
        }


        protected void NotifyPropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SelectedPathChanged;
        public event EventHandler LastPathsChanged;

        /// <summary>
        /// Prefixes the given name. An empty or null name yields null, which makes Serialize a
        /// no-op.
        /// </summary>
        private string SerializeElementName
        {
            get
            {
                if (!String.IsNullOrEmpty(_SerializeName))
                {
                    return "recent_paths_" + _SerializeName;
                }

                return null;
            }
        }
    }

    

    /// <summary>
    /// FullPath is fixed at construction. The Browse, Default and Separator flags take precedence
    /// over the path when the entry is displayed.
    /// </summary>
    public class RecentPath
    {
        private string _FullPath;

        public RecentPath(string path)
        {
            _FullPath = path;
        }  

        public RecentPath()
        {
        }

        public string FullPath
        {
            get
            {
                return _FullPath;
            }
        }

        public bool IsBrowse { get; set; }
        public bool IsDefault { get; set; }
        public bool IsSeparator { get; set; }

        /// <summary>
        /// Flags are checked in the order Browse, Default, Separator. An existing directory shows
        /// its full path; anything else shows only the file-name part, so C:\a\b.jpg shows as
        /// b.jpg.
        /// </summary>
        public override string ToString()
        {
            if (IsBrowse)
            {
                return "Browse...";
            }
            else if (IsDefault)
            {
                return "Default";
            }
            else if (IsSeparator)
            {
                return "";
            }
            else
            {
                if (System.IO.Directory.Exists(_FullPath))
                {
                    return _FullPath;
                }
                else
                {
                    return System.IO.Path.GetFileName(_FullPath);
                }
            }
        }

        /// <summary>
        /// An existing directory that is a drive root, or sits directly under one, is shown in full
        /// (D:\Media stays D:\Media). A deeper directory is shortened to its root, a \~\ marker and
        /// its own name. A non-directory shows only its file name.
        /// </summary>
        public string TruncatedPath
        {
            get
            {
                if (IsBrowse)
                {
                    return "Browse...";
                }
                else if (IsDefault)
                {
                    return "Default";
                }
                else if (IsSeparator)
                {
                    return "";
                }
                else
                {

                    if (System.IO.Directory.Exists(_FullPath))
                    {
                        System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(_FullPath);

                        if ((dirInfo.Root.FullName == dirInfo.FullName) ||
                            (dirInfo.Parent != null && dirInfo.Root.FullName == dirInfo.Parent.FullName))
                        {
                            return _FullPath;
                        }
                        else
                        {
                            return string.Format("{0}\\~\\{1}", dirInfo.Root, dirInfo.Name);
                        }
                    }
                    else
                    {
                        return System.IO.Path.GetFileName(_FullPath);
                    }
                }
            }
        }
    }
}
