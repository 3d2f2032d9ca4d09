/*
 * Maps a key to a string-to-string function that callers then apply to their input text.
 */
using System;

namespace Application.TORRALIX.Common
{
    public interface IValueExtractor
    {
        Func<string, string> ExtractionFunction(string key);
    }
}
