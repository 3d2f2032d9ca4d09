using System;

namespace PrisaDex.NdiGroupEditor.Attributes;

/// <summary>
/// Valid only on fields, so on an enum it can mark only members.
/// </summary>
[AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
public sealed class PathAttribute : StringAttribute
{
    public PathAttribute(string value)
        : base(value)
    {
    }
}
