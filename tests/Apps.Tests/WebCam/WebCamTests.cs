using System.Runtime.InteropServices;
using Application.Network.WebCam.UI;
using Xunit;
using Option = Components.UI.WindowedControls.OptionMenuItem.MenuOption;

namespace Apps.Tests.WebCam;

/// <summary>
/// The WebCam program's jobs through LibraryAccess as its main window calls it, over the driver's stand-in
/// (stubs/WebCamDriver) with two webcams, its settings in a folder of each test's own and three sources to find.
/// </summary>
public class WebCamTests : IDisposable
{
    /// <summary>
    /// LibraryAccess destroys the one native instance when any of its objects is finalized; the window keeps its
    /// object for its life, and so do these tests.
    /// </summary>
    private static readonly List<LibraryAccess> Kept = [];

    /// <summary>
    /// The stand-in reads its settings from the process environment, which Environment.SetEnvironmentVariable
    /// leaves as it is on Linux.
    /// </summary>
    [DllImport("libc")]
    private static extern int setenv(string name, string value, int overwrite);

    static WebCamTests()
    {
        setenv("WEBCAM_STANDIN_CAMERAS", "2", 1);
        setenv("WEBCAM_STANDIN_MICROPHONES", "2", 1);
        setenv("WEBCAM_STANDIN_SOURCES", "STUDIO (Cam 1);STUDIO (Cam 2);EDIT (Screen)", 1);
    }

    private readonly string m_settings = Directory.CreateTempSubdirectory("webcam-").FullName;

    public WebCamTests() => setenv("WEBCAM_STANDIN_SETTINGS", m_settings, 1);

    public void Dispose() => Directory.Delete(m_settings, true);

    /// <summary>
    /// The option the menu shows for a value (compared as values: a generic assert over the menu's enum would
    /// load its WPF menu item).
    /// </summary>
    private static void Shows(Option expected, Option shown) => Assert.True(expected == shown, shown.ToString());

    /// <summary>
    /// The library as the program starts it, the one before shut down.
    /// </summary>
    private static LibraryAccess Start()
    {
        Kept.LastOrDefault()?.Shutdown();
        Kept.Add(new LibraryAccess());
        Assert.True(Kept[^1].IsValid);
        return Kept[^1];
    }

    [Fact]
    public void EachWebcamKeepsTheSourcePickedForIt()
    {
        var library = Start();
        Assert.Equal(2, Math.Min(library.MaxCameras, library.MaxMics));

        Assert.True(library.SetSource(0, "STUDIO (Cam 2)"));
        Assert.True(library.SetSource(1, "EDIT (Screen)"));

        Assert.Equal(("STUDIO (Cam 2)", "EDIT (Screen)"), (library.Source(0), library.Source(1)));
    }

    [Fact]
    public void OptionsReadBackAsTheMenuShowsThemAndAMissingWebcamFails()
    {
        var library = Start();
        InputOptions.SetAudioOption(library, 1, Option.Video720p30);
        InputOptions.SetAudioOption(library, 1, Option.Audio6dB);
        InputOptions.SetAudioOption(library, 1, Option.AudioChannels34);

        Shows(Option.Video720p30, InputOptions.ValueToOption(library.Resolution(1), Option.VideoAutomatic));
        Shows(Option.Audio6dB, InputOptions.ValueToOption(library.AudioGain(1), Option.AudioAutomaticLevels));
        Shows(Option.AudioChannels34, InputOptions.ValueToOption(library.AudioChannels(1), Option.AudioAllChannels));
        // Automatic levels are a value the menu doesn't list: they read back through its fallback.
        InputOptions.SetAudioOption(library, 1, Option.AudioAutomaticLevels);
        Shows(Option.AudioAutomaticLevels, InputOptions.ValueToOption(library.AudioGain(1), Option.AudioAutomaticLevels));

        Assert.Equal(int.MinValue, library.AudioGain(2));
        Assert.False(library.SetResolution(2, 720));
        Assert.Equal(string.Empty, library.Source(2));
    }

    [Fact]
    public void SavedSettingsAreLoadedByTheNextStart()
    {
        var library = Start();
        library.SetSource(0, "STUDIO (Cam 1)");
        InputOptions.SetAudioOption(library, 0, Option.AudioMute);
        library.SetSupplementSaveData("IsPinned", "true");
        Assert.True(library.SaveSettings(2));

        library = Start();
        Assert.True(library.LoadSettings(Math.Min(library.MaxCameras, library.MaxMics)));

        Assert.Equal("STUDIO (Cam 1)", library.Source(0));
        Shows(Option.AudioMute, InputOptions.ValueToOption(library.AudioGain(0), Option.AudioAutomaticLevels));
        Assert.Equal("true", library.SupplementalSaveData("IsPinned"));
    }
}
