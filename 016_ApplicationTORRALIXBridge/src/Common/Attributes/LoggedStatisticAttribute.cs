/*
 * Attribute for properties only, which stores a statistic's name and unit as public readonly
 * fields set once by its constructor.
 */
using System;

namespace Application.TORRALIX.Bridge.Common.Attributes
{
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class LoggedStatisticAttribute : Attribute
  {
    public readonly string Name;
    public readonly string Unit;

    public LoggedStatisticAttribute(string name, string unit)
    {
      Name = name;
      Unit = unit;
    }
  }
}
