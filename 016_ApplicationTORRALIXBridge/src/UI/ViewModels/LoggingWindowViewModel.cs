/*
 * Collects log entries from a sink into a filtered, UI-bound queue and plots one chosen time
 * series live with OxyPlot. Every sink entry goes through OnLog, which applies the facility and
 * level toggles; time-series entries also go through OnTimeSeriesLog, which builds the facility
 * and series lists the user picks from. Choosing a series makes OnSelectionChanged build a chart
 * seeded from the queued entries and fed by a filtered sink subscription, while a one-second timer
 * redraws it. Loading a saved JSON log replays entries through the sink and then switches to
 * readback mode, where live entries and chart clicks are ignored. Export writes a snapshot of the
 * queue as text, JSON or a zip holding both.
 */
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Logging;
using Application.TORRALIX.Bridge.UI.Data;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Components.UI.Controls;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Application.TORRALIX.Bridge.UI.ViewModels;

public class LoggingWindowViewModel : BaseWindowViewModel
{
    private readonly LogSink m_logSink;
    /// <summary>
    /// Subscription that feeds points into the chart currently shown; it is replaced each time the
    /// selected series changes.
    /// </summary>
    private IDisposable? m_plotModelHandle;

    public ObservableConcurrentQueue<LogEntry> LogEntries { get; init; }
    public ObservableCollection<FacilityViewModel> Facilities { get; init; }
    public ObservableCollection<TimeSeriesFacility> TimeSeriesFacilities { get; init; }

    [Reactive]
    public PlotModel? PlotModel { get; set; }

    [Reactive]
    public PlotController? PlotController { get; set; }

    [Reactive]
    public TimeSeries? SelectedTimeSeries { get; set; }

    [Reactive]
    public bool EnableAutoScroll { get; set; } = true;

    [Reactive]
    public LogEntry? SelectedLogEntry { get; set; }

    [Handler(nameof(Export))]
    public ReactiveCommand<Unit, Unit>? ExportCommand { get; set; }

    [Reactive]
    public bool LogInformation { get; set; } = true;

    [Reactive]
    public bool LogWarnings { get; set; } = true;

    [Reactive]
    public bool LogErrors { get; set; } = true;
    
    [Reactive]
    public bool LogCritical { get; set; } = true;

    [Reactive]
    public bool LogGeneral { get; set; } = true;

    [Reactive]
    public bool LogTimeSeries { get; set; } = true;

    [Reactive]
    public bool ReadbackMode { get; set; } = true;

    /// <summary>
    /// Follows the log sink live: entries are filtered into LogEntries, time series are collected per
    /// facility, and the chart of the chosen series is redrawn every second.
    /// </summary>
    public LoggingWindowViewModel(LogSink logSink)
    {
        m_logSink = logSink;
        LogEntries = new ObservableConcurrentQueue<LogEntry>();
        Facilities = new ObservableCollection<FacilityViewModel>();
        TimeSeriesFacilities = new ObservableCollection<TimeSeriesFacility>();
        // Overrides the property's initializer, so the window starts in live mode.
        ReadbackMode = false;

        PlotController = new PlotController();
        PlotController.BindMouseDown(OxyMouseButton.Left, new DelegatePlotCommand<OxyMouseDownEventArgs>(Plot_HandleMouseDown));

        // OnLog sees every sink entry; the second subscription sees only time-series entries, so a
        // time-series entry reaches both handlers.
        logSink.LogEntries.Subscribe(OnLog).AddToDisposables(this);
        logSink.LogEntries.Where(x => x.Type == LogType.TimeSeries).Subscribe(OnTimeSeriesLog).AddToDisposables(this);
        this.WhenAnyValue(x => x.SelectedTimeSeries).Subscribe(OnSelectionChanged).AddToDisposables(this);
        // The chart is redrawn on this timer rather than per point; the tick count passed to
        // AddLogEntry plays no part.
        Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(AddLogEntry).AddToDisposables(this);
    }

    /// <summary>
    /// Turns every filter on, shows the saved entries, then enters readback mode so OnLog ignores
    /// live entries.
    /// </summary>
    public async Task<bool> TryLoadJsonAsync(Stream json)
    {
        LogErrors = true;
        LogGeneral = true;
        LogWarnings = true;
        LogCritical = true;
        LogTimeSeries = true;
        LogInformation = true;
        // Bad JSON makes the serializer throw, while a literal null document deserializes to null
        // and yields false below.
        var entries = await JsonSerializer.DeserializeAsync<List<LogEntry>>(json);
        var result = entries?.OrderBy(x => x.Timestamp).ToList();

        if (result == null)
            return false;

        m_logSink.LogRange(result);
        // Set only after LogRange, so entries the sink hands to OnLog during that call are still
        // queued.
        ReadbackMode = true;
        return true;
    }

    public async void Export()
    {
        var sfd = new Microsoft.Win32.SaveFileDialog
        {
            Title = "Export Log",
            Filter = "Zip file (*.zip)|*.zip|Text file (*.txt;*.json)|*.txt;*.json",
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
        };

        if (sfd.ShowDialog() == false)
            return;

        // Snapshot, so entries queued while the file is written are not exported.
        var entries = LogEntries.ToList();

        // Any extension other than .txt or .json, including .zip or none, takes the zip branch.
        switch (Path.GetExtension(sfd.FileName).ToLowerInvariant())
        {
            case ".txt":
                // One line per entry, using the entry's ToString.
                await File.WriteAllLinesAsync(sfd.FileName, entries.Select(x => x.ToString()));
                break;
            case ".json":
                var s = JsonSerializer.Serialize(entries);
                await File.WriteAllTextAsync(sfd.FileName, s);
                break;
            default:
                {
                    using var memoryStream = new MemoryStream();
                    // leaveOpen is true so disposing the archive below writes the zip directory
                    // without closing the memory stream.
                    var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true);
                    {
                        var e = archive.CreateEntry("log.txt");
                        // Block-scoped using closes this entry before the next CreateEntry, as a
                        // zip archive in Create mode allows only one open entry at a time.
                        using var entryStream = e.Open();
                        using var streamWriter = new StreamWriter(entryStream);
                        var s2 = string.Join(Environment.NewLine, entries.Select(x => x.ToString()));
                        await streamWriter.WriteAsync(s2);
                    }
                    
                    {
                        var e = archive.CreateEntry("log.json");
                        using var entryStream = e.Open();
                        using var streamWriter = new StreamWriter(entryStream);
                        var s2 = JsonSerializer.Serialize(entries);
                        await streamWriter.WriteAsync(s2);
                    } 

                    // Flush the archive, release memory stream to be readable
                    archive.Dispose();
                    // Rewinds after writing; otherwise CopyToAsync would start at the end and copy
                    // nothing.
                    memoryStream.Position = 0;

                    // FileMode.Create replaces any existing file.
                    using var fileStream = new FileStream(sfd.FileName, FileMode.Create);
                    await memoryStream.CopyToAsync(fileStream);
                    break;
                }
        }
    }

    /// <summary>
    /// Returns the subscription that appends live points; disposing it stops updates but leaves the
    /// model as drawn. The caller also receives the model through the out parameter.
    /// </summary>
    private IDisposable CreatePlotModel(TimeSeries timeSeries, IObservable<LogEntry> observable, out PlotModel plotModel)
    {
        var model = new PlotModel { Title = timeSeries.Name ?? "" };

        plotModel = model;

        var lineSeries = new LineSeries()
        {
            Title = timeSeries.Name ?? "",
            InterpolationAlgorithm = null,
            MarkerType = MarkerType.Circle,
            SelectionMode = SelectionMode.Single,
            MarkerStroke = OxyColor.FromRgb(255, 255, 255),
            Color = OxyColor.FromRgb(46, 137, 101),
        };

       // Seeds the chart from the already filtered queue, sorted by time, so history hidden by the
       // window's filters is not plotted.
       var values = LogEntries
            .Where(x => x.EventName == timeSeries.Name && x.Facility == timeSeries.Facility)
            .OrderBy(x => x.Timestamp)
            .ToList();

        double minDateTime = 0;
        double maxDateTime = 0;
        // Plot data is changed under SyncRoot, the lock OxyPlot takes while rendering the model.
        lock (model.SyncRoot)
        {
            values.ForEach(x =>
            {
                // An entry without a value is plotted at 0.
                var value = x.Value ?? 0;
                var dateTime = DateTimeAxis.CreateDataPoint(x.Timestamp, value);
                lineSeries.Points.Add(dateTime);
            });

            // With no queued entry matching the series the window starts from the current time. The
            // window opens 2 s before the newest point and ends 28 s after it, a 30 s span.
            var time = values.Count > 0 ? values.Last().Timestamp : DateTime.UtcNow;
            minDateTime = DateTimeAxis.ToDouble(time - TimeSpan.FromSeconds(2));
            maxDateTime = DateTimeAxis.ToDouble(time.AddSeconds(28));
        }

        var xAxis = new DateTimeAxis
        {
            Position = AxisPosition.Bottom,
            StringFormat = "dd/MM HH:mm",
            Title = "Date Time",
            Minimum = minDateTime,
            Maximum = maxDateTime,
            MinorIntervalType = DateTimeIntervalType.Seconds,
            IntervalType = DateTimeIntervalType.Minutes,
            MajorGridlineStyle = LineStyle.Solid,
            MinorGridlineStyle = LineStyle.Dot,
        };

        var yAxis = new LinearAxis
        {
            Position = AxisPosition.Left,
            Title = timeSeries.Name ?? "",
            IsPanEnabled = true,
            IsZoomEnabled = true,
            MajorGridlineStyle = LineStyle.Solid,
            MinorGridlineStyle = LineStyle.Dot,
        };

        model.Axes.Add(xAxis);
        model.Axes.Add(yAxis);
        model.Series.Add(lineSeries);

        model.Background = OxyColor.FromRgb(47, 47, 47);
        model.TextColor = OxyColors.White;
        
        
        // Passing true makes OxyPlot refresh its data from the series points.
        model.InvalidatePlot(true);
        
        // minDateTime and maxDateTime are captured here, so each shift below builds on the
        // previous one.
        return observable.Subscribe(logEntry =>
        {
            lock (model.SyncRoot)
            {
                var value = logEntry.Value ?? 0;
                var dateTime = DateTimeAxis.CreateDataPoint(logEntry.Timestamp, value);
                lineSeries.Points.Add(dateTime);
                
                const int shiftOutOfBoundsSpeed = 10;
                
                // On reaching the right edge both edges move 10 s right: a window of t-2 s to t+28
                // s becomes t+8 s to t+38 s. It moves once per entry, by 10 s however far past the
                // edge the entry lies.
                if (DateTimeAxis.ToDouble(logEntry.Timestamp) >= maxDateTime)
                {
                    // Round-trips through DateTime at 1 ms precision to add whole seconds.
                    var minDate = DateTimeAxis.ToDateTime(minDateTime, TimeSpan.FromMilliseconds(1));
                    var maxDate = DateTimeAxis.ToDateTime(maxDateTime, TimeSpan.FromMilliseconds(1));

                    minDateTime = DateTimeAxis.ToDouble(minDate.AddSeconds(shiftOutOfBoundsSpeed));
                    maxDateTime = DateTimeAxis.ToDouble(maxDate.AddSeconds(shiftOutOfBoundsSpeed));
                    xAxis.Minimum = minDateTime;
                    xAxis.Maximum = maxDateTime;
                }
            }
        });
    }

    private void Plot_HandleMouseDown(IView view, IController controller, OxyMouseDownEventArgs e)
    {
        // Clicks are ignored in readback mode and before any chart exists.
        if (ReadbackMode || PlotModel == null)
            return;
    
        // DateTimeAxis derives from LinearAxis and is added first, so this finds the time axis and
        // the mouse X maps to a time.
        var axis = PlotModel.Axes.FirstOrDefault(a => a is LinearAxis) as LinearAxis;
        if (axis == null)
            return;

        var mousePos = e.Position;
        var value = axis.InverseTransform(mousePos.X);

        // Auto scroll is turned off before selecting the entry.
        EnableAutoScroll = false;
        var targetTime = DateTimeAxis.ToDateTime(value, TimeSpan.FromMilliseconds(1));
        // Picks the queued entry whose timestamp lies closest to the clicked time, by absolute
        // tick distance.
        SelectedLogEntry = LogEntries.OrderBy(obj => Math.Abs((obj.Timestamp - targetTime).Ticks)).First();

        //Mark event as not handled so other plot actions work
        e.Handled = false;
    }

    private void AddLogEntry(long x)
    {
        PlotModel?.InvalidatePlot(true);
    }

    private void OnLog(LogEntry x)
    {
        // In readback mode the queue holds only loaded entries.
        if (ReadbackMode)
            return;
        
        // Facilities is UI-bound, so it is changed on the dispatcher thread; entries with no
        // facility register none.
        if (Facilities.Any(y => y.Facility == x.Facility) == false && !string.IsNullOrEmpty(x.Facility))
        {
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                Facilities.Add(new FacilityViewModel(x.Facility));
            });
        }

        var facility = Facilities.Where(y => y.Facility == x.Facility).FirstOrDefault();

        // An entry whose facility is unknown or empty skips this check and is kept.
        if (facility != null && facility.IsEnabled == false)
            return;

        if (x.Type == LogType.General && !LogGeneral)
            return;

        if(x.Type == LogType.TimeSeries && !LogTimeSeries)
            return;

        // Level toggles apply only to general entries; levels other than these four always pass,
        // and time-series entries are governed only by LogTimeSeries and their facility.
        if(x.Type == LogType.General)
        {
            if(x.LogLevel == Microsoft.Extensions.Logging.LogLevel.Error && !LogErrors)
                return;

            if(x.LogLevel == Microsoft.Extensions.Logging.LogLevel.Warning && !LogWarnings)
                return;

            if((x.LogLevel == Microsoft.Extensions.Logging.LogLevel.Critical) && !LogCritical)
                return;

            if(x.LogLevel == Microsoft.Extensions.Logging.LogLevel.Information && !LogInformation)
                return;
        }

        LogEntries.EnqueueAndNotify(x);
    }

    /// <summary>
    /// Reads the toggle when each entry arrives, so switching it off stops further live points
    /// without rebuilding the chart.
    /// </summary>
    private bool CanLogTimeSeries(LogEntry x) => LogTimeSeries;

    private void OnTimeSeriesLog(LogEntry x)
    {
        var facility = TimeSeriesFacilities.FirstOrDefault(y => y.Facility == x.Facility);
        
        // A series is added only for a facility already known. The first entry from a new facility
        // creates the facility alone; e.g. two entries for facility F, event E: the first adds F,
        // the second adds E.
        if(facility != null && !facility.TimeSeries.Any(y => y.Name == x.EventName))
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                facility.TimeSeries.Add(new TimeSeries { Name = x.EventName, Facility = x.Facility, EventId = x.EventId});
            });
        
        if(facility != null)
            return;
        
        System.Windows.Application.Current.Dispatcher.Invoke(() =>
        {
            TimeSeriesFacilities.Add(new TimeSeriesFacility { Facility = x.Facility });
        });
    }

    private void OnSelectionChanged(TimeSeries? x)
    {
        // Stops the previous chart's feed before any new one is built.
        m_plotModelHandle?.Dispose();

        if (SelectedTimeSeries == null)
            return;

        // Live points come straight from the sink and pass only the time-series toggle, the name
        // and facility match and the facility's enabled flag, with an unknown facility counting as
        // enabled.
        var oscWindow = m_logSink.LogEntries
            .Where(CanLogTimeSeries)
            .Where(y => y.EventName == SelectedTimeSeries?.Name && y.Facility == SelectedTimeSeries?.Facility)
            .Where(y => Facilities.SingleOrDefault(z => z.Facility == y.Facility)?.IsEnabled ?? true);

        m_plotModelHandle = CreatePlotModel(SelectedTimeSeries, oscWindow, out var model);
        PlotModel = model;
    }
}
