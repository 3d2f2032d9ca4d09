using System.Linq;
using System.Reflection;
using Application.TORRALIX.Bridge.Common.Attributes;

namespace Application.TORRALIX.Bridge.Common.Services;

/// <summary>
/// Simple service to provide access to known launch flags.
/// </summary>
public sealed class LaunchArgumentsService
{
  /// <summary>
  /// True is the flag "/host" was passed in as a launch param.
  /// [Internal testing only]
  /// </summary>
  [ArgumentFlag("/host")]
  public bool HostFlag { get; init; }

  /// <summary>
  /// True if the flag "/join" was passed in as a launch param.
  /// [Internal testing only]
  /// </summary>
  [ArgumentFlag("/join")]
  public bool JoinFlag { get; init; }

  /// <summary>
  /// True if the flag "/local" was passed in as a launch param.
  /// [Internal testing only]
  /// </summary>
  [ArgumentFlag("/local")]
  public bool LocalFlag { get; init; }

  /// <summary>
  /// True if the flag "/autorun" was passed in as a launch param.
  /// </summary>
  [ArgumentFlag("/autorun")]
  public bool AutorunFlag { get; init; }

  /// <summary>
  /// Set to true if you want to suppress the gui
  /// </summary>
  [ArgumentFlag("/noui")]
  public bool NoGuiFlag { get; init; }

  #region Construction
  /// <summary>
  /// Constructor
  /// </summary>
  /// <param name="args"></param>
  public LaunchArgumentsService( string[] args )
  {
    // Only properties carrying ArgumentFlagAttribute are considered; any other property is left at
    // its default.
    var flags = GetType().GetProperties().Where(x=>x.GetCustomAttributes<ArgumentFlagAttribute>().Any());
    foreach ( var flag in flags )
    {
      var other = flag.GetCustomAttribute<ArgumentFlagAttribute>()?.Value;
      if ( string.IsNullOrEmpty( other ) )
        continue;

      // Case-insensitive substring match: an argument such as "/hosting" also sets HostFlag, and
      // flags may appear in any order.
      var argsresult = args.Any(x=>x.ToUpperInvariant().Contains(other.ToUpperInvariant()));
      // Init-only properties are still set here through reflection, after construction has begun.
      flag.SetValue(this, argsresult);
    }
  }
  #endregion
}
