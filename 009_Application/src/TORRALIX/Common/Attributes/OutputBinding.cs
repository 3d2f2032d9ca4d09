/*
 * Tags a property with an output key plus a converter type and an extractor type. The constructor
 * checks each type against IValueConverter or IValueExtractor and creates each once through its
 * parameterless constructor. The converter is checked first, so a bad converter type throws before
 * the extractor type is looked at.
 */
using Application.TORRALIX.Common.ValueConverters;

namespace Application.TORRALIX.Common.Attributes;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class OutputBinding : Attribute
{
	public readonly string Key;
	public readonly IValueConverter? ValueConverter;
	public readonly Func<string,string> CustomExtractor;

	public OutputBinding(string key, Type valueExtractor,Type valueConverter)
	{
		Key = key;
		if (!typeof(IValueConverter).IsAssignableFrom(valueConverter))
			throw new ArgumentException(nameof(valueConverter));
		ValueConverter = Activator.CreateInstance(valueConverter) as IValueConverter;
		if (!typeof(IValueExtractor).IsAssignableFrom(valueExtractor))
			throw new ArgumentException(nameof(valueExtractor));
		// Only the function the extractor builds for Key is kept. The extractor instance itself is
		// not stored.
		CustomExtractor = (Activator.CreateInstance(valueExtractor) as IValueExtractor).ExtractionFunction(Key);	
	}
}
