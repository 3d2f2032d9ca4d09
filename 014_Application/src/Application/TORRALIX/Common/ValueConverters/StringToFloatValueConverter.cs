/*
 * Parses the value's string form as a float in the current culture, returning 0 when null or
 * unparsable.
 */
namespace Application.TORRALIX.Common.ValueConverters;

public sealed class StringToFloatValueConverter : IValueConverter
{
    public object Convert(object value)
    {
        if (value is not null && float.TryParse(value.ToString(), out var value2))
        {
            return value2;
        }

        return 0.0f;
    }
}
