/*
 * Three logging severities, in order: TRACE, then INFO, then ERROR.
 */
namespace Framework.UI.Logging
{
    public enum LogLevel
    {
        TRACE,
        INFO,
        ERROR,
    }
}
