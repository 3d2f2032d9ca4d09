namespace Application.TORRALIX.Bridge.Common.Logging;

/// <summary>
/// The kind of a log entry, carried as its EventId's Id: text, or a value of a time series.
/// </summary>
public enum LogType
{
    General = 1,
    TimeSeries = 2,
}
