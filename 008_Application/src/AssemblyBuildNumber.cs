/*
 * Assembly-level attribute that carries an integer build number, which is zero when none is given.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly)]
class AssemblyBuildNumber : Attribute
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
