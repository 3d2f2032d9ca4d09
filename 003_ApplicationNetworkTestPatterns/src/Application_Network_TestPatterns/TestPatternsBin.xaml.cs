/*
 * Shows test-pattern previews in a list, filtered by SDR or HDR mode, and remembers the last
 * selection for each mode. AddTexture decodes a pattern's PNG preview and queues it onto the UI
 * thread into m_surfaces. Every change to that collection rebuilds the filtered, name-sorted
 * ItemsSource and reselects the stored pattern for the current mode. Selecting an item raises
 * ImageSourceChanged and then SelectionChanged, and the bin's own SelectionChanged handler saves
 * the name under the current mode's setting. Deleting only acts on user-imported patterns and
 * their files.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using TestPatternsCLR;

namespace Application_Network_TestPatterns
{
    public sealed class TestPatternsBin : ContentControl
    {
        private IEnumerable<PatternImageSource> m_filteredSurfaces;
        /// <summary>
        /// Read from settings on each access rather than cached, so they return the most recently
        /// saved name.
        /// </summary>
        private string m_lastSelectedSDRPattern => Settings.LAST_SELECTED_SDR_PATTERN.GetValue();
        private string m_lastSelectedHDRPattern => Settings.LAST_SELECTED_HDR_PATTERN.GetValue();
        private bool m_isHDR = false;
        public bool IsHDR
        {
            // The mode is stored and the list refiltered before reselecting, so the item being
            // selected is already in the new ItemsSource.
            set
            {
                m_isHDR = value;
                Settings.LAST_SELECTED_MODE.SetValue(value ? 1 : 0);
                Update();

                if (value)
                    SetSelectedByName(m_lastSelectedHDRPattern);
                else
                    SetSelectedByName(m_lastSelectedSDRPattern);
            }
            get => m_isHDR;
        }

        private readonly CustomListBox m_listBox = new CustomListBox();
        private readonly ObservableCollection<PatternImageSource> m_surfaces = new ObservableCollection<PatternImageSource>();

        public event System.EventHandler<TestPattern> SelectionChanged;
        public event System.EventHandler<PatternImageSource> ImageSourceChanged;

        public TestPatternsBin()
        {
            Content = m_listBox;
            m_listBox.Deleted += Pattern_Deleted;
            // A null selection resets the index to -1 without raising events; otherwise the image
            // event fires before the pattern event.
            m_listBox.SelectionChanged += (s, e) =>
            {
                var patternSource = m_listBox.SelectedItem as PatternImageSource;
                if (patternSource == null)
                {
                    m_listBox.SelectedIndex = -1;
                }
                else
                {
                    ImageSourceChanged?.Invoke(this, patternSource);
                    SelectionChanged?.Invoke(s, patternSource.Pattern);
                }
            };

            // Restored straight into the field, bypassing the IsHDR setter, so construction
            // neither writes the setting nor selects in the empty list.
            m_isHDR = Settings.LAST_SELECTED_MODE.GetValue() != 0;
            // Because SetSelectedByName selects through the list, its automatic reselections also
            // reach this handler and are saved.
            SelectionChanged += TestPatternsBin_SelectionChanged;
            m_surfaces.CollectionChanged += Surfaces_CollectionChanged;
        }

        private void TestPatternsBin_SelectionChanged(object sender, TestPattern e)
        {
            if (IsHDR)
            {
                Settings.LAST_SELECTED_HDR_PATTERN.SetValue(e.Name);
            }
            else
            {
                Settings.LAST_SELECTED_SDR_PATTERN.SetValue(e.Name);
            }
        }

        /// <summary>
        /// Removing from m_surfaces first triggers a refilter and reselection through
        /// Surfaces_CollectionChanged. File errors are swallowed, so the first failing step ends
        /// the sequence without reporting.
        /// </summary>
        private void Pattern_Deleted(object sender, PatternImageSource e)
        {
            // Only imported patterns have files of their own to delete.
            if (!e.Pattern.IsUserImage)
            {
                return;
            }

            m_surfaces.Remove(e);
            try
            {
                e.Pattern.Dispose();
                if (File.Exists(e.Pattern.Metadata.AlphaPath))
                {
                    File.Delete(e.Pattern.Metadata.AlphaPath);
                }
                File.Delete(e.Pattern.Metadata.FullPath);
                File.Delete(e.Pattern.Metadata.PreviewPath);
                // The companion XML file shares the full image path, with its extension changed to
                // .xml.
                File.Delete(Path.ChangeExtension(e.Pattern.Metadata.FullPath, ".xml"));
            }
            catch
            {
            }
        }

        private void Surfaces_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            Update();

            if (m_isHDR)
                SetSelectedByName(m_lastSelectedHDRPattern);
            else
                SetSelectedByName(m_lastSelectedSDRPattern);
        }
        /// <summary>
        /// HDR mode shows only Y216-format patterns and SDR mode shows all others, each ordered by
        /// Name. The query is lazy and is evaluated when the list reads it. Dispatcher.Invoke lets
        /// callers on other threads set ItemsSource, but it blocks until the UI thread has done so.
        /// </summary>
        private void Update()
        {
            m_filteredSurfaces = IsHDR
                                 ? m_surfaces.Where(x => x.Pattern.IsY216Format).OrderBy(x => x.Name)
                                 : m_surfaces.Where(x => !x.Pattern.IsY216Format).OrderBy(x => x.Name);

            Dispatcher.Invoke(() =>
            {
                m_listBox.ItemsSource = m_filteredSurfaces;
            });
        }

        /// <summary>
        /// Matches DisplayName case-insensitively among patterns of the current mode and takes the
        /// last match, so for "Ramp" and "RAMP" a search for "ramp" selects whichever was added
        /// later. With no match, index 0 is selected. Runs at Input priority on the UI thread.
        /// </summary>
        public void SetSelectedByName(string name)
        {
            Dispatcher.Invoke(() =>
            {
                var item = m_surfaces
                    .Where(x => (IsHDR ? x.Pattern.IsY216Format
                                      : !x.Pattern.IsY216Format)
                                 && x.DisplayName?.ToLowerInvariant() == name?.ToLowerInvariant())
                    .LastOrDefault();

                if (item != null)
                {
                    m_listBox.SelectedItem = item;
                    m_listBox.ScrollIntoView(item);
                }
                else
                {
                    m_listBox.SelectedIndex = 0;
                }
            }, System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// Decoding runs on the caller's thread; only the add is queued, and InvokeAsync is not
        /// awaited, so the pattern can appear after this method returns. An empty preview gives a
        /// null Source.
        /// </summary>
        public void AddTexture(TestPattern pattern)
        {
            var bitmap = LoadImage(pattern.GetPreviewAsPNG());
            _ = Dispatcher.InvokeAsync(() =>
            {
                var patternSource = new PatternImageSource()
                {
                    Source = bitmap,
                    Pattern = pattern
                };
                m_surfaces.Add(patternSource);
            });
        }

        /// <summary>
        /// Returns null for missing or empty data. OnLoad caching reads the whole stream inside
        /// EndInit, so the image stays valid after the using block disposes the stream. Freeze lets
        /// the image be used from the UI thread even though it was built elsewhere.
        /// </summary>
        static BitmapImage LoadImage(byte[] imageData)
        {
            if (imageData == null || imageData.Length == 0) return null;
            var image = new BitmapImage();
            using (var mem = new MemoryStream(imageData))
            {
                mem.Position = 0;
                image.BeginInit();
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = null;
                image.StreamSource = mem;
                image.EndInit();
                image.Freeze();

                return image;
            }
        }
    }
}
