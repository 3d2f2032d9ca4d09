namespace Application.TORRALIX.Common.ValueConverters;

/// <summary>
/// This interface defines the contract for example a checkbox converter, taking in a bool and returning a Visibility type.
/// </summary>
public interface IValueConverter
{
    /// <summary>
    /// Takes a single argument with no target type or culture, unlike the WPF interface of the same
    /// name.
    /// </summary>
    object Convert(object value);
}
