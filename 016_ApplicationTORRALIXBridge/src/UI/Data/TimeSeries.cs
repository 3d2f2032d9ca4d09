using System.Collections.ObjectModel;
using Microsoft.Extensions.Logging;

namespace Application.TORRALIX.Bridge.UI.Data;

/// <summary>
/// One series of logged values (an event of a facility) that the log window can chart.
/// </summary>
public class TimeSeries
{
    public string Name { get; set; } = string.Empty;
    public string Facility { get; set; } = string.Empty;
    public EventId EventId { get; set; }
}

/// <summary>
/// A facility and the series it logs.
/// </summary>
public class TimeSeriesFacility
{
    public string Facility { get; set; } = string.Empty;
    public ObservableCollection<TimeSeries> TimeSeries { get; } = new();
}
