/*
 * An image control that also carries a test pattern, exposing its name and user-image flag, or
 * null without one.
 */
using System.Windows.Controls;
using TestPatternsCLR;

namespace Application_Network_TestPatterns
{
    public class PatternImageSource : Image
    {
        public TestPattern Pattern { get; set; }
        public string DisplayName { get => Pattern?.Name; }
        public bool? IsUserPattern { get => Pattern?.IsUserImage; }
    }
}
