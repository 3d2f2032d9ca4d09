/*
 * Contract mapping a key to a function that turns one string into another.
 */
using System;

namespace Application.TORRALIX.Common;

public interface IValueExtractor
{
    Func<string, string> ExtractionFunction(string key);
}
