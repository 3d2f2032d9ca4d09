/*
 * Acts as a process-wide logger that turns each log call into a LogEntry and publishes it through
 * the LogEntries observable. Every distinct event name is also collected as a facility. LogRange
 * can republish earlier entries through the same channel.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Application.TORRALIX.Common;
using Microsoft.Extensions.Logging;

namespace Application.TORRALIX.Bridge.Common.Logging;

public sealed class LogSink : ILogger
{
    private static readonly Lazy<LogSink> lazy = new(() => new LogSink());
    /// <summary>
    /// Used as a concurrent set of event names; the stored values are always null and only the keys
    /// matter.
    /// </summary>
    private static readonly ConcurrentDictionary<string, object?> _facilities = new();
    public static LogSink _Instance => lazy.Value;
    
    private LogSink() {}
    
    public readonly ObservableProperty<LogEntry> LogEntries = new();

    /// <summary>
    /// Returns a snapshot list, so later additions do not change a list that was already returned.
    /// </summary>
    public static IReadOnlyList<string> _Facilities => _facilities.Keys.ToList();

    /// <summary>
    /// Scopes are not supported: the sink returns null and keeps no scope state.
    /// </summary>
    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null!;
    public bool IsEnabled(LogLevel logLevel) => true;
    /// <summary>
    /// Republishes the given entries in list order, just as if they had just been logged.
    /// </summary>
    public void LogRange(List<LogEntry> entries) => entries.ForEach(LogEntries.Notify);
    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
    {
        if (!string.IsNullOrEmpty(eventId.Name))
            _facilities.TryAdd(eventId.Name, null);
        
        // The formatter is not called; the message text is state.ToString(), or null when the
        // state is null.
        var entry = new LogEntry(state?.ToString(), eventId, logLevel, exception);
        
        LogEntries.Notify(entry);
    }
}
