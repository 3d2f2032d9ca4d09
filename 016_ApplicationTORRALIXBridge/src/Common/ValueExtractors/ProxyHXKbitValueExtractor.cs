/*
 * Reads a kbit value by taking the sentence containing the key, then the word containing "kbit",
 * then the text before the first "k" and after "=".
 */
using Application.TORRALIX.Common;

namespace Application.TORRALIX.Bridge.Common.ValueExtractors;

public sealed class ProxyHXKbitValueExtractor : IValueExtractor
{
  public Func<string, string> ExtractionFunction( string key ) => s =>
  {
    if ( string.IsNullOrEmpty( key ) ) return null;

    var firstSplit = s.Split('.').SingleOrDefault(x => x.Contains(key));
    if ( string.IsNullOrEmpty( firstSplit ) ) return null;

    firstSplit = firstSplit.Split(' ').SingleOrDefault(x => x.Contains("kbit"));
    if ( string.IsNullOrEmpty( firstSplit ) ) return null;

    // For example "rate=1200kbit" becomes "rate=1200", which gives "1200"; without "=" the text is
    // returned as it is.
    firstSplit = firstSplit.Split('k')[0];
    if ( firstSplit.Contains( '=' ) )
      firstSplit = firstSplit.Split( '=' )[1];

    return firstSplit;

  };
}
