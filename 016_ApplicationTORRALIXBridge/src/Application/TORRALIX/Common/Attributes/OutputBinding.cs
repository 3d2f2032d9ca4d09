/*
 * Attaches to a property the key, value converter and extraction function used to read it from
 * output text.
 */
using Application.TORRALIX.Common.ValueConverters;

namespace Application.TORRALIX.Common.Attributes;

/// <summary>
/// Attribute that defines binding characteristics for a ProcessSettings property
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class OutputBinding : Attribute
{
  public readonly string Key;
  public readonly IValueConverter ValueConverter;
  public readonly Func<string, string> CustomExtractor;

  public OutputBinding(string key, Type valueExtractor, Type valueConverter)
  {
    Key = key;

    if (!typeof(IValueConverter).IsAssignableFrom(valueConverter))
      throw new ArgumentException("valueConverter");

    // Both type arguments are checked against their interfaces before an instance is made, so a
    // wrong type fails with ArgumentException at attribute construction.
    ValueConverter = Activator.CreateInstance(valueConverter) as IValueConverter;

    if (!typeof(IValueExtractor).IsAssignableFrom(valueExtractor))
      throw new ArgumentException("valueExtractor");

    var extractorFunction = (Activator.CreateInstance(valueExtractor) as IValueExtractor);
    // The extractor instance only supplies the function: it is called once with Key, and the
    // returned closure is kept.
    CustomExtractor = extractorFunction.ExtractionFunction(Key);
  }
}
