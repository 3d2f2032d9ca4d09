/*
 * Marks a property with a single string key for input binding.
 */
namespace Application.TORRALIX.Common.Attributes;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class InputBinding : Attribute
{
  public readonly string Key;
  public InputBinding(string key) => Key = key;
}
