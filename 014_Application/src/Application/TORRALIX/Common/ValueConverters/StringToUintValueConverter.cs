/*
 * Parses the value's string form as a uint, returning 0 for null, negative, overflowing or
 * non-numeric input.
 */
namespace Application.TORRALIX.Common.ValueConverters;

public sealed class StringToUintValueConverter : IValueConverter
{
    public object Convert(object value)
    {
        if (value is not null && uint.TryParse(value.ToString(), out var result))
        {
            return result;
        }

        return 0u;
    }
}
