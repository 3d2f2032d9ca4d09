/*
 * Finds the space-separated token named exactly by the key and strips trailing "%" and ".". It
 * parses the rest as an invariant float and reformats it in the current culture, so "gpu=45.5%"
 * gives "45.5" or "45,5".
 */
using Application.TORRALIX.Common;

namespace Application.TORRALIX.Bridge.Common.ValueExtractors;

public class ProxyHXGPUUsageExtrator : IValueExtractor
{
  public Func<string, string> ExtractionFunction( string key ) => s =>
  {
    if ( string.IsNullOrEmpty( key ) ) return null;
    var result = s.Split(' ')
        .Where(x => x.Contains(key))
        .SingleOrDefault(x => x.Split('=')[0].Trim() == key)
        ?.Split('=').ElementAtOrDefault(1)
        ?.TrimEnd('%', '.');

    if ( float.TryParse( result, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var value ) )
      return value.ToString( System.Globalization.CultureInfo.CurrentCulture );

    return null;
  };
}
