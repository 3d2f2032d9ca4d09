using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Common;
using Microsoft.Extensions.Logging;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Services;

public class ProxyHXTestService : ProcessHost, ISingletonService {

  private static readonly TimeSpan RetestInterval = TimeSpan.FromSeconds(5);
  private static readonly string[] separator = new string[] { "is" };
  private const int MaxAttempts = 12;
  private const int RequiredGPUCount = 1;

  private int m_attempt;
  private readonly EventId m_eventId;
  private readonly object m_gpuLock;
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
  public bool TestStateUnknown {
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

  private void AddGPU(String gpu, string facilityName, ILogger logger) {
    // Duplicate GPU names are ignored, so a GPU seen in several passes is listed and logged only
    // once.
    lock (m_gpuLock) {
      if (m_gpuList.Contains(gpu)) {
        return;
      }
      m_gpuList.Add(gpu);
    }
    logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] Discovered GPU: {gpu}");
  }

  private IReadOnlyList<string> SnapshotGPUs() {
    lock (m_gpuLock) {
      // Returns a copy, so callers never share the list that AddGPU mutates under the lock.
      return m_gpuList.ToArray();
    }
  }

  private void StartTestPass(string facilityName, ILogger logger) {
    ++m_attempt;
    logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] running tests (pass {m_attempt})...");
    LaunchAsync();
  }

  private void OnTestPassCompleted(string facilityName, ILogger logger) {
    var gpuList = SnapshotGPUs();
    // Entries equal to "Auto" (any case) are kept in GPUList but do not count as GPUs. For
    // example, the list [Auto, GPU0] gives a count of 1.
    var gpuCount = gpuList.Count(x => !string.Equals(x, "Auto", StringComparison.OrdinalIgnoreCase));
    GPUList = gpuList;
    logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] pass {m_attempt} complete, {gpuCount} GPUs detected: {string.Join(", ", gpuList)}");

    // Exit checks run in order: enough GPUs, then the Windows version error, then the attempt
    // limit. A pass that finds a GPU completes successfully even if the Windows error flag is also
    // set.
    if (gpuCount >= RequiredGPUCount) {
      logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] {gpuCount} GPUs detected after {m_attempt} attempts, testing complete.");
      // Clearing the timer cancels any pending retest so that no further passes run once testing
      // is complete.
      m_retest.Disposable = null;
      TestCompleted = true;
      return;
    }

    if (Windows10PlusError) {
      logger.Log(LogLevel.Critical, m_eventId, $"[{facilityName}] ProxyHX cannot run on this version of Windows.");
      m_retest.Disposable = null;
      TestCompleted = true;
      return;
    }

    // With 12 attempts spaced 5 seconds apart, detection gives up roughly a minute after the first
    // pass.
    if (m_attempt >= MaxAttempts) {
      logger.Log(LogLevel.Warning, m_eventId, $"[{facilityName}] no GPUs detected after {m_attempt} attempts, giving up.");
      m_retest.Disposable = null;
      TestCompleted = true;
      return;
    }

    logger.Log(LogLevel.Information, m_eventId, $"[{facilityName}] fewer than {RequiredGPUCount} GPUs detected, retesting in {RetestInterval.TotalSeconds:0} seconds.");

    // Assigning a new timer to the SerialDisposable disposes the previous one, so at most one
    // retest is ever pending. Each retest starts a new pass, which comes back here when it
    // completes.
    m_retest.Disposable = Observable.Timer(RetestInterval)
      .Subscribe(x => StartTestPass(facilityName, logger));
  }
}
