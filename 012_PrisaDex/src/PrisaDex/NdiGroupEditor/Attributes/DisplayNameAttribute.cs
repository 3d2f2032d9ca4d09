/*
 * Marks an enum field or a class with a display name, read back through StringAttribute.GetValue.
 */
using System;

namespace PrisaDex.NdiGroupEditor.Attributes;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public sealed class DisplayNameAttribute : StringAttribute
{
    public DisplayNameAttribute(string value)
        : base(value)
    {
    }
}
