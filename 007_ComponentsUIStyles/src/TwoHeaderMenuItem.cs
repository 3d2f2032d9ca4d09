/*
 * Adds a second string header, Header2, to a menu item and points the default style key at this
 * type so its theme style can lay out both headers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Styles
{
    /// <summary>
    /// A menu item with two headers for displaying keyboard shortcuts
    /// </summary>
    public class TwoHeaderMenuItem : MenuItem
    {

        static TwoHeaderMenuItem()
        {
            // Header2 defaults to an empty string, not null.
            Header2Property = DependencyProperty.Register("Header2", typeof(string), typeof(TwoHeaderMenuItem), new UIPropertyMetadata(""));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TwoHeaderMenuItem), new FrameworkPropertyMetadata(typeof(TwoHeaderMenuItem)));
        }

        public string Header2
        {
            get { return (string)GetValue(Header2Property); }
            set { SetValue(Header2Property, value); }
        }

        public static readonly DependencyProperty Header2Property;
    }
}
