/*
 * Two extractors that each find the space-separated "key=value" token whose name matches exactly,
 * then strip the unit suffix from its value. An empty key or an empty result gives null.
 */
using Application.TORRALIX.Common;

namespace Application.TORRALIX.Bridge.Common.ValueExtractors;

public class VPNBpsValueExtrator : IValueExtractor
{
  public Func<string, string> ExtractionFunction( string key ) => s =>
  {
    if ( string.IsNullOrEmpty( key ) ) return null;

    // Trailing "B", "p", "s" and "." are trimmed in any order, so "rx=1024Bps." gives "1024".
    var result = s.Split(' ')
        .Where(x => x.Contains(key))
        .SingleOrDefault(x => x.Split('=')[0].Trim() == key)
        ?.Split('=').ElementAtOrDefault(1)
        ?.TrimEnd('B', 'p', 's', '.');

    return string.IsNullOrEmpty( result ) ? null : result;
  };
}

public class VPNStatsValueExtrator : IValueExtractor
{
  public Func<string, string> ExtractionFunction( string key ) => s =>
  {
    if(string.IsNullOrEmpty(key))return null;

    // This strips trailing "u", "s" and "." instead, so "lat=350us" gives "350".
    var result = s.Split(' ')
        .Where(x=>x.Contains(key))
        .SingleOrDefault( x => x.Split( '=' )[0].Trim() == key )
        ?.Split( '=' ).ElementAtOrDefault( 1 )
        ?.TrimEnd('u', 's', '.');

    return string.IsNullOrEmpty(result)?null:result;
  };
}
