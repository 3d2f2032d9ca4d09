/*
 * Ignores the key and returns the whole line only when it reports a GPU encoder failure.
 */
using Application.TORRALIX.Common;

namespace Application.TORRALIX.Bridge.Common.ValueExtractors;

public sealed class ProxyHXEncodingLimitExtractor : IValueExtractor
{
  public Func<string, string> ExtractionFunction( string key )
    => s => s.Contains( "Unable to open a GPU encoder for this channel" )
     ? s
     : null;
}
