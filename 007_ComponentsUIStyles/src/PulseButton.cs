/*
 * Adds an IsPulsing flag, default false, to a toggle button for its style to react to, and
 * redirects the default style key to PulseButton so WPF looks up a theme style for this type.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Components.UI.Styles
{
    public class PulseButton : ToggleButton
    {
        public bool IsPulsing
        {
            get
            {
                return (bool)GetValue(IsPulsingProperty);
            }
            set
            {
                SetValue(IsPulsingProperty, value);
            }
        }

        public static readonly DependencyProperty IsPulsingProperty;

        static PulseButton()
        {
            IsPulsingProperty = DependencyProperty.Register("IsPulsing", typeof(bool), typeof(PulseButton), new UIPropertyMetadata(false));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PulseButton), new FrameworkPropertyMetadata(typeof(PulseButton)));

        }
    }
}
