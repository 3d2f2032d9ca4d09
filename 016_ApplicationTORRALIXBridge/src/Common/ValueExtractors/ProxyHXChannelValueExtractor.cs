/*
 * Reads a channel count from an output line in four steps: first a sentence containing the key,
 * then a word containing "ch", then the text before "c", then the value after "=". A null is
 * returned at any empty step.
 */
using Application.TORRALIX.Common;

namespace Application.TORRALIX.Bridge.Common.ValueExtractors;

public sealed class ProxyHXChannelValueExtractor : IValueExtractor
{
  public Func<string, string> ExtractionFunction( string key ) => s =>
  {
    if ( string.IsNullOrEmpty( key ) ) return null;

    var firstSplit = s.Split('.').SingleOrDefault(x => x.Contains(key));
    if ( string.IsNullOrEmpty( firstSplit ) ) return null;

    firstSplit = firstSplit.Split(' ').SingleOrDefault(x => x.Contains("ch"));
    if ( string.IsNullOrEmpty( firstSplit ) ) return null;

    // For example, the token "n=4ch" becomes "n=4", which gives "4"; a token without "=" gives
    // null.
    firstSplit = firstSplit.Split( 'c' )[0];
    if ( string.IsNullOrEmpty( firstSplit ) ) return null;


    var result = firstSplit.Split('=');
    if ( result.Length < 2 ) return null;


    return result[1];
  };
}
