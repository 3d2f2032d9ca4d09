/*
 * Marks an enum field or class with a scheme string; StringAttribute.GetValue returns it, or empty
 * when absent.
 */
using System;

namespace PrisaDex.NdiGroupEditor.Attributes;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public sealed class IpSchemaAttribute : StringAttribute
{
    public IpSchemaAttribute(string value)
        : base(value)
    {
    }
}
