using System;

namespace PrisaDex.NdiGroupEditor.Attributes;

/// <summary>
/// StringAttribute's enum lookups, called on the enum value.
/// </summary>
public static class EnumExtensions
{
    public static string GetValue<T>(this Enum value) where T : StringAttribute => StringAttribute.GetValue<T>(value);

    public static bool HasAttribute<T>(this Enum value) where T : StringAttribute => StringAttribute.HasAttribute<T>(value);
}
