/*
 * Hands out the single LogSink instance for every category name, so all loggers feed one stream;
 * Dispose leaves it untouched.
 */
using Microsoft.Extensions.Logging;

namespace Application.TORRALIX.Bridge.Common.Logging;

public sealed class LogSinkProvider : ILoggerProvider
{
    public ILogger CreateLogger(string categoryName)
    {
        return LogSink._Instance;
    }

    public void Dispose()
    {
    }
}
