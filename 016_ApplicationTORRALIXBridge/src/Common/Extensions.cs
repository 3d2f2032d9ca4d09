using System.Net.NetworkInformation;

namespace Application.TORRALIX.Bridge.Common;

public static class Extensions
{
  public static string RemoveWhitespace( this string input )
  {
    return new string(
      input.ToCharArray()
      .Where( c => !char.IsWhiteSpace( c ) )
      .ToArray() );
  }

  /// <summary>
  /// Formats the value into useful bandwidth units.
  /// Default unit is bit/s.
  /// </summary>
  /// <param name="value">The value to be formatted</param>
  /// <returns>A string, formatted to the proper bandwith unit equivallent</returns>
  public static string ToBandwidthUnit( this ulong value )
  {
    // Each unit covers values up to 1000 times the previous one; values past the last bound stay
    // in the last unit.
    var units = new[] { "bit/s", "Kbit/s", "Mbit/s", "Gbit/s", "Tbit/s", "SNAPPY FAST bit/s", "CRAZY FAST bit/s", "INSANE FAST bit/s", "STUPID FAST bit/s" };
    for ( var i = 0; i < units.Length; i++ )
    {
      // The bound is inclusive, so exactly 1000 prints as "1000 bit/s" and 1500 prints as "1.5
      // Kbit/s".
      if ( value <= Math.Pow( 1000, i + 1 ) )
        return DigitsAfterDecimal( value / Math.Pow( 1000, i ) ) + " " + units[ i ];
    }
    return DigitsAfterDecimal( value / Math.Pow( 1000, units.Length - 1 ) ) + " " + units[ units.Length - 1 ];
  }

  /// <summary>
  /// Formats the value (assuming it to be in Kbit/s) into useful bandwidth units.
  /// Default unit is bit/s.
  /// </summary>
  /// <param name="value">The value, in Kbit/s, to be formatted</param>
  /// <returns>A string, formatted to the proper bandwith unit equivallent</returns>
  public static string ToBandwidthUnitFromKbits( this uint value )
  {
    return ToBandwidthUnit( value * 1000UL ); // Convert to bits
  }

  /// <summary>
  /// Formats the value (assuming it to be in bytes) into useful bandwidth units.
  /// Default unit is bit/s.
  /// </summary>
  /// <param name="value">The value, in Bps, to be formatted</param>
  /// <returns>A string, formatted to the proper bandwith unit equivallent</returns>
  public static string ToBandwidthUnitFromBytes( this uint value )
  {
    return ToBandwidthUnit( value * 8UL ); // Bytes to bits
  }

  private static string DigitsAfterDecimal( double value, int digitsAfterDecimal = 1 )
  {
    // Rounds halves away from zero, 1.25 gives 1.3, and formats with the current culture's decimal
    // separator.
    return Math.Round( value, digitsAfterDecimal, MidpointRounding.AwayFromZero ).ToString();
  }
}
