/*
 * Returns, for a key, an optional string-to-nullable-string extraction function, or null.
 */
namespace Application.TORRALIX.Common
{
    public interface IValueExtractor
    {
        Func<string, string?>? ExtractionFunction(string key);
    }
    
}
