/*
 * Declares a contract that returns a string-mapping function for a key.
 */
using System;

namespace Application.TORRALIX.Common
{
    public interface IValueExtractor
    {
        Func<string, string> ExtractionFunction(string key);
    }
}
