/*
 * Toggle button with a bindable CornerRadius dependency property for a template's corners.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    public class RoundedToggleButton : ToggleButton
    {
        /// <summary>
        /// Zero on all corners by default, until a style or binding supplies another radius.
        /// </summary>
        public static readonly DependencyProperty CornerRoundingProperty =
        DependencyProperty.Register(nameof(CornerRounding), typeof(CornerRadius), typeof(RoundedToggleButton), new PropertyMetadata(new CornerRadius(0,0,0,0)));
        public CornerRadius CornerRounding { get => (CornerRadius)GetValue(CornerRoundingProperty); set => SetValue(CornerRoundingProperty, value); }
    }
}
