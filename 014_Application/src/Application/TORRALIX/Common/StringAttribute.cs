/*
 * Attaches a string to enum members or classes and reads it back by reflection, finding the
 * attribute of type T on the enum's field or on the object's class.
 */
using System.Reflection;

namespace Application.TORRALIX.Common;

[AttributeUsage(AttributeTargets.All)]
public class StringAttribute : Attribute
{
    public readonly string Value;

    public StringAttribute(string value)
    {
        this.Value = value;
    }

    public static string? GetValue<T>(Enum value) where T : StringAttribute
    {
        var type = value.GetType();
        var name = Enum.GetName(type, value);
        // An undefined value, such as a cast number or an undeclared flag combination, has no name
        // and yields null; a named member without the attribute yields an empty string.
        if (string.IsNullOrEmpty(name) == true)
        {
            return null;
        }
        var fi = type.GetField(name);
        var attr = fi?.GetCustomAttributes(false).OfType<T>().SingleOrDefault();
        return attr is null ? string.Empty : attr.Value;
    }

    public static bool HasAttribute<T>(Enum value) where T : StringAttribute
    {
        var type = value.GetType();
        var name = Enum.GetName(type, value);
        if (string.IsNullOrEmpty(name) == true)
        {
            return false;
        }
        var fi = type.GetField(name);
        var attr = fi?.GetCustomAttributes(false).OfType<T>().SingleOrDefault();
        return attr != null;
    }

    public static string? GetValue<T>(object obj) where T : StringAttribute
    {
        // Reads from the object's runtime class, not its members.
        var attr = obj.GetType().GetCustomAttributes(false).OfType<T>().SingleOrDefault();
        return attr is null ? string.Empty : attr.Value;
    }
}
