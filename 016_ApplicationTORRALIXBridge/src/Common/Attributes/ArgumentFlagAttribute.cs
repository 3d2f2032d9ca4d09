/*
 * Attribute that carries a single flag string and hands it straight to the StringAttribute base.
 */
using Application.TORRALIX.Common;

namespace Application.TORRALIX.Bridge.Common.Attributes
{
  public sealed class ArgumentFlagAttribute : StringAttribute
  {
    public ArgumentFlagAttribute(string flag) : base(flag) { }
  }
}
