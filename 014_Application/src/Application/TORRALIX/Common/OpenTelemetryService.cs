/*
 * Sends named telemetry events to a logger with the category "otel.event", gated by a
 * data-collection flag that is read at construction and read again whenever the watched settings
 * file changes. The static constructor builds one EventId per enum member, named by its
 * DisplayName attribute or by the member name. LogEvent looks up that id and calls the
 * LogInformation extension on this object, which comes back into Log. Log drops the event unless
 * the flag is set or the event's member carries BypassDataCollectionCheckAttribute. Dispose stops
 * the watcher.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Application.TORRALIX.Common.Attributes;
using Microsoft.Extensions.Logging;

namespace Application.TORRALIX.Common;

public sealed class OpenTelemetryService : ISingletonService, ILogger, IDisposable
{
    #region Fields

    /// <summary>
    /// Cache of loggers keyed by category; Log only ever asks for "otel.event".
    /// </summary>
    private readonly ConcurrentDictionary<string, ILogger> m_loggers = new();

    private readonly ILoggerFactory m_factory;
    
    private readonly FileSystemWatcher m_watcher;

    /// <summary>
    /// Written by the constructor and by the watcher callback, which runs on a thread-pool thread.
    /// </summary>
    private bool m_canLog = false;
    
    private static readonly Dictionary<OpenTelemetryEvent, EventId> events = new();

    #endregion
    
    #region Constructors

    static OpenTelemetryService()
    {
        foreach (OpenTelemetryEvent value in Enum.GetValues(typeof(OpenTelemetryEvent)))
        {
            // A member without a DisplayName attribute falls back to its own name on the next
            // line.
            var attribute = typeof(OpenTelemetryEvent).GetField(value.ToString())?.GetCustomAttribute<DisplayNameAttribute>();
            var displayName = attribute?.DisplayName ?? value.ToString();
            events.Add(value, new EventId((int)value, displayName));
        }
    }

    public OpenTelemetryService(ILoggerFactory loggerFactory)
    {
        m_factory = loggerFactory;
        var settingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "NDI", "ndi-data-settings.v1.json");
        // Each Changed event on the settings file reads the flag again. If WatchFile returns null,
        // the flag keeps the value read on the next line.
        m_watcher = WatchFile(settingsPath, () => m_canLog = NDICommonUtils.IsDataCollectionFlagTrue());
        m_canLog = NDICommonUtils.IsDataCollectionFlagTrue();
    }

    #endregion

    #region Methods
    
    public IDisposable BeginScope<TState>(TState state) => null;

    public bool IsEnabled(LogLevel logLevel) => true;
    
    public void LogEvent(OpenTelemetryEvent otelEvent, string message = null)
    {
        // The indexer throws for a value that matches no enum member.
        var eventId = events[otelEvent];
        // The extension wraps the message as state and forwards it to Log below, so the same gate
        // applies.
        this.LogInformation(eventId, message ?? string.Empty);
    }

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception,
        Func<TState, Exception, string> formatter)
    {
        var canLogPerEvent = ((OpenTelemetryEvent)eventId.Id).GetAttribute<BypassDataCollectionCheckAttribute>() != null;
        
        if (!m_canLog && !canLogPerEvent)
            return;
        
        var categoryName = "otel.event";
        var message = state?.ToString();
        
        var logger = m_loggers.GetOrAdd(categoryName, m_factory.CreateLogger(categoryName));
        
        // An empty or null message logs only the event name.
        if (!string.IsNullOrEmpty(message))
        {
            logger.LogInformation("{event}, {message}", eventId.Name, message);
        }
        else
        {
            logger.LogInformation("{event}", eventId.Name);
        }
    }
    
    private static FileSystemWatcher WatchFile(string filePath, Action onChanged)
    {
        try
        {
            var directory = Path.GetDirectoryName(filePath) ?? throw new ArgumentException("Invalid file path.");
            var filename = Path.GetFileName(filePath);

            var watcher = new FileSystemWatcher
            {
                Path = directory,
                Filter = filename,
                NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.Size,
                EnableRaisingEvents = true
            };
            watcher.Changed += (_, _) => onChanged?.Invoke();
            return watcher;
        }
        catch(Exception e)
        {
            // A null watcher is tolerated: Dispose uses a null-conditional call.
            return null;
        }
    }
    
    #endregion
    #region IDisposable
    
    public void Dispose()
    {
        m_watcher?.Dispose();
    }
    
    #endregion
}
