/*
 * Returns the trimmed text after the last key occurrence, for example "port: 5960" gives "5960",
 * or null for empty key.
 */
using Application.TORRALIX.Common;

namespace Application.TORRALIX.Bridge.Common.ValueExtractors;

public sealed class DiscoveryPortValueExtractor : IValueExtractor
{
  public Func<string, string> ExtractionFunction( string key ) => s => string.IsNullOrEmpty( key ) ? null : s.Split( [ key ], StringSplitOptions.RemoveEmptyEntries ).LastOrDefault()?.Trim();
}
