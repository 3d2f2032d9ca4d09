/*
 * Maps any non-null value to true and null to false.
 */
using Application.TORRALIX.Common.ValueConverters;

namespace Application.TORRALIX.Common.Converters;

public class ResultToBooleanConverter : IValueConverter
{
    public object Convert(object value) => value is not null;
}
