/*
 * Base for attributes that carry one string, with static helpers that read it back by reflection.
 * For an enum value the helpers find the field with that name and look for an attribute of type T
 * on it; for an object they look on its runtime class. A missing name, field or attribute gives an
 * empty string or false rather than an exception.
 */
using System;
using System.Linq;
using System.Reflection;

namespace PrisaDex.NdiGroupEditor.Attributes;

[AttributeUsage(AttributeTargets.All)]
public class StringAttribute : Attribute
{
    public readonly string Value;

    public StringAttribute(string value)
    {
        Value = value;
    }

    public static string GetValue<T>(Enum value) where T : StringAttribute
    {
        var type      = value.GetType();
        var stringVal = Enum.GetName(type, value);

        if (stringVal == null)
        {
            return string.Empty;
        }

        var field  = type.GetField(stringVal);

        if (field == null)
        {
            return string.Empty;
        }

        // Pass the concrete attribute type: with T as StringAttribute, a field marked with both
        // DisplayName and IpSchema matches twice and SingleOrDefault throws.
        var result = field.GetCustomAttributes(false).OfType<T>().SingleOrDefault();

        return result != null ? result.Value : string.Empty;
    }

    public static bool HasAttribute<T>(Enum value) where T : StringAttribute
    {
        var type      = value.GetType();
        var stringVal = Enum.GetName(type, value);

        if (stringVal == null)
        {
            return false;
        }

        var enrField = type.GetField(stringVal);

        if (enrField == null)
        {
            return false;
        }

        var result = enrField.GetCustomAttributes(false).OfType<T>().SingleOrDefault();

        return result != null;
    }

    public static string GetValue<T>(object obj) where T : StringAttribute
    {
        var result = obj.GetType().GetCustomAttributes(false).OfType<T>().SingleOrDefault();

        return result != null ? result.Value : string.Empty;
    }
}
