namespace Application.TORRALIX.Common.Attributes;

/// <summary>
/// Attribute that defines the name of a hanlder method for processing output events
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
public sealed class HandlerAttribute : Attribute
{
  public readonly string MethodName;
  /// <summary>
  /// The name is stored as a plain string, so renaming the handler method does not update it.
  /// </summary>
  public HandlerAttribute(string name)
  {
    MethodName = name;
  }
}
