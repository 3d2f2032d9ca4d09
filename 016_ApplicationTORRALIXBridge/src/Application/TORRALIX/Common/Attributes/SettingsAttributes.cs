/*
 * Two parameterless marker attributes that carry no data and declare no usage restriction.
 */
namespace Application.TORRALIX.Common.Attributes;

public sealed class WriteOnlySettingsAttribute : Attribute
{
  public WriteOnlySettingsAttribute() { }
}


public sealed class ReadOnlySettingsAttribute : Attribute
{
  public ReadOnlySettingsAttribute() { }
}
