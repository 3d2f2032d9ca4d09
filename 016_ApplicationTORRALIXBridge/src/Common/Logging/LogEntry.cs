using System;
using Microsoft.Extensions.Logging;

namespace Application.TORRALIX.Bridge.Common.Logging;

/// <summary>
/// A log record whose EventId carries both the type (Id) and a "Facility: Event" name.
/// </summary>
public class LogEntry
{
    public double? Value { get; set; }
    public DateTime Timestamp { get; init; } = DateTime.UtcNow;
    public LogType Type { get; init; }
    public string? Message { get; init; }
    public EventId EventId { get; init; }
    public string? Facility { get; init; }
    public LogLevel LogLevel { get; init; }
    public string? EventName { get; init; }
    // An exception can't be written as JSON, so the export and readback carry its message only.
    [System.Text.Json.Serialization.JsonIgnore]
    public Exception? Exception { get; init; }
    
    public LogEntry(string? message, EventId eventId, LogLevel logLevel, Exception? exception)
    {
        Message = message;
        EventId = eventId;
        LogLevel = logLevel;
        Exception = exception;

        // The event id is cast straight to LogType, so ids outside that enum produce values with
        // no named member.
        Type = (LogType)eventId.Id;
        
        // Parse facility and event name from the "Facility: Event" event name
        var parts = eventId.Name?.Split(':');
        // Without a colon, the whole name becomes the facility and EventName stays null.
        if (parts?.Length > 0)
            Facility = parts[0].Trim();
        if (parts?.Length > 1)
            EventName = parts[1].Trim();
        
        // For time series data, extract the value
        if (Type == LogType.TimeSeries)
            ParseTimeSeriesValue();
    }

    /// <summary>
    /// Takes the text after the first "value:" marker; if a second marker appears, that text is not
    /// used.
    /// </summary>
    private void ParseTimeSeriesValue()
    {
        try
        {
            if (Message != null && Message.Contains("value:"))
            {
                var valueParts = Message.Split("value:");
                // TryParse uses the current culture, so decimal separators follow the machine
                // locale; on failure Value stays null.
                if (valueParts.Length > 1 && double.TryParse(valueParts[1].Trim(), out var value))
                    Value = value;
            }
        }
        catch
        {
            // Ignore parsing errors
        }
    }

    public override string ToString() => $"{Timestamp} {LogLevel}: {Message}";
}
