/*
 * Repeatedly launches a proxy executable in test mode and turns its text output into reactive
 * capability flags and a GPU list. Each output line is split at the first "is" into a key and a
 * value. GPU names go into a lock-guarded list that persists across passes, while codec lines each
 * set one flag. When the process exits, the pass is judged: a non-"Auto" GPU, the Windows version
 * message or the twelfth attempt ends testing with TestCompleted; otherwise a five-second timer
 * held in a SerialDisposable starts the next pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Common;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Services;

public class ProxyHXTestService : ProcessHost, ISingletonService {

  /// <summary>
  /// Wait between a pass that found no GPU and the next launch; with MaxAttempts at 12 there are at
  /// most 11 such waits.
  /// </summary>
  private static readonly TimeSpan RetestInterval = TimeSpan.FromSeconds(5);
  /// <summary>
  /// With a split count of 2, a line is cut only at the first "is", so "GPU is NAME" yields "GPU"
  /// and "NAME".
  /// </summary>
  private static readonly string[] separator = new string[] { "is" };
  private const int MaxAttempts = 12;
  /// <summary>
  /// Only entries other than "Auto" count toward this.
  /// </summary>
  private const int RequiredGPUCount = 1;

  private int m_attempt;
  private readonly EventId m_eventId;
  /// <summary>
  /// Guards m_gpuList, which the output handler writes and SnapshotGPUs copies.
  /// </summary>
  private readonly object m_gpuLock;
  /// <summary>
  /// Holds the pending retest timer; assigning a new value or null disposes the previous one.
  /// </summary>
  private readonly SerialDisposable m_retest;
  private readonly List<string> m_gpuList;

  [Reactive]
  private ProxyHXError? ProxyHXErrors {
    get; set;
  }

  [Reactive]
  public bool TestCompleted {
    get; private set;
  }

  [Reactive]
  public bool TestFailedToComplete {
    get; private set;
  }

  [Reactive]
  public bool HasCompatibleGPU {
    get; private set;
  }

  [Reactive]
  public bool SupportsHEVCEncoding {
    get; private set;
  }

  [Reactive]
  public bool SupportsHEVCDecoding {
    get; private set;
  }

  [Reactive]
  public bool SupportsHEVC10Encoding {
    get; private set;
  }

  [Reactive]
  public bool SupportsHEVC10Decoding {
    get; private set;
  }

  [Reactive]
  public bool SupportsH264Encoding {
    get; private set;
  }

  [Reactive]
  public bool SupportsH264Decoding {
    get; private set;
  }

  [Reactive]
  public bool Windows10PlusError {
    get; private set;
  }

  [Reactive]
  public IReadOnlyList<string> GPUList {
    get; private set;
  }

  /// <summary>
  /// Runs the proxy program in its test mode, in passes, until a GPU is found. A pass prints
  /// "GPU is NAME" for each GPU, "H264 encoding is supported" (or "not supported") for each codec
  /// and direction, and "Windows 10 or later is required" where it can't run.
  /// </summary>
  public ProxyHXTestService(ILogger<ProxyHXTestService> logger)
    : base("Application.NDI.ProxyHX.x64.exe", logger, "-test") {
    const string facilityName = "ProxyHX Test";
    m_eventId = new EventId(1, facilityName);
    m_gpuLock = new object();
    m_retest = new SerialDisposable();
    m_gpuList = new List<string>();
    // Starts empty so bindings see a non-null list before the first pass ends.
    GPUList = Array.Empty<string>();
    m_retest.AddToDisposables(this);

    // Subscribed before the first launch at the end of the constructor, so the handler is in place
    // when output starts.
    Output.Subscribe(line => {
      var parts = line.Split(separator, 2, StringSplitOptions.TrimEntries);
      if (parts.Length < 2) {
        return;
      }
      // Any value not starting with "not" counts as supported: "not supported" gives false and
      // "supported" gives true.
      bool supported = !parts[1].StartsWith("not", StringComparison.OrdinalIgnoreCase);
      switch (parts[0]) {
        case "GPU": AddGPU(parts[1], facilityName, logger); break;
        case "H264 encoding": SupportsH264Encoding = supported; break;
        case "H264 decoding": SupportsH264Decoding = supported; break;
        case "HEVC encoding": SupportsHEVCEncoding = supported; break;
        case "HEVC decoding": SupportsHEVCDecoding = supported; break;
        case "HEVC10 encoding": SupportsHEVC10Encoding = supported; break;
        case "HEVC10 decoding": SupportsHEVC10Decoding = supported; break;
        // Only the key matters here; the text after "is" is ignored.
        case "Windows 10 or later": Windows10PlusError = true; break;
      }
    }).AddToDisposables(this);

    // A pass ends when the program exits; one that could not run at all leaves the test unfinished.
    this.WhenAnyValue(x => x.ProcessState)
      .Where(x => x is ProcessState.Exited && m_attempt > 0)
      .Subscribe(_ => {
        // The m_attempt filter above ignores exit states seen before the first pass is launched.
        TestFailedToComplete = Exit == null;
        // Excludes "Auto" the same way as the count in OnTestPassCompleted.
        HasCompatibleGPU = SnapshotGPUs().Any(x => !string.Equals(x, "Auto", StringComparison.OrdinalIgnoreCase));
        OnTestPassCompleted(facilityName, logger);
      })
      .AddToDisposables(this);

    StartTestPass(facilityName, logger);
  }

  /// <summary>
  /// Adds each name once, so the list grows across passes without duplicates; only new names are
  /// logged, outside the lock.
  /// </summary>
  private void AddGPU(String gpu, string facilityName, ILogger logger) {
    lock (m_gpuLock) {
      if (m_gpuList.Contains(gpu)) {
        return;
      }
      m_gpuList.Add(gpu);
    }
    logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] Discovered GPU: {gpu}");
  }

  /// <summary>
  /// Returns an array copy so callers can enumerate it without holding the lock.
  /// </summary>
  private IReadOnlyList<string> SnapshotGPUs() {
    lock (m_gpuLock) {
      return m_gpuList.ToArray();
    }
  }

  /// <summary>
  /// The counter is raised before launching so that the exit handler's check passes and passes are
  /// numbered from 1.
  /// </summary>
  private void StartTestPass(string facilityName, ILogger logger) {
    ++m_attempt;
    logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] running tests (pass {m_attempt})...");
    LaunchAsync();
  }

  /// <summary>
  /// Checks run in order (GPU found, Windows error, attempt limit); each one clears the timer and
  /// sets TestCompleted.
  /// </summary>
  private void OnTestPassCompleted(string facilityName, ILogger logger) {
    var gpuList = SnapshotGPUs();
    var gpuCount = gpuList.Count(x => !string.Equals(x, "Auto", StringComparison.OrdinalIgnoreCase));
    // The published list keeps any "Auto" entry, so a list of "Auto" and "X" gives gpuCount 1.
    GPUList = gpuList;
    logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] pass {m_attempt} complete, {gpuCount} GPUs detected: {string.Join(", ", gpuList)}");

    if (gpuCount >= RequiredGPUCount) {
      logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] {gpuCount} GPUs detected after {m_attempt} attempts, testing complete.");
      m_retest.Disposable = null;
      TestCompleted = true;
      return;
    }

    // Retrying cannot help when the program needs a newer Windows, so testing stops at once.
    if (Windows10PlusError) {
      logger.Log(LogLevel.Critical, m_eventId, $"[{facilityName}] ProxyHX cannot run on this version of Windows.");
      m_retest.Disposable = null;
      TestCompleted = true;
      return;
    }

    if (m_attempt >= MaxAttempts) {
      logger.Log(LogLevel.Warning, m_eventId, $"[{facilityName}] no GPUs detected after {m_attempt} attempts, giving up.");
      m_retest.Disposable = null;
      TestCompleted = true;
      return;
    }

    logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] fewer than {RequiredGPUCount} GPUs detected, retesting in {RetestInterval.TotalSeconds:0} seconds.");

    // The timer fires once; the next completed pass replaces or clears this subscription.
    m_retest.Disposable = Observable.Timer(RetestInterval)
      .Subscribe(x => StartTestPass(facilityName, logger));
  }
}
