/*
 * One-way WPF converter that appends the converter parameter's text to the bound value's text;
 * converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Components.UI.Controls.Converters;

[ValueConversion(typeof(string), typeof(string))]
public class AddTextToPropertyConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // For example, value 5 with parameter "px" gives "5px".
        return $"{value}{parameter}";
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
