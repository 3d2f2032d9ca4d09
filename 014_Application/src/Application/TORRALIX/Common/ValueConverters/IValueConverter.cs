/*
 * Converts one nullable object into another, so either side may be null.
 */
namespace Application.TORRALIX.Common.ValueConverters
{
    public interface IValueConverter
    {
        public object? Convert(object? value);
    }
}
