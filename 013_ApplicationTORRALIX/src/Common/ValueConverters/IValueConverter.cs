namespace Application.TORRALIX.Common.ValueConverters;

/// <summary>
/// Interface describing a value converter class suitable for converting "raw" data for display.
/// </summary>
public interface IValueConverter
{
	/// <summary>
	/// Performs a simple conversion of the given value.
	/// </summary>
	/// <param name="value">Value to be converted.</param>
	/// <returns>Converted value.</returns>
	object	Convert(object value);
}
