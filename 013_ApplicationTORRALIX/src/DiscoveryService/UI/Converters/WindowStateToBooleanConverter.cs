/*
 * Two-way converter between WindowState and a bool that is true only for Maximized.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Application.TORRALIX.DiscoveryService.UI.Converters
{
    public class WindowStateToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Normal, Minimized and any value that is not a WindowState all give false.
            return value is WindowState state && state == WindowState.Maximized;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything other than true, including null, converts back to Normal, so this never
            // produces Minimized.
            return value is bool b && b ? WindowState.Maximized : WindowState.Normal;
        }
    }
}
