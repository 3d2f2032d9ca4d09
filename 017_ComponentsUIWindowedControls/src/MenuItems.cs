using System.Windows.Controls;

namespace Components.UI.WindowedControls
{
    /// <summary>
    /// A source menu entry of a virtual input: which input it belongs to and the full source name it picks.
    /// </summary>
    public class SourceMenuItem : MenuItem
    {
        public int InputIndex { get; set; } = -1;

        public string SourceName { get; set; } = string.Empty;
    }

    /// <summary>
    /// An option menu entry of a virtual input: the input it belongs to and the option it sets.
    /// </summary>
    public class OptionMenuItem : MenuItem
    {
        public enum MenuOption
        {
            VideoAutomatic,
            Video2160p30,
            Video1080p30,
            Video720p30,
            Video480p30,
            AudioAutomaticLevels,
            Audio20dB,
            Audio10dB,
            Audio6dB,
            Audio0dB,
            AudioMute,
            AudioAllChannels,
            AudioChannels12,
            AudioChannels34,
            AudioChannels56,
            AudioChannels78,
        }

        public int InputIndex { get; set; } = -1;

        public MenuOption Option { get; set; }
    }
}
