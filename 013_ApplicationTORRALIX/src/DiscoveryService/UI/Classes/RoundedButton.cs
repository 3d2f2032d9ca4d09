/*
 * Button with a CornerRadius dependency property that a template can bind to for rounded corners.
 */
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    public class RoundedButton : Button
    {
        /// <summary>
        /// Defaults to zero on every corner unless a style or binding sets it.
        /// </summary>
        public static readonly DependencyProperty CornerRoundingProperty =
        DependencyProperty.Register(nameof(CornerRounding), typeof(CornerRadius), typeof(RoundedButton), new PropertyMetadata(new CornerRadius(0,0,0,0)));
        public CornerRadius CornerRounding { get => (CornerRadius)GetValue(CornerRoundingProperty); set => SetValue(CornerRoundingProperty, value); }
    }
}
