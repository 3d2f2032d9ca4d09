/*
 * Gives bin items a thumbnail image on a single background thread. Each Thumbnail queues itself
 * with the ThumbnailGenerator singleton, and the worker thread takes items in turn and sets their
 * IconImageSource. Sources are tried in this order: the shared cache, the item's own render, a
 * thumbnail stored in an alternate data stream, a still image tied to the file, a stock audio
 * icon, and finally an external generator process that writes into the alternate stream. Found
 * images are cached by file name in a fixed-size dictionary shared by the whole process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Framework.UI.BinItems;
using Alternate_Data_Streams;

namespace Framework.UI
{
    /// <summary>
    /// Created with a file name, it enqueues itself at once; the generator later sets
    /// IconImageSource, which raises PropertyChanged for bindings.
    /// </summary>
    public class Thumbnail : IThumbnail, INotifyPropertyChanged
    {
        private ImageSource _iconImageSource;
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _isCached = true;
        private string _filename = string.Empty;
        private string _thumbnailFile = string.Empty;
        private string _toolTipText = string.Empty;

        /// <summary>
        /// Does not enqueue anything; an item built this way gets no thumbnail unless it is passed
        /// to Add later.
        /// </summary>
        public Thumbnail() { }
        public Thumbnail(string filename, bool isCached = true)
        {
            Filename = filename;
            _isCached = isCached;
            ThumbnailGenerator.Add(this);
        }

        public string Filename { get { return _filename; } set { if (value != _filename) { _filename = value; NotifyPropertyChanged("Filename"); } } }
        /// <summary>
        /// Reads and writes the same field as Filename, so the generator's key is the file name.
        /// </summary>
        public string ThumbnailFile { get { return _filename; } set { if (value != _filename) { _filename = value; NotifyPropertyChanged("Filename"); } } }
        public ImageSource IconImageSource { get { return _iconImageSource; } set { if (value != _iconImageSource) { _iconImageSource = value; NotifyPropertyChanged("IconImageSource"); } } }
        public bool CacheThumbnails { get { return true; } }
        public bool HasCustomRender { get { return false; } }
        public bool CustomRender(int xres, int yres) { return false; }

        private void NotifyPropertyChanged(String info) { if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(info)); } }
    }

    public class ThumbnailGenerator : IDisposable
    {
        /// <summary>
        /// The cache keeps up to 333 images. Scaling uses only the 210 width; the 118 height is
        /// passed only to CustomRender.
        /// </summary>
        private const int MAX_IMAGE_CACHE = 333;
        private const int ICON_X_RES = 210;
        private const int ICON_Y_RES = 118;

        /// <summary>
        /// The external thumbnail helper is expected in the same folder as this assembly.
        /// </summary>
        static string generatorExePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Application.ThumbnailGenerator.x64.exe");

        /// <summary>
        /// Static, so every generator and the legacy entry point share one cache keyed by file
        /// path.
        /// </summary>
        static FixedSizeConcurrentDictionary<string, ImageSource> _cachedImages;

        /// <summary>
        /// Set by the Application.Exit handler; the worker loop checks it only between items.
        /// </summary>
        bool exit;
        bool isDisposed;
        private static ThumbnailGenerator m_instance = null;
        private static object m_InstanceCreationLock = new object();
        private static ImageSource audioImageSource = null;
        private static ImageSource fadeImageSource = null;

        /// <summary>
        /// Double-checked locking creates exactly one generator and therefore one worker thread.
        /// </summary>
        public static ThumbnailGenerator Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (m_InstanceCreationLock)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new ThumbnailGenerator();
                        }
                    }
                }
                return m_instance;
            }
        }

        static ThumbnailGenerator()
        {
            _cachedImages = new FixedSizeConcurrentDictionary<string, ImageSource>(MAX_IMAGE_CACHE);
        }

        /// <summary>
        /// A BlockingCollection backed by its default queue, so items are handled first in, first
        /// out, and Take blocks until an item arrives.
        /// </summary>
        System.Collections.Concurrent.BlockingCollection<IThumbnail> _binThumbnalItems = new System.Collections.Concurrent.BlockingCollection<IThumbnail>();

        private ThumbnailGenerator()
        {
            Framework.UI.NetUtilities.BeginInvokeIfNecessary(() =>
            {
                Application.Current.Exit += (a, b) =>
                {
                    exit = true;
                };
            });

            // A background thread does not keep the process alive after the main window closes.
            var t = new System.Threading.Thread(Thread)
            {
                IsBackground = true,
                Name = "UI:BinThumbnailGeneratorThread",
            };
            t.Start();
        }

        ~ThumbnailGenerator()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the shared cache and the queue; the worker loop ends when Take then throws
        /// ObjectDisposedException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }
            if (disposing)
            {
                _cachedImages.Dispose();
                _binThumbnalItems.Dispose();
            }
            isDisposed = true;
        }

        /// <summary>
        /// Ignores items without a file name; the first call creates the singleton and starts its
        /// thread.
        /// </summary>
        public static bool Add(IThumbnail dataItem)
        {
            if (dataItem == null || string.IsNullOrEmpty(dataItem.ThumbnailFile))
                return false;

            return Instance.Enqueue(dataItem);
        }

        /// <summary>
        /// Runs only the still, audio and external steps, without the cache, custom render or
        /// stream lookup. It returns null for an empty or missing file or a width below 1.
        /// </summary>
        public static async System.Threading.Tasks.Task<ImageSource> GenerateThumbnail_DontUseMe_LegacyAsync(string filename, int width)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename) || width < 1)
            {
                return null;
            }

            // A full path with no trailing backslash keeps the extension checks and the helper
            // arguments consistent.
            string cleanedPath = Path.GetFullPath(filename).TrimEnd('\\');

            ImageSource thumbnail = await Instance.GenerateStillThumbnailAsync(cleanedPath, width);
            if (thumbnail == null)
                thumbnail = Instance.GenerateAudioThumbnail(cleanedPath, width);
            if (thumbnail == null)
                thumbnail = await Instance.GenerateExternalAsync(cleanedPath, width);

            if (thumbnail != null)
                thumbnail.Freeze();

            return thumbnail;
        }

        public bool Enqueue(IThumbnail dataItem)
        {
            if (dataItem == null || string.IsNullOrEmpty(dataItem.ThumbnailFile))
                return false;

            try
            {
                // Contains scans the pending items, so an item already waiting is not queued a
                // second time.
                if (!_binThumbnalItems.Contains(dataItem))
                    _binThumbnalItems.Add(dataItem);
            }
            catch (OperationCanceledException)
            {
                // After CompleteAdding, later Add calls throw InvalidOperationException, which the
                // general catch turns into false.
                _binThumbnalItems.CompleteAdding();
                return false;
            }
            catch
            {
                return false;
            }

            return true;
        }

        private void Thread(object state)
        {
            // Both stock images are loaded once on this thread and frozen so any thread may use
            // them.
            audioImageSource = new BitmapImage(new Uri(@"pack://application:,,,/Framework.UI;component/Images/audioOnly.png", UriKind.Absolute));
            audioImageSource.Freeze();
            fadeImageSource = new BitmapImage(new Uri(@"pack://application:,,,/Components.UI.VideoControls;component/Images/Fade.png", UriKind.Absolute));
            fadeImageSource.Freeze();

            while (!exit)
            {
                try
                {
                    IThumbnail padder = _binThumbnalItems.Take();

                    // "fade" is a marker name that gets the stock fade image without touching the
                    // disk.
                    if (padder.ThumbnailFile == "fade")
                    {
                        padder.IconImageSource = fadeImageSource;
                    }
                    else
                    {
                        // The returned task is not awaited. The loop takes the next item once this
                        // call reaches its first incomplete await, and exceptions raised after
                        // that point do not reach the catches below.
                        MakeThumbnailAsync(padder);
                    }
                }
                catch (OperationCanceledException)
                {
                    _binThumbnalItems.CompleteAdding();
                    break;
                }
                catch (ObjectDisposedException)
                {
                    break;
                }
                catch
                {
                }
            }
        }

        private async System.Threading.Tasks.Task<bool> MakeThumbnailAsync(IThumbnail thumbItem)
        {
            if (string.IsNullOrEmpty(thumbItem.ThumbnailFile))
                return false;

            // URLs are skipped; only local paths get thumbnails.
            if (Regex.IsMatch(thumbItem.ThumbnailFile, @"^(?:http|file|https)://.+"))
            {
                return false;
            }

            ImageSource _source = null;

            ImageSource cachedImage;
            if (thumbItem.CacheThumbnails && _cachedImages.TryGetValue(thumbItem.ThumbnailFile, out cachedImage))
            {
                _source = cachedImage;
            }

            if (_source == null && thumbItem.HasCustomRender)
            {
                // On success, the image the item rendered onto itself is taken so it can be
                // cached. A failed render, or one without caching, ends here and leaves the item
                // as CustomRender left it.
                if (thumbItem.CustomRender(ICON_X_RES, ICON_Y_RES) && thumbItem.CacheThumbnails)
                {
                    _source = thumbItem.IconImageSource;
                }
                else
                {
                    return false;
                }
            }

            // Only file bin items carry a token; others get the default token, which is never
            // cancelled.
            var ct = (thumbItem as IFileBinItem)?.Ctoken ?? default;

            if (_source == null)
            {
                if (await AlternateStreams.HasWelledexThumbnailAsync(thumbItem.ThumbnailFile, ct))
                {
                    _source = await AlternateStreams.LoadWelledexThumbnailAsync(thumbItem.ThumbnailFile, ct);
                }
            }

            if (_source == null)
            {
                _source = await GenerateStillThumbnailAsync(thumbItem.ThumbnailFile, ICON_X_RES, ct);
            }

            if (_source == null)
            {
                _source = GenerateAudioThumbnail(thumbItem.ThumbnailFile, ICON_X_RES);
            }

            if (_source == null)
            {
                _source = await GenerateExternalAsync(thumbItem.ThumbnailFile, ICON_X_RES, ct);
            }

            // Items with a custom render set their own IconImageSource, so only other items are
            // frozen and assigned here.
            if (_source != null)
            {
                if (thumbItem.CacheThumbnails)
                {
                    await _cachedImages.TryAddAsync(thumbItem.ThumbnailFile, _source);
                }

                if (!thumbItem.HasCustomRender)
                {
                    _source.Freeze();
                    thumbItem.IconImageSource = _source;
                }

                return true;
            }

            return false;
        }

        private async System.Threading.Tasks.Task<ImageSource> GenerateStillThumbnailAsync(string filename, int width, System.Threading.CancellationToken ct = default)
        {
            string thumbnailName = null;
            // The extension is lower-cased, so ".PNG" matches ".png".
            string ext = Path.GetExtension(filename).ToLower();

            if (string.CompareOrdinal(ext, ".cgxml") == 0 || string.CompareOrdinal(ext, ".livegfx") == 0)
            {
                // These types take their picture from a bitmap.png under the file's path with the
                // extension removed.
                thumbnailName = Path.ChangeExtension(filename, "") + "\\bitmap.png";
            }
            else if (string.CompareOrdinal(ext, ".png") == 0 ||
                    string.CompareOrdinal(ext, ".jpg") == 0 ||
                    string.CompareOrdinal(ext, ".bmp") == 0 ||
                    string.CompareOrdinal(ext, ".jpeg") == 0 ||
                    string.CompareOrdinal(ext, ".tif") == 0 ||
                    string.CompareOrdinal(ext, ".tiff") == 0 ||
                    string.CompareOrdinal(ext, ".gif") == 0)
            {
                thumbnailName = filename;
            }
            else if (string.CompareOrdinal(ext, ".liveset") == 0 ||
                    string.CompareOrdinal(ext, ".ofx") == 0 ||
                    string.CompareOrdinal(ext, ".effect") == 0 ||
                    string.CompareOrdinal(ext, ".lsproj") == 0 ||
                    string.CompareOrdinal(ext, ".hsproj") == 0 ||
                    string.CompareOrdinal(ext, ".aseproj") == 0 ||
                    string.CompareOrdinal(ext, ".animbuf") == 0)
            {
                // These types keep a .png of the same name beside them: "show.lsproj" uses
                // "show.png".
                thumbnailName = Path.ChangeExtension(filename, ".png");
            }

            if (!string.IsNullOrEmpty(thumbnailName))
            {
                try
                {
                    if (!ct.IsCancellationRequested)
                    {
                        return await LoadAndTransformImageAsync(thumbnailName, width, ct);
                    }
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Scales the image to the requested width, keeping its aspect ratio, except for 1440x1080
        /// images. Those get 1.333 times more horizontal scale: at width 210, 1440 times 0.1944
        /// gives 280 by about 157 pixels, a 16:9 shape. A 1920x1080 image gives 210 by 118.
        /// </summary>
        public async System.Threading.Tasks.Task<TransformedBitmap> LoadAndTransformImageAsync(string filePath, int width, System.Threading.CancellationToken ct = default)
        {
            if (!await AlternateStreams.FileExistsAsync(filePath, ct) || ct.IsCancellationRequested)
            {
                return null;
            }

            try
            {
                var original = await AlternateStreams.LoadImageAsync(filePath, ct);
                if (original == null || ct.IsCancellationRequested)
                {
                    return null;
                }

                // Scaling runs on a pool thread, and the result is frozen so it can be passed back
                // across threads.
                return await System.Threading.Tasks.Task.Run(() =>
                {
                    // All this to work with old project files
                    if (original.PixelWidth == 1440 && original.PixelHeight == 1080)
                    {
                        var xForm = new ScaleTransform(((float)width / (float)original.PixelWidth) * 1.333f,
                            (float)width / (float)original.PixelWidth);
                        var x = new TransformedBitmap(original, xForm);
                        x.Freeze();
                        return x;
                    }
                    else
                    {
                        var xForm = new ScaleTransform((float)width / (float)original.PixelWidth,
                            (float)width / (float)original.PixelWidth);
                        var x = new TransformedBitmap(original, xForm);
                        x.Freeze();
                        return x;
                    }
                }, ct);
            }
            catch (Exception e)
            {
                // Failures are written to the trace under "HdrThumbnail" and give null, so the
                // caller moves on to the next source.
                System.Diagnostics.Trace.WriteLine(e.Message, "HdrThumbnail");
                return null;
            }
        }

        /// <summary>
        /// Returns the shared audio icon for the listed extensions and null otherwise; width is not
        /// used.
        /// </summary>
        private ImageSource GenerateAudioThumbnail(string filename, int width)
        {
            string ext = Path.GetExtension(filename).ToLower();

            if (string.CompareOrdinal(ext, ".wav") == 0 ||
               string.CompareOrdinal(ext, ".mp3") == 0 ||
               string.CompareOrdinal(ext, ".aiff") == 0 ||
               string.CompareOrdinal(ext, ".aif") == 0 ||
               string.CompareOrdinal(ext, ".wma") == 0)
            {
                return audioImageSource;
            }

            return null;
        }

        /// <summary>
        /// Runs the helper with the file path and width as arguments, then reads whatever thumbnail
        /// the file's alternate stream holds afterwards; the helper's exit code is not checked.
        /// </summary>
        private async System.Threading.Tasks.Task<ImageSource> GenerateExternalAsync(string filename, int width, System.Threading.CancellationToken ct = default)
        {
            ImageSource _source = null;

            if (await FileExistsAsync(filename))
            {
                try
                {
                    var startInfo = new ProcessStartInfo
                    {
                        FileName = generatorExePath,
                        UseShellExecute = false,
                        CreateNoWindow = true,
                    };
                    startInfo.ArgumentList.Add(filename);
                    startInfo.ArgumentList.Add(width.ToString());

                    using (Process process = new Process { StartInfo = startInfo })
                    {
                        process.EnableRaisingEvents = false;
                        process.Start();

                        // This wait blocks the calling thread for up to three seconds before the
                        // process is killed.
                        if (!process.WaitForExit(3000)) // Wait up to 3 seconds for the process to exit
                        {
                            process.Kill(); // Forcefully terminate the process if it takes too long
                        }

                        await process.WaitForExitAsync(ct);
                        Console.WriteLine($"Process exited with code: {process.ExitCode}");
                    }
                }
                catch
                {
                    // A launch failure still falls through to the stream check below, which may
                    // find a thumbnail written earlier.
                    _source = null;
                }

                if (await AlternateStreams.HasWelledexThumbnailAsync(filename))
                {
                    _source = await AlternateStreams.LoadWelledexThumbnailAsync(filename);
                }
            }

            return _source;
        }

        #region Helpers

        /// <summary>
        /// Moves File.Exists onto a pool thread so a slow disk or network path does not block the
        /// caller.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> FileExistsAsync(string fileName)
        {
            return await System.Threading.Tasks.Task.Run(() => File.Exists(fileName));
        }

        #endregion
    }
}
