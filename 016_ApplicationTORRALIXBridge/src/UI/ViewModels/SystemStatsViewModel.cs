/*
 * View model for a statistics window that shows CPU, memory, GPU and network figures, plus six
 * rolling charts, while the VPN or HX service process is running. A one-second timer, combined
 * with a running flag, advances UpTime and samples every chart. Each UpTime change refreshes all
 * display strings by polling the services, and stores GPU and RTT numbers in fields that the chart
 * lambdas read later. When both services stop, or the reset command runs, the strings return to
 * their zero defaults and the chart points are cleared. Every subscription is tied to the view
 * model's disposal through AddToDisposables(this).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Application.TORRALIX.Bridge.Common;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Common;
using DynamicData.Binding;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Components.UI.Config;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Legends;
using OxyPlot.Series;

namespace Application.TORRALIX.Bridge.UI.ViewModels;

public class SystemStatsViewModel : BaseWindowViewModel
{
  private readonly CpuNotifier m_cpuNotifier;
  /// <summary>
  /// Observable.Interval is cold, so the uptime counter and each chart's sampler each start their
  /// own one-second timer on subscription.
  /// </summary>
  private readonly IObservable<long> m_timer;
  private readonly IObservable<bool> m_isRunning;
  /// <summary>
  /// Points are trimmed only when the count exceeds this before an add, so a series settles at 61
  /// points: at 61, one point is removed and one added.
  /// </summary>
  private const uint m_maxPoints = 60U;

  #region system stat properties
  
  // default values for system stats that has to updated on started connection
  private const string m_zeroPercent = "0.0 %";
  private const string m_zeroMs = "0 ms";
  private const string m_zeroBps = "0 bit/s";
  private const string m_zeroPacketLoss = "0 packets";
  
  // values to send data to plot
  private double m_rttValue;
  /// <summary>
  /// Written by the UpTime refresh and read by the chart lambdas, so each plotted GPU/RTT sample is
  /// whatever the latest refresh stored.
  /// </summary>
  private double m_processGPUEncodeValue;
  private double m_processGPUDecodeValue;
  private double m_processGPU3DComputeValue;
  private double m_systemGPUEncodeValue;
  private double m_systemGPUDecodeValue;
  private double m_systemGPU3DComputeValue;
  
  [Reactive]
  public string CpuUsageString
  {
    get;
    set;
  }

  [Reactive] 
  public string MemoryUsageString
  {
    get;
    set;
  }
  
  [Reactive]
  public string ProcessGPUEncodeString
  {
    get;
    set;
  }

  [Reactive]
  public string ProcessGPUDecodeString
  {
    get;
    set;
  }

  [Reactive]
  public string ProcessGPU3DComputeString
  {
    get;
    set;
  }
  
  [Reactive]
  public string SystemGPUEncodeString
  {
    get;
    set;
  }

  [Reactive]
  public string SystemGPUDecodeString
  {
    get;
    set;
  }

  [Reactive]
  public string SystemGPU3DComputeString
  {
    get;
    set;
  }
  
  [Reactive]
  public string BufferString
  {
    get;
    set;
  }
  
  [Reactive]
  public string SendBpsString
  {
    get;
    set;
  }

  [Reactive]
  public string ReceiveBpsString
  {
    get;
    set;
  }

  [Reactive]
  public string PacketLossString
  {
    get;
    set;
  }

  [Reactive]
  public string RTTString { get; set; }

  [Reactive]
  public string UpTimeString
  {
    get;
    set;
  }

  [Reactive]
  public TimeSpan UpTime
  {
    get;
    set;
  }

  // Created by the constructor below, so the base class must not bind it.
  [DoNotBind]
  public ReactiveCommand<Unit, Unit> ResetStatisticsCommand { get; }

  #endregion

  #region PlotModels
  
  public PlotModel SendPlotModel { get; init; }
  
  public PlotModel ReceivePlotModel { get; init; }
  
  public PlotModel RttPlotModel { get; init; }
  
  public PlotModel PacketLossPlotModel { get; init; }
  
  public PlotModel ProcessGPUPlotModel { get; init; }
  
  public PlotModel SystemGPUPlotModel { get; init; }
  
  /// <summary>
  /// Working set converted from bytes to MiB, e.g. 209715200 bytes gives 200.0.
  /// </summary>
  private static double UIMemoryUse => Process.GetCurrentProcess().WorkingSet64 / 1024.0 / 1024.0;
  
  #endregion

  /// <summary>
  /// Plot models are built last. WhenAnyValue emits current values on subscribe, so if both
  /// services are already stopped, the stop handler runs here while the plot properties are still
  /// null; hence the null checks.
  /// </summary>
  public SystemStatsViewModel(
    VPNService vpnService,
    ProxyHXService hxService,
    DiscoveryService discoveryService)
  {
    CpuUsageString = m_zeroPercent;
    
    MemoryUsageString = m_zeroPercent;
    
    ProcessGPUEncodeString = m_zeroPercent;
    
    ProcessGPUDecodeString = m_zeroPercent;
    
    ProcessGPU3DComputeString = m_zeroPercent;

    SystemGPUEncodeString = m_zeroPercent;
    
    SystemGPUDecodeString = m_zeroPercent;
    
    SystemGPU3DComputeString = m_zeroPercent;
    
    BufferString = m_zeroMs;
    
    SendBpsString = m_zeroBps;

    ReceiveBpsString = m_zeroBps;
    
    PacketLossString = m_zeroPacketLoss;

    RTTString = m_zeroMs;

    UpTimeString = "0d 0h 0m 0s";
    
    ShowHelpButton = false;

    ShowMinimizeButton = false;

    // Setting UpTime first fires the UpTime refresh, which writes live values. The assignments
    // after it then overwrite those with zeros, so a reset shows zeros until the next tick. If
    // UpTime is already zero, no refresh fires.
    ResetStatisticsCommand = ReactiveCommand.Create(() =>
    {
      UpTime = TimeSpan.Zero;
    
      CpuUsageString = m_zeroPercent;

      MemoryUsageString = m_zeroPercent;

      ProcessGPUEncodeString = m_zeroPercent;
      
      ProcessGPUDecodeString = m_zeroPercent;

      ProcessGPU3DComputeString = m_zeroPercent;
      
      SystemGPUEncodeString = m_zeroPercent;
      
      SystemGPUDecodeString = m_zeroPercent;

      SystemGPU3DComputeString = m_zeroPercent;
      
      BufferString = m_zeroMs;
    
      SendBpsString = m_zeroBps;

      ReceiveBpsString = m_zeroBps;
      
      PacketLossString = m_zeroPacketLoss;

      RTTString = m_zeroMs;

      if (SendPlotModel != null)
        ClearPlot(SendPlotModel);
      
      if (ReceivePlotModel != null) 
        ClearPlot(ReceivePlotModel);
      
      if (RttPlotModel != null)
        ClearPlot(RttPlotModel);
      
      if (PacketLossPlotModel != null)
        ClearPlot(PacketLossPlotModel);
      
      if (ProcessGPUPlotModel != null)
        ClearPlot(ProcessGPUPlotModel);

      if (SystemGPUPlotModel != null)
        ClearPlot(SystemGPUPlotModel);
    });

    // Disposed together with this view model.
    m_cpuNotifier = new CpuNotifier(1000);

    m_cpuNotifier.AddToDisposables(this);

    m_timer = Observable.Interval(TimeSpan.FromSeconds(1));

    // CombineLatest emits the combined state of both services, so the flag is true while either
    // service is running.
    m_isRunning = Observable.CombineLatest(
      vpnService.WhenAnyValue(x => x.ProcessState).Select(x => x == ProcessState.Running),
      hxService.WhenAnyValue(x => x.ProcessState).Select(x => x == ProcessState.Running),
      (isVpnRunning, isGpuRunning) => isVpnRunning || isGpuRunning
    );

    // A false can repeat whenever either service changes between non-running states, and each
    // repeat clears the strings and charts again.
    m_isRunning
      .Where(x => !x)
      .Select(_ => TimeSpan.Zero)
      .Subscribe(x =>
      {
        UpTime = x;
        
        CpuUsageString = m_zeroPercent;

        MemoryUsageString = m_zeroPercent;

        ProcessGPUEncodeString = m_zeroPercent;

        ProcessGPUDecodeString = m_zeroPercent;

        ProcessGPU3DComputeString = m_zeroPercent;

        SystemGPUEncodeString = m_zeroPercent;

        SystemGPUDecodeString = m_zeroPercent;

        SystemGPU3DComputeString = m_zeroPercent;

        BufferString = m_zeroMs;

        SendBpsString = m_zeroBps;

        ReceiveBpsString = m_zeroBps;

        PacketLossString = m_zeroPacketLoss;

        RTTString = m_zeroMs;

        if (SendPlotModel != null)
          ClearPlot(SendPlotModel);
        
        if (ReceivePlotModel != null) 
          ClearPlot(ReceivePlotModel);
        
        if (RttPlotModel != null)
          ClearPlot(RttPlotModel);
        
        if (PacketLossPlotModel != null)
          ClearPlot(PacketLossPlotModel);
        
        if (ProcessGPUPlotModel != null)
          ClearPlot(ProcessGPUPlotModel);
        
        if (SystemGPUPlotModel != null)
          ClearPlot(SystemGPUPlotModel);
      })
      .AddToDisposables(this);

    // Emits on every tick and also on every change of the running flag. A flag change while
    // running (for example, the second service starting) therefore adds an extra second outside
    // the timer. Nothing emits before the timer's first tick.
    m_timer
      .CombineLatest(m_isRunning)
      .Where(x => x.Second)
      .Select(_ => UpTime.Add(TimeSpan.FromSeconds(1)))
      .BindTo(this, x => x.UpTime)
      .AddToDisposables(this);

    // Builds the uptime text, e.g. 90061 seconds gives "1d 1h 1m 1s", then polls the services for
    // all other figures.
    this
      .WhenAnyValue(x => x.UpTime)
      .Select(x => $"{x.Days}d {x.Hours}h {x.Minutes}m {x.Seconds}s")
      .Subscribe(x =>
      {
        UpTimeString = x;

        var isVpnRunning = vpnService.ProcessState == ProcessState.Running;

        var isGpuRunning = hxService.ProcessState == ProcessState.Running;

        // CPU, memory and GPU figures are gated on either service running, while buffer, packet
        // loss and RTT require the VPN service specifically.
        var cpu = (isVpnRunning || isGpuRunning) ? m_cpuNotifier.GetCpuPercentageUsed() : 0;
        
        CpuUsageString = $"{cpu:N1} %";

        // The summed MemoryUse values are treated as MiB, matching UIMemoryUse, against available
        // memory converted from bytes to MiB. Example: 512 MiB used of 16384 MiB gives 3.125,
        // shown as "3.1 %".
        var memory = (isVpnRunning || isGpuRunning) ? (vpnService.MemoryUse + hxService.MemoryUse + discoveryService.MemoryUse + UIMemoryUse) / (GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1048576.0) * 100 : 0;

        MemoryUsageString = $"{memory:N1} %";
        
        m_processGPUEncodeValue = (isVpnRunning || isGpuRunning) ? TruncateValue(hxService.ProcessVideoEncode) : 0;

        m_processGPUDecodeValue = (isVpnRunning || isGpuRunning) ? TruncateValue(hxService.ProcessVideoDecode) : 0;

        m_processGPU3DComputeValue = (isVpnRunning || isGpuRunning) ? TruncateValue(hxService.Process3D) : 0;

        m_systemGPUEncodeValue = (isVpnRunning || isGpuRunning) ? TruncateValue(hxService.SystemVideoEncode) : 0;

        m_systemGPUDecodeValue = (isVpnRunning || isGpuRunning) ? TruncateValue(hxService.SystemVideoDecode) : 0;

        m_systemGPU3DComputeValue = (isVpnRunning || isGpuRunning) ? TruncateValue(hxService.System3D) : 0;
        
        ProcessGPUEncodeString = $"{m_processGPUEncodeValue:N1} %";

        ProcessGPUDecodeString = $"{m_processGPUDecodeValue:N1} %";

        ProcessGPU3DComputeString = $"{m_processGPU3DComputeValue:N1} %";
        
        SystemGPUEncodeString = $"{m_systemGPUEncodeValue:N1} %";

        SystemGPUDecodeString = $"{m_systemGPUDecodeValue:N1} %";

        SystemGPU3DComputeString = $"{m_systemGPU3DComputeValue:N1} %";
        
        var buffer = (uint)(isVpnRunning ? vpnService.BufferLength : 0);
        
        BufferString = $"{buffer} ms";
        
        // The bandwidth strings are not gated on running state and always show the VPN service's
        // current figures.
        SendBpsString = vpnService.SendBps.ToBandwidthUnitFromBytes();

        ReceiveBpsString = vpnService.ReceiveBps.ToBandwidthUnitFromBytes();

        var packetLoss = (uint)(isVpnRunning ? vpnService.SendLostPackets : 0);
        
        PacketLossString = $"{packetLoss} packets";

        // Divided by 1000, then cut to two decimals, e.g. 12345 becomes 12.34. RTTString uses
        // default number formatting rather than N1.
        m_rttValue = isVpnRunning ? TruncateValue(vpnService.Rtt / 1000.0) : 0;
        
        RTTString = $"{m_rttValue} ms";
      })
      .AddToDisposables(this);
    
    var sendPlotValues = new List<Func<double>>
    {
      () => TruncateValue(vpnService.SendBps * 8 / 1000000.0)
    };
    string[] sendPlotSeriesTitle = ["Sent in megabits"];
    SendPlotModel = CreatePlotModel(
      chartTitle: "Send", 
      lineSeriesTitle: sendPlotSeriesTitle,
      values: sendPlotValues
    );
    
    var receivePlotValues = new List<Func<double>>
    {
      () => TruncateValue(vpnService.ReceiveBps * 8 / 1000000.0)
    };
    string[] receivePlotSeriesTitle = ["Received in megabits"];
    ReceivePlotModel = CreatePlotModel(
      chartTitle: "Receive", 
      lineSeriesTitle: receivePlotSeriesTitle,
      values: receivePlotValues
    );
    
    var rttPlotValues = new List<Func<double>>
    {
      () => m_rttValue
    };
    string[] rttPlotSeriesTitle = ["Round Trip Time in milliseconds"];
    RttPlotModel = CreatePlotModel(
      chartTitle: "Round Trip Time", 
      lineSeriesTitle: rttPlotSeriesTitle,
      values: rttPlotValues
    );
    
    // Reads SendLostPackets directly without the running check. Sampling only happens while the
    // flag is true.
    var packetLossPlotValues = new List<Func<double>>
    {
      () => vpnService.SendLostPackets
    };
    string[] packetLossPlotSeriesTitle = ["Lost packets"];
    PacketLossPlotModel = CreatePlotModel(
      chartTitle: "Packet Loss", 
      lineSeriesTitle: packetLossPlotSeriesTitle,
      values: packetLossPlotValues
    );
    
    // The order must match the lambda order below, because series, titles and colours share one
    // index.
    string[] gpuPlotSeriesTitle = [ "3D percentage", "Decode percentage", "Encode percentage" ];
    var gpuPlotValues = new List<Func<double>>
    {
      () => m_processGPU3DComputeValue,
      () => m_processGPUDecodeValue,
      () => m_processGPUEncodeValue
    };
    ProcessGPUPlotModel = CreatePlotModel(
      chartTitle: "Process GPU", 
      lineSeriesTitle: gpuPlotSeriesTitle,
      values: gpuPlotValues
    );

    var systemGpuPlotValues = new List<Func<double>>
    {
      () => m_systemGPU3DComputeValue,
      () => m_systemGPUDecodeValue,
      () => m_systemGPUEncodeValue
    };
    SystemGPUPlotModel = CreatePlotModel(
      chartTitle: "System GPU",
      lineSeriesTitle: gpuPlotSeriesTitle,
      values: systemGpuPlotValues
    );
  }

  /// <summary>
  /// Creates one line series per value function and subscribes a sampler on the shared timer. The
  /// values list may hold at most three entries (one per colour) and no more than the title array,
  /// otherwise indexing throws.
  /// </summary>
  private PlotModel CreatePlotModel(
    string chartTitle, 
    string[] lineSeriesTitle, 
    List<Func<double>> values)
  {
    var chartModel = new PlotModel
    {
      Title = ""
    };
    
    var lineSeriesList = new List<LineSeries>();

    var lineColors = new List<OxyColor>
    {
      OxyColor.Parse("#2ca02c"),
      OxyColor.Parse("#ff7f0e"),
      OxyColor.Parse("#1f77b4")
    };

    var legend = new Legend
    {
      LegendPosition = LegendPosition.TopRight,
      LegendPlacement = LegendPlacement.Outside,
      LegendOrientation = LegendOrientation.Horizontal,
      LegendTitleFontWeight = FontWeights.Bold
    };
    
    chartModel.Legends.Add(legend);

    // Series are added in the same order as the values, so index idx links each function to its
    // series in the sampler below.
    foreach (var (val, idx) in values.Select((val, idx) => (val, idx)))
    {
      var lineSeries = new LineSeries
      {
        Title = lineSeriesTitle[idx] ?? "",
        InterpolationAlgorithm = null,
        MarkerType = MarkerType.None, 
        MarkerStroke = lineColors[idx],
        Color = lineColors[idx]
      };

      lineSeriesList.Add(lineSeries);
      
      chartModel.Series.Add(lineSeries);
    }

    // X values are plain elapsed seconds since the model was created, and labels are blanked so
    // only the axis title shows.
    var dateAxis = new DateTimeAxis
    {
      Position = AxisPosition.Bottom,
      Title = "60 seconds",
      MajorGridlineStyle = LineStyle.None,
      MinorGridlineStyle = LineStyle.None,
      IsZoomEnabled = false,
      IsPanEnabled = false,
      MajorTickSize = 0,
      MinorTickSize = 0,
      LabelFormatter = _ => string.Empty // erasing default 0, etc. values on axis
    };
    
    var linearAxis = new LinearAxis
    {
      Position = AxisPosition.Left,
      MajorGridlineStyle = LineStyle.Solid,
      MinorGridlineStyle = LineStyle.Dot,
      Minimum = 0,
      IsZoomEnabled = false,
      IsPanEnabled = false
    };

    // Add axes
    chartModel.Axes.Add(dateAxis);
    chartModel.Axes.Add(linearAxis);

    chartModel.Background = OxyColor.FromRgb(35, 35, 35);
    chartModel.TextColor = OxyColors.White;
    
    // Captured once at creation, so after a clear or a pause, x values continue from the time
    // since creation rather than restarting at zero.
    var start = DateTime.UtcNow;

    m_timer
      .CombineLatest(m_isRunning)
      .Where(x => x.Second)
      .Subscribe(_ =>
      {
        var delta = DateTime.UtcNow - start;

        // Interval ticks run off the UI thread, so points are changed under SyncRoot, the same
        // lock ClearPlot takes.
        lock (chartModel.SyncRoot)
        {
          foreach (var (val, idx) in values.Select((val, idx) => (val, idx)))
          {
            var lineSeries = lineSeriesList[idx];
            if (lineSeries.Points.Count > m_maxPoints)
              lineSeries.Points.RemoveAt(0);
          
            lineSeries.Points.Add(new DataPoint(delta.TotalSeconds, val()));
          }
        }

        // Passing true makes OxyPlot refresh series data before redrawing.
        chartModel.InvalidatePlot(true);
      })
      .AddToDisposables(this);
    
    return chartModel;
  }

  #region Helpers

  /// <summary>
  /// Truncates toward zero to two decimals, e.g. 3.456 gives 3.45 and -1.239 gives -1.23.
  /// </summary>
  private static double TruncateValue(double value)
  {
    var f = Math.Truncate(value * 100) / 100;

    return f;
  }

  /// <summary>
  /// Removes points only from LineSeries and leaves axes and legends intact. A null model returns
  /// early.
  /// </summary>
  private static void ClearPlot(PlotModel plotModel)
  {
    if (plotModel is null)
      return;
    
    lock (plotModel.SyncRoot)
    {
      foreach (var series in plotModel.Series)
      {
        if (series is LineSeries lineSeries)
        {
          lineSeries.Points.Clear();
        }
      }
    }
    
    plotModel.InvalidatePlot(true);
  }

  #endregion
}
