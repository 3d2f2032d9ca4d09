/*
 * Tags a property with one binding key, kept read-only in Key.
 */
namespace Application.TORRALIX.Common.Attributes;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class InputBinding : Attribute
{
	public readonly string Key;

	public InputBinding(string key)
	{
		Key = key;
	}
}
