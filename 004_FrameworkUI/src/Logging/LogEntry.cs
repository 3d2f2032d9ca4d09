/*
 * Carries one log record from a Logger to a formatter; Timestamp defaults to the UTC time at which
 * the entry is created.
 */
using System;

namespace Framework.UI.Logging
{
    public sealed class LogEntry
    {
        public LogLevel Level { get; set; }

        public string Facility { get; set; }

        public string Message { get; set; }

        public DateTime Timestamp { get; set; } = DateTime.UtcNow;

        public string Data { get; set; }

        public string Trace { get; set; }
    }
}
