using System;

namespace PrisaDex.NdiGroupEditor.Attributes;

/// <summary>
/// Valid on fields and on classes: a class carries the root of its fields' paths.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
public sealed class PathAttribute : StringAttribute
{
    public PathAttribute(string value)
        : base(value)
    {
    }
}
