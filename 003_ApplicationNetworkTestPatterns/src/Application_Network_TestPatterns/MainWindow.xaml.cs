/*
 * Runs a desktop window that lets the user pick a test pattern image and sends it as a video frame
 * through a controller. Before any window exists, the static constructor claims a numbered
 * machine-wide named event to get an instance number from 1 to 8. The instance constructor checks
 * a registry permission and loads built-in patterns from embedded resources and user-imported
 * patterns from a per-user folder into a thumbnail scroll viewer. It then restores saved settings.
 * Picking a thumbnail reaches SelectionChanged, which swaps the current pattern and calls
 * OutputResource to build and send a frame, while the combo handlers write to Settings and update
 * the controller. Closing saves the window placement and then disposes the controller.
 */
using Components.UI.Controls.Utilities;
using Framework.UI.Graphics;
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using TestPatternsCLR;
using Path = System.IO.Path;

namespace Application_Network_TestPatterns;
/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window, IDisposable, INotifyPropertyChanged
{
    /// <summary>
    /// Serves both as the open-dialog filter and, in PortUserImages, as a string searched for each
    /// file's lowercased extension, such as ".png".
    /// </summary>
    private const string FILTER = "All Images|*.bmp;*.jpg;*.jpeg;*.tif;*.tiff;*.png;*.hdr;*.heic;*.heif;*.tga;*.dds;";

    /// <summary>
    /// Used to distinguish between multiple instances.
    /// </summary>
    public static readonly int _InstanceNum = 0;
    /// <summary>
    /// Holds the handle of the claimed named event, so that slot stays taken while this process
    /// runs.
    /// </summary>
    public static readonly System.Threading.EventWaitHandle? _UniqueInstanceHandle;

    private bool m_disposed;
    /// <summary>
    /// True only while the instance constructor runs, so VolumeChanged and OutputFormatChanged
    /// ignore the saved indices being applied.
    /// </summary>
    private bool m_initializing;
    private bool m_isHDR;
    private readonly string m_windowName;
    /// <summary>
    /// Owned by the window: SelectionChanged disposes it before storing a replacement.
    /// </summary>
    private TestPattern? m_currentPattern;

    private readonly NDIController m_ndiController;
    private readonly TestPatternsBin m_scrollViewer;

    /// <summary>
    /// Raises PropertyChanged on every set, even with an unchanged value, and the constructor's
    /// handler forwards it to the scroll viewer.
    /// </summary>
    public bool IsHDR
    {
        get => m_isHDR;
        set
        {
            m_isHDR = value;
            NotifyPropertyChanged();
        }
    }
    /// <summary>
    /// Null when no pattern is selected yet, not false.
    /// </summary>
    public bool? IsUserPattern => m_currentPattern?.IsUserImage;
    /// <summary>
    /// Index 1 of the HDR combo means HLG, the same convention OutputResource and
    /// HDRFormatComboBox_SelectionChanged use.
    /// </summary>
    public bool IsSendingHLG => HDRFormatComboBox.SelectedIndex == 1;
    public event PropertyChangedEventHandler? PropertyChanged;
    public void NotifyPropertyChanged([CallerMemberName] string? caller = null)
        => PropertyChanged?.Invoke(this, new(caller));

    /// <summary>
    /// Computed on every access: it creates the folder if it is missing and yields null if creation
    /// throws, so every caller checks for null or empty and backs out.
    /// </summary>
    private string? UserFolder
    {
        get
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\NDI\TestPatterns\User\";
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch
                {
                    return null;
                }
            }
            return path;
        }
    }

    static MainWindow()
    {
        // The first id whose event this call creates wins. For example, with instances already
        // holding 1 and 2, this one gets 3, and an exception on one name just moves on to the next
        // id.
        for (var id = 1; id < 9; id++)
        {
            // Global names, so the limit holds across every session on the machine.
            var newMutexName = $"Global\\NDITestPatternsInstance{id}";
            try
            {
                _UniqueInstanceHandle = new(false, System.Threading.EventResetMode.AutoReset, newMutexName, out bool unique);
                if (unique)
                {
                    _InstanceNum = id;
                    break;
                }
            }
            catch { }
        }

        // If all eight names are taken, the process exits before any window is built.
        if (_InstanceNum == 0)
        {
            MessageBox.Show("Too many instances currently running.");
            Environment.Exit(0);
            return;
        }
    }

    public MainWindow()
    {
        m_initializing = true;

        m_windowName = ("Test Patterns");
        DataContext = this;

        // DISABLE THIS TOOL IN GROUP POLICY
        var value = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\NDI\\Permissions", "app.testpatterns", 1) as int?;
        if (value.HasValue && value != 1)
        {
            MessageBox.Show("This application is disabled.\n\nPlease contact your administrator.");
            Close();
            Environment.Exit(0);
        }

        // Both are created before InitializeComponent, because handlers attached during and after
        // it use them.
        m_scrollViewer = new();
        m_ndiController = new();

        Loaded += MainWindow_Loaded;

        // Create the configuration file if it doesn't exist
        try
        {
            // When the per-user configuration file cannot be read, the exception names that file
            // and it is deleted; a failed delete is ignored.
            _ = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
        }
        catch (ConfigurationErrorsException e)
        {
            if (File.Exists(e.Filename))
            {
                try
                {
                    File.Delete(e.Filename!);
                }
                catch { }
            }
        }

        // The first instance keeps the plain title, and later ones get a suffix, e.g. "Test
        // Patterns 3".
        if (_InstanceNum > 1)
        {
            m_windowName += $" {_InstanceNum}";
        }

        Title = m_windowName;

        // Must run before anything below, because later steps use named controls such as
        // SelectedThumbnail, ListPanel and the combos.
        InitializeComponent();

        m_scrollViewer.ImageSourceChanged += (s, e) =>
        {
            SelectedThumbnail.Source = e.Source;
        };

        MaxHeight = SystemParameters.WorkArea.Height;

        LoadTestPatterns();

        // The saved index is clamped so that an out-of-range stored value still selects a valid
        // frame rate. OutputFormatChanged ignores this change because m_initializing is still
        // true.
        OutputVideoFormatCombo.SelectedIndex = Math.Clamp(Settings.OUTPUT_VIDEO_FORMAT.GetValue(), 0, Ratio.FRAME_RATES.Length - 1);

        // Attached before IsHDR is assigned below, so the initial mode reaches the scroll viewer
        // through this handler.
        PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == "IsHDR")
            {
                m_scrollViewer.IsHDR = IsHDR;
            }
        };

        IsHDR = Settings.LAST_SELECTED_MODE.GetValue() == 1;

        m_initializing = false;

        // Set after m_initializing is cleared, so if VolumeChanged fires it saves the index and
        // refills the audio buffer.
        VolumeCombo.SelectedIndex = Math.Clamp(Settings.VOLUME.GetValue(), 0, NDIController.AUDIO_VOLUMES.Length - 1);
    }

    /// <summary>
    /// The saved position is used only if a monitor still contains that point, because
    /// MONITOR_DEFAULTTONULL returns zero otherwise and the window is centred instead. The saved
    /// size is always applied, and a saved maximized state also checks the toggle button.
    /// </summary>
    private void MainWindow_Loaded(object sender, RoutedEventArgs e)
    {
        var point = new System.Drawing.Point(Settings.WINDOW_LEFT.GetValue(), Settings.WINDOW_TOP.GetValue());
        var monitor = User32.MonitorFromPoint(point, MonitorOptions.MONITOR_DEFAULTTONULL);

        if (monitor == IntPtr.Zero) // Saved monitor may have been disconnected
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
        else
        {
            Top = Settings.WINDOW_TOP.GetValue();
            Left = Settings.WINDOW_LEFT.GetValue();
        }

        Width = Settings.WINDOW_WIDTH.GetValue();
        Height = Settings.WINDOW_HEIGHT.GetValue();

        var ws = (WindowState)Settings.WINDOW_STATE.GetValue();
        if (ws == WindowState.Maximized)
        {
            WindowState = ws;
            Max_Toggle_Button.IsChecked = true;
        }
    }

    /// <summary>
    /// Takes gzip resources ending in .y216.gz or .yuy2.gz, skips the "preview_" ones, and pairs
    /// each remaining pattern with its preview resource, whose decompressed bytes become the
    /// thumbnail data.
    /// </summary>
    private void LoadTestPatterns()
    {
        // Get the embedded test patterns.
        var textures = Assembly.GetExecutingAssembly().GetManifestResourceNames()
                .Where(x => (x.EndsWith(".y216.gz") || x.EndsWith(".yuy2.gz")))
                .Where(x => !Path.GetFileNameWithoutExtension(x).Split("Application_Network_TestPatterns.Test_Patterns.").Last().StartsWith("preview_")) // We're not interested in this one.
                .Select(x =>
                {
                    try
                    {
                        var name = x.Replace("Application_Network_TestPatterns.Test_Patterns.", string.Empty);
                        // Example: "Application_Network_TestPatterns.Test_Patterns.Bars.yuy2.gz"
                        // gives name "Bars.yuy2.gz" and the preview resource
                        // "Application_Network_TestPatterns.Test_Patterns.preview_Bars.yuy2.gz".
                        var psuedoname = $"Application_Network_TestPatterns.Test_Patterns.preview_{name}";

                        // A missing preview resource makes this stream null, the GZipStream
                        // constructor then throws, and the catch below drops the pattern.
                        using var resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(psuedoname)!;
                        using var compressionStream = new GZipStream(resource, CompressionMode.Decompress);
                        using var resultStream = new MemoryStream();

                        compressionStream.CopyTo(resultStream);

                        // Two calls strip both extensions, so "Bars.yuy2.gz" becomes "Bars".
                        name = Path.GetFileNameWithoutExtension(name);
                        name = Path.GetFileNameWithoutExtension(name);
                        return new TestPattern(name, x, false, resultStream.ToArray());
                    }
                    catch (Exception)
                    {
                        // A null result is filtered out by the following Where, so one bad
                        // resource does not stop the others from loading.
                        return null!;
                    }
                })
                .Where(x => x != null)
                .ToList();

        // Plug the test pattern selection controls into the scrollview control.
        m_scrollViewer.SelectionChanged += SelectionChanged;

        // Stuff the scroll viewer.
        ListPanel.Content = m_scrollViewer;

        foreach (var texture in textures)
        {
            m_scrollViewer.AddTexture(texture);
        }

        // User patterns are added after the built-in ones. PortUserImages is async void, so it
        // returns at its first await and its imports finish later on the UI thread.
        LoadUserPatterns();
        PortUserImages();
    }

    /// <summary>
    /// Each .xml file in the user folder holds the metadata of one imported pattern, and its
    /// preview bytes are read from the PreviewPath it records. An unreadable entry is skipped.
    /// </summary>
    private void LoadUserPatterns()
    {
        if (string.IsNullOrEmpty(UserFolder))
        {
            return;
        }

        var textures = Directory.GetFiles(UserFolder)
                .Where(x => Path.GetExtension(x).ToLowerInvariant() == ".xml")
                .Select(x =>
                {
                    try
                    {
                        var xmlString = File.ReadAllText(x);
                        var xml = XmlUtil<ImportedImageMetadata>.Deserialize(xmlString);

                        using var fs = File.OpenRead(xml.PreviewPath);
                        using var ms = new MemoryStream();
                        fs.CopyTo(ms);

                        return new TestPattern(xml.Name, xml.FullPath, true, ms.ToArray(), xml);
                    }
                    catch (Exception)
                    {
                        return null!;
                    }
                })
                .Where(x => x != null)
                .ToList();

        foreach (var texture in textures)
        {
            m_scrollViewer.AddTexture(texture);
        }
    }

    /// <summary>
    /// The surface from GetData is disposed when this method returns, after the frame has been
    /// initialized from it.
    /// </summary>
    private void OutputResource(TestPattern texture)
    {
        using var psurface = texture.GetData();
        // We can udpate this because this is already loaded with the image data pre-adjusted for HLG.

        HDRFormatComboBox.SelectedIndex = texture.Metadata.IsHLG != false ? 1 : 0;

        var ratio = GetCurrentRatio();

        // When the controller runs no video thread of its own, one frame is sent here immediately.
        if (m_ndiController.TryInitializeVideoFrame(psurface, ratio))
        {
            if (!NDIController.UsingVideoThread)
            {
                m_ndiController.SendVideoFrame();
            }
        }

        UpdateWindowTitle();
    }

    /// <summary>
    /// Imports raw images left in the user folder one after another and deletes each source file
    /// only after its import returns a pattern, so a failed file stays for the next start.
    /// </summary>
    private async void PortUserImages()
    {
        if (string.IsNullOrEmpty(UserFolder))
        {
            return;
        }

        var toImport = Directory.GetFiles(UserFolder)
            .Where(x => FILTER.Contains(Path.GetExtension(x).ToLowerInvariant()));

        foreach (var file in toImport)
        {
            var pattern = await ImportImageAsync(file);

            // If we succeeded, remove the reference file.
            if (pattern != null)
            {
                File.Delete(file);
            }
        }
    }
    /// <summary>
    /// Builds destination paths inside the user folder, e.g. "C:\pics\Logo.png" gives
    /// "&lt;user&gt;\Logo.png" and "&lt;user&gt;\preview_Logo.png". Both are passed by ref, so the
    /// conversion may change them, and later steps use the updated values. Any exception yields
    /// null.
    /// </summary>
    private async Task<TestPattern> ImportImageAsync(string file)
    {
        if (string.IsNullOrEmpty(UserFolder))
        {
            return null!;
        }

        // Stored in the same format as the converted files
        var extension = Path.GetExtension(file);

        var sourceFile = Path.Combine(UserFolder!, Path.GetFileName(file));
        var previewFile = "preview_" + Path.GetFileName(sourceFile);
        previewFile = Path.Combine(UserFolder!, Path.GetFileName(previewFile));

        try
        {
            // The extension is compared in lowercase, and anything not listed falls back to
            // Standard.
            var importType = extension.ToLowerInvariant() == ".tga" ? ImportType.Tga
                : extension.ToLowerInvariant() == ".hdr" ? ImportType.Hdr
                : extension.ToLowerInvariant() == ".dds" ? ImportType.Dds
                : extension.ToLowerInvariant() is ".heic" or ".heif" ? ImportType.Heif
                : ImportType.Standard;

            var bytes = await File.ReadAllBytesAsync(file);
            var metadata = TestPattern.ConvertAndSave(ref previewFile, ref sourceFile, importType, bytes);
            // Die on failure.
            if (metadata == null)
            {
                return null!;
            }

            // Save the xml file
            var xmlString = XmlUtil<ImportedImageMetadata>.Serialize(metadata);
            // The metadata file is named after the possibly updated source path, so
            // LoadUserPatterns finds it next to the converted file.
            var xmlPath = Path.Combine(UserFolder!, Path.ChangeExtension(Path.GetFileName(sourceFile), ".xml"));
            await File.WriteAllTextAsync(xmlPath, xmlString);

            var converted = await File.ReadAllBytesAsync(sourceFile);
            var psurface = await File.ReadAllBytesAsync(previewFile);
            var texture = new TestPattern(metadata.Name, sourceFile, true, psurface, metadata);
            // The new pattern is added to the viewer here, before it is returned, so callers only
            // need to select it.
            m_scrollViewer.AddTexture(texture);

            return texture;
        }
        catch
        {
            return null!;
        }
    }

    /// <summary>
    /// Reads the saved setting rather than the combo, clamped the same way as in the constructor.
    /// </summary>
    private Ratio GetCurrentRatio()
    {
        var output_format = Math.Clamp(Settings.OUTPUT_VIDEO_FORMAT.GetValue(), 0, Ratio.FRAME_RATES.Length - 1);
        return Ratio.FRAME_RATES[output_format];
    }

    /// <summary>
    /// Disposes the previous pattern before replacing it, then outputs the new one and notifies
    /// IsUserPattern bindings.
    /// </summary>
    private void SelectionChanged(object? sender, TestPattern e)
    {
        m_currentPattern?.Dispose();
        m_currentPattern = e;
        OutputResource(e);
        NotifyPropertyChanged(nameof(IsUserPattern));
        if (!m_currentPattern.IsUserImage)
        {
            // Built-in patterns are forced to HLG, which re-raises the HDR handler if the index
            // differs.
            HDRFormatComboBox.SelectedIndex = 1;
        }
    }

    /// <summary>
    /// Writes the chosen format into the pattern's metadata and re-outputs the pattern. For user
    /// images it also rewrites the matching .xml file, so the choice is read back by
    /// LoadUserPatterns on the next start.
    /// </summary>
    private async void HDRFormatComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (m_currentPattern == null)
        {
            return;
        }
        m_currentPattern.Metadata.IsHLG = HDRFormatComboBox.SelectedIndex == 1;

        SelectionChanged(sender, m_currentPattern);

        if (!m_currentPattern.IsUserImage || string.IsNullOrEmpty(UserFolder))
        {
            return;
        }

        var xmlString = XmlUtil<ImportedImageMetadata>.Serialize(m_currentPattern.Metadata);
        await File.WriteAllTextAsync(Path.Combine(UserFolder, Path.ChangeExtension(Path.GetFileName(m_currentPattern.FullPath), ".xml")), xmlString);
    }

    private void UpdateWindowTitle()
    {
        if (m_currentPattern == null)
        {
            return;
        }

        var ratio = GetCurrentRatio();
        var num = (double)ratio.Numerator;
        var denom = (double)ratio.Denominator;
        // Truncates the rate to two decimals. For example, 60000/1001 gives 5994.005…, truncated
        // to 5994 and then 59.94, which yields a title such as "Test Patterns - Bars
        // (1080p59.94)".
        var fr = Math.Truncate((double)((100f * num) / denom)) / 100f;

        var formatted = $"({m_currentPattern.Metadata.FullHeight}p{fr})";
        Title = $"{m_windowName} - {m_currentPattern.Name} {formatted}";
    }

    private async void OnAddPatternClicked(object sender, RoutedEventArgs e)
    {
        if (string.IsNullOrEmpty(UserFolder))
        {
            return;
        }

        // Opens in the last used import folder, which is saved as soon as a file is chosen.
        var dlg = new OpenFileDialog()
        {
            InitialDirectory = Settings.LAST_IMPORT_DIR.GetValue(),
            CheckFileExists = true,
            Filter = FILTER
        };

        if (dlg.ShowDialog() == true)
        {
            Settings.LAST_IMPORT_DIR.SetValue(Path.GetDirectoryName(dlg.FileName)!);
            try
            {
                // A null result is turned into an exception, so every failure reaches the same
                // message box, which adds a DDS hint for .dds files.
                var pattern = await ImportImageAsync(dlg.FileName);
                // Die on failure.
                if (pattern == null)
                {
                    throw new Exception("Failed to import image.");
                }
                // Switches the mode to match the imported pattern before selecting it by name.
                IsHDR = pattern.IsY216Format;
                m_scrollViewer.SetSelectedByName(pattern.Name);
            }
            catch
            {
                // Let's make the error message some what informative.
                var isDDS = Path.GetExtension(dlg.FileName).ToLowerInvariant().Equals(".dds");
                var sb = new StringBuilder();
                sb.AppendLine($"Failed to import {Path.GetFileName(dlg.FileName)}.");
                if (isDDS)
                {
                    sb.AppendLine("Only uncompressed DDS formats are supported.");
                }
                MessageBox.Show(sb.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }

    private void VolumeChanged(object sender, SelectionChangedEventArgs e)
    {
        // Ignores changes during construction and while the combo does not hold one item per
        // volume level.
        if (m_initializing || VolumeCombo.Items.Count != NDIController.AUDIO_VOLUMES.Length)
        {
            return;
        }
        // The index is saved before FillAudioBuffer is called.
        Settings.VOLUME.SetValue((int)Math.Clamp(VolumeCombo.SelectedIndex, 0, NDIController.AUDIO_VOLUMES.Length - 1));
        m_ndiController.FillAudioBuffer();
    }

    private void OutputFormatChanged(object sender, SelectionChangedEventArgs e)
    {
        if (m_initializing || OutputVideoFormatCombo.Items.Count != Ratio.FRAME_RATES.Length)
        {
            return;
        }
        // The clamped index is saved, then passed to the controller as a frame rate, and the title
        // is refreshed with the new rate.
        var output_format = Math.Clamp(OutputVideoFormatCombo.SelectedIndex, 0, Ratio.FRAME_RATES.Length - 1);
        Settings.OUTPUT_VIDEO_FORMAT.SetValue(output_format);
        m_ndiController.UpdateVideoFrameRate(Ratio.FRAME_RATES[output_format]);
        UpdateWindowTitle();
    }

    #region Window Controls

    private void OnHelpClicked(object sender, RoutedEventArgs e)
    {
        new NDIHelpLauncher().HelpClicked("/TestPatternsLearnButton");
    }

    private void OnCloseClicked(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void OnMinimizeClicked(object sender, RoutedEventArgs e)
    {
        WindowState = WindowState.Minimized;
    }

    /// <summary>
    /// Toggles between normal and maximized and keeps the toggle button in step, the same logic as
    /// a double-click on the header.
    /// </summary>
    private void OnMaxiClicked(object sender, RoutedEventArgs e)
    {
        if (WindowState == WindowState.Normal)
        {
            WindowState = WindowState.Maximized;
            Max_Toggle_Button.IsChecked = true;
        }
        else
        {
            WindowState = WindowState.Normal;
            Max_Toggle_Button.IsChecked = false;
        }
    }

    private void OnUrlClicked(object sender, RoutedEventArgs e)
    {
        try
        {
            Process.Start(new ProcessStartInfo("http://www.vendor.example") { UseShellExecute = true });
        }
        catch { }
    }

    private void Header_grid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        if (e.ClickCount == 2)
        {
            if (WindowState == WindowState.Normal)
            {
                WindowState = WindowState.Maximized;
                Max_Toggle_Button.IsChecked = true;
            }
            else
            {
                WindowState = WindowState.Normal;
                Max_Toggle_Button.IsChecked = false;
            }
        }
        else
        {
            // DragMove requires the left button to be down, which holds inside this
            // MouseLeftButtonDown handler.
            this.DragMove();
        }
    }

    #endregion

    private void Window_Closing(object sender, CancelEventArgs e)
    {
        var restore = RestoreBounds;
        // A minimized window's own bounds do not describe its normal placement, so RestoreBounds
        // are saved instead, and WINDOW_STATE keeps its previous value.
        if (WindowState == WindowState.Minimized)
        {
            Settings.WINDOW_TOP.SetValue((int)restore.Top);
            Settings.WINDOW_LEFT.SetValue((int)restore.Left);
            Settings.WINDOW_WIDTH.SetValue(restore.Width);
            Settings.WINDOW_HEIGHT.SetValue(restore.Height);
        }
        else
        {
            Settings.WINDOW_TOP.SetValue((int)Top);
            Settings.WINDOW_LEFT.SetValue((int)Left);
            Settings.WINDOW_WIDTH.SetValue(Width);
            Settings.WINDOW_HEIGHT.SetValue(Height);
            if (WindowState == WindowState.Maximized)
            {
                Settings.WINDOW_STATE.SetValue((int)WindowState.Maximized);
            }
            else
            {
                Settings.WINDOW_STATE.SetValue((int)WindowState.Normal);
            }
        }
        // Runs after the settings are saved, which releases the controller as the window closes.
        Dispose();
    }

    /// <summary>
    /// m_disposed makes repeat calls do nothing, and the controller is disposed only on the
    /// disposing path.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (m_disposed)
        {
            return;
        }
        if (disposing)
        {
            m_ndiController?.Dispose();
        }
        m_disposed = true;
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
