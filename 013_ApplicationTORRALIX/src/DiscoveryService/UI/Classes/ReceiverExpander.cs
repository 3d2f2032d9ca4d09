/*
 * Extends Expander with a title, header height and corner radius as dependency properties for a
 * template to bind to; it matches GenericExpander without the right-hand text.
 */
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    public class ReceiverExpander : Expander
    {
        public static readonly DependencyProperty TitleTextProperty =
            DependencyProperty.Register(nameof(TitleText), typeof(string), typeof(ReceiverExpander), new PropertyMetadata(string.Empty));
        /// <summary>
        /// The default of 54 must be a double because it has to match the registered type.
        /// </summary>
        public static readonly DependencyProperty HeaderHeightProperty =
            DependencyProperty.Register(nameof(HeaderHeight), typeof(double), typeof(ReceiverExpander), new PropertyMetadata((double)54));
        /// <summary>
        /// Each corner defaults to a radius of 8.
        /// </summary>
        public static readonly DependencyProperty CornerRoundingProperty =
            DependencyProperty.Register(nameof(CornerRounding), typeof(CornerRadius), typeof(ReceiverExpander), new PropertyMetadata(new CornerRadius(8,8,8,8)));

        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }
        public double HeaderHeight { get => (double)GetValue(HeaderHeightProperty); set => SetValue(HeaderHeightProperty, value); }
        public CornerRadius CornerRounding { get => (CornerRadius)GetValue(CornerRoundingProperty); set => SetValue(CornerRoundingProperty, value); }
    }
}
