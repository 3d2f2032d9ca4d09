/*
 * A list box whose item delete buttons raise Deleted with the item's PatternImageSource, plus a
 * helper that wraps a string in a Utf8String.
 */
using System.Windows;
using System.Windows.Controls;
using Components.UI.Styles;

namespace Application_Network_TestPatterns
{
    /// <summary>
    /// Interaction logic for CustomListBox.xaml
    /// </summary>
    public partial class CustomListBox : ListBox
    {
        public CustomListBox() { InitializeComponent(); }

        public event EventHandler<PatternImageSource>? Deleted;

        private void OnyxButton_DeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            // Clicks are ignored when the sender is not a Control or its Tag is not a
            // PatternImageSource.
            PatternImageSource? source = (sender as Control)?.Tag as PatternImageSource;
            if (source == null) return;
            // The sender passed on is the clicked control, not the list box.
            Deleted?.Invoke(sender, source);
        }
    }

    internal static class Extensions
    {
        public static Utf8String ToUtf8(this string value) { return new Utf8String(value); }
    }
}
