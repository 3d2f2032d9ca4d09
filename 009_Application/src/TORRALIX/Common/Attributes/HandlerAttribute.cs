/*
 * Marks a property with a method name, kept read-only in MethodName.
 */
namespace Application.TORRALIX.Common.Attributes;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class HandlerAttribute : Attribute
{
	public readonly string MethodName;

	public HandlerAttribute(string name)
	{
		MethodName = name;
	}
}
