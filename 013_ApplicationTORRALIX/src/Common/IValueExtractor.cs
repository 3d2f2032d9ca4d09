/*
 * Returns, for a given key, a function mapping a string to a nullable string.
 */
using System;

namespace Application.TORRALIX.Common;

public interface IValueExtractor
{
	Func<string, string?>	ExtractionFunction(string key);
}
