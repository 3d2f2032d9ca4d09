/*
 * Extends Expander with title text, right-hand text, header height and corner radius as dependency
 * properties, so a style or template can bind to them. The class adds no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.DiscoveryService.UI.Classes
{
    public class GenericExpander : Expander
    {
        /// <summary>
        /// Defaults to an empty string, so a template bound to it shows nothing rather than
        /// receiving null.
        /// </summary>
        public static readonly DependencyProperty TitleTextProperty =
            DependencyProperty.Register(nameof(TitleText), typeof(string), typeof(GenericExpander), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty RightTextProperty =
            DependencyProperty.Register(nameof(RightText), typeof(string), typeof(GenericExpander), new PropertyMetadata(string.Empty));
        /// <summary>
        /// The default is cast to double because a dependency property's default must match its
        /// registered type; an int literal would fail at registration.
        /// </summary>
        public static readonly DependencyProperty HeaderHeightProperty =
            DependencyProperty.Register(nameof(HeaderHeight), typeof(double), typeof(GenericExpander), new PropertyMetadata((double)54));
        public static readonly DependencyProperty CornerRoundingProperty =
            DependencyProperty.Register(nameof(CornerRounding), typeof(CornerRadius), typeof(GenericExpander), new PropertyMetadata(new CornerRadius(8,8,8,8)));

        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }
        public string RightText { get => (string)GetValue(RightTextProperty); set => SetValue(RightTextProperty, value); }
        public double HeaderHeight { get => (double)GetValue(HeaderHeightProperty); set => SetValue(HeaderHeightProperty, value); }
        public CornerRadius CornerRounding { get => (CornerRadius)GetValue(CornerRoundingProperty); set => SetValue(CornerRoundingProperty, value); }
    }
}
