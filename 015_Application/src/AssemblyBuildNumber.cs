/*
 * Assembly-level attribute holding an integer build number, which is zero when the parameterless
 * constructor is used.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly)]
internal class AssemblyBuildNumber : Attribute
{
    public int Value { get; private set; }

    public AssemblyBuildNumber() : this(0)
    {
    }

    public AssemblyBuildNumber(int value)
    {
        Value = value;
    }
}
