/*
 * Runs one external executable as a child process, writes lines to its standard input, and
 * publishes each line of its standard output and standard error through Output and Errors. Each
 * instance adds itself to a static list when constructed and removes itself in Dispose. The
 * constructor finds the executable either in the application folder or along SearchPaths, then
 * reflects over the runtime type's properties. A property marked InputBinding sends a "key value"
 * line whenever it changes. A property marked OutputBinding is set from any output line that
 * contains its key. LaunchAsync builds the start info through LaunchCheck and blocks a worker
 * thread until the process and both streams end. StopAsync writes "exit" and arms a 60 second
 * kill.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Application.TORRALIX.Common.Attributes;
using DynamicData.Binding;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Timer = System.Timers.Timer;

namespace Application.TORRALIX.Common;

public class ProcessHost : ReactiveObjectBase
{
    protected Process m_process;
    protected ProcessStartInfo m_startInfo;
    private ChildProcessManager m_job;
    public readonly string ProcessName;
    public readonly string[] Arguments;
    public readonly string ProcessLaunchName;
    
    /// <summary>
    /// Shared by all instances: added in the constructor, removed in Dispose.
    /// </summary>
    private static readonly List<ProcessHost> _processHosts = new();
    public static IReadOnlyList<ProcessHost> _ProcessHosts => _processHosts;
    /// <summary>
    /// Read only in the constructor, so it must be set before hosts are created.
    /// </summary>
    public static List<string> SearchPaths = null;
    
    public readonly ObservableProperty<string> Errors = new();
    public readonly ObservableProperty<string> Output = new();
    private readonly ILogger m_logger;
    /// <summary>
    /// Id 0 named after the process; used for the exit-code log lines.
    /// </summary>
    private readonly EventId m_eventId;

    [Reactive]
    public int? Exit { get; private set; }

    [Reactive]
    public bool ShutdownRequested { get; private set; }

    [Reactive]
    public ProcessState ProcessState { get; set; }

    public double MemoryUse
    {
        get
        {
            try
            {
                m_process?.Refresh();
                // Gives private memory in MiB; for example 52428800 bytes / 1048576 = 50.0. Gives
                // 0 when there is no process, when it has exited, when the state is not Running,
                // or when Refresh or the read throws.
                return m_process == null || m_process.HasExited || ProcessState != ProcessState.Running ? 0 : m_process.PrivateMemorySize64 / (1024 * 1024.0);
            }
            catch
            {
                return 0;
            }
        }
    }
    
    [Application.TORRALIX.Common.Attributes.Handler(nameof(ErrorHandler))]
    public ReactiveCommand<string, string> ErrorCommand { get; set; }

    public string ErrorHandler(string errorMessage)
    {
        // Returns the message unchanged, so the command's result equals its input.
        return errorMessage;
    }
    
    #region Constructors
    public ProcessHost(string processName, ILogger logger, params string[] args)
    {
        m_logger = logger;
        Arguments = args;

        // With no search paths, the name is taken relative to the application base directory and
        // is not checked until LaunchCheck; for example "tool.exe" gives ProcessName "tool".
        if (SearchPaths == null || SearchPaths.Count == 0)
        {
            ProcessName = Path.GetFileNameWithoutExtension(processName);
            ProcessLaunchName = Path.Combine(AppContext.BaseDirectory, processName);
        }
        else
        {
            var exePath = FindProcess(processName, SearchPaths);
            if (exePath != null)
            {
                ProcessLaunchName = exePath;
                ProcessName = Path.GetFileNameWithoutExtension(ProcessLaunchName);
            }
            else
            {
                // Empty names make LaunchCheck return false, so a later LaunchAsync ends in
                // Faulted.
                ProcessLaunchName = string.Empty;
                ProcessName = string.Empty;
            }
        }

        m_eventId = new EventId(0, ProcessName);

        _processHosts.Add(this);
        BuildInputBindings();
        BuildOutputBindings();
    }
    #endregion
    #region Methods

    private void BuildInputBindings()
    {
        // GetType() is used so that properties declared on subclasses are bound as well.
        foreach (var property in GetType()
                     .GetProperties()
                     .Where(x => x.GetCustomAttribute<InputBinding>() != null))
        {
            var attribute = property.GetCustomAttribute<InputBinding>();

            // Throttle sends only the value that stays unchanged for 16 ms, so a burst of changes
            // sends just the last one. That value is read with GetValue at send time.
            this.WhenAnyPropertyChanged(property.Name)
                .Throttle(TimeSpan.FromMilliseconds(16))
                .Subscribe(async x =>
                {
                    // When there is no live process, InputAsync returns false and the value is
                    // dropped, not queued.
                    await InputAsync($"{attribute.Key} {property.GetValue(this)}");
                })
                .AddToDisposables(this);
        }
    }

    private void BuildOutputBindings()
    {
        foreach (var property in GetType()
                     .GetProperties()
                     .Where(x => x.GetCustomAttribute<OutputBinding>() != null))
        {
            var fieldValue = property.GetValue(this);
            var attribute = property.GetCustomAttribute<OutputBinding>();

            // Applied to both Errors and Output, so a key found on either stream updates the
            // property.
            IDisposable ObservableSubscriber(ObservableProperty<string> observable) =>
                observable
                    .Where(x => x != null && x.Contains(attribute.Key))
                    .Select(x =>
                    {
                        try
                        {
                            // If the extractor or the converter throws or returns null, the
                            // property is left unchanged.
                            return attribute.CustomExtractor(x);
                        }
                        catch (Exception e)
                        {
                            return null;
                        }
                    })
                    .Select(x =>
                    {
                        if (x == null)
                            return null;

                        try
                        {
                            return attribute.ValueConverter.Convert(x);
                        }
                        catch (Exception e)
                        {
                            return null;
                        }
                    })
                    .Subscribe(x =>
                    {
                        if (x == null)
                            return;
                        
                        property.SetValue(this, x);
                    });

            ObservableSubscriber(Errors).AddToDisposables(this);
            ObservableSubscriber(Output).AddToDisposables(this);
        }
    }
    
    /// <summary>
    /// Logs each state change and each error line of the helper under eventId, prefixed with "[facilityName]".
    /// </summary>
    protected void LogStateAndErrors(EventId eventId, string facilityName)
    {
        // WhenAnyValue emits the current value on subscribe, so the initial state is also logged.
        this.WhenAnyValue(x => x.ProcessState)
            .Subscribe(x => m_logger.Log(LogLevel.Information, eventId, $"[{facilityName}] {x}"))
            .AddToDisposables(this);
        Errors.Subscribe(x => m_logger.Log(LogLevel.Error, eventId, $"[{facilityName}] {x}"))
            .AddToDisposables(this);
    }

    /// <summary>
    /// Executes ErrorCommand, naming the helper by facilityName, when the helper can't be started or ends
    /// with an exit code other than 0, so that view models subscribed to it report the failure.
    /// </summary>
    protected void ReportFailures(string facilityName)
    {
        // Null (running or reset) and 0 are ignored. Because LaunchAsync resets Exit to null, the
        // same non-zero code on two runs is reported twice.
        this.WhenAnyValue(x => x.Exit).Where(x => x is not (null or 0)).Select(x => $"{facilityName} stopped with exit code {x}.")
            .Merge(this.WhenAnyValue(x => x.ProcessState).Where(x => x == ProcessState.Faulted).Select(_ => $"{facilityName} could not be started."))
            .Subscribe(x => ErrorCommand.Execute(x).Subscribe().Dispose())
            .AddToDisposables(this);
    }

    public bool LaunchCheck(params string[] args)
    {
        if (string.IsNullOrEmpty(ProcessLaunchName))
            return false;
        
        if (!File.Exists(ProcessLaunchName))
            return false;

        // The constructor arguments come first, then the per-launch ones, each trimmed and joined
        // by single spaces; for example ["-a "] and [" -b"] give "-a -b". No quoting is added.
        var arguments = Arguments.Select(x => x.Trim());
        arguments = arguments.Concat(args.Select(x => x.Trim()));
        
        m_startInfo = new(ProcessLaunchName)
        {
            CreateNoWindow = true,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardError = true,
            RedirectStandardOutput = true,
            Arguments = string.Join(" ", arguments),
            WorkingDirectory = Path.GetDirectoryName(ProcessLaunchName),
        };

        return true;
    }
    
    public virtual async Task LaunchAsync(params string[] args)
    {
        // The state is set to Running before the worker starts, so a second call made while this
        // run is still going returns here.
        if (ProcessState == ProcessState.Running)
            return;

        ProcessState = ProcessState.Running;
        await Task.Run(() =>
        {
            try
            {
                if (!LaunchCheck(args))
                    throw new Exception("Launch check failed.");
                
                // Ends a previous instance that is still running before it is replaced.
                if (m_process != null && !m_process.HasExited)
                    m_process.Kill();

                m_process = new()
                {
                    StartInfo = m_startInfo,
                    EnableRaisingEvents = true,
                };
                
                // Each launch gets a fresh job; this process's handle is added to it after Start,
                // when the handle exists.
                m_job?.Dispose();
                m_job = new();
                // Cleared so that a code equal to the previous run's still counts as a change for
                // ReportFailures.
                Exit = null;

                // The using disposes the process when the run ends; the field is cleared
                // afterwards so InputAsync and Kill see no process.
                using (m_process)
                using (AutoResetEvent errorWaitHandle = new AutoResetEvent(false))
                using (AutoResetEvent outputWaitHandle = new AutoResetEvent(false))
                {
                    m_process.OutputDataReceived += (sender, e) =>
                    {
                        // Null Data marks the end of the stream and releases the matching wait
                        // below.
                        if (e.Data == null)
                            outputWaitHandle.Set();
                        else
                        {
                            Output.Notify(e.Data);
                        }
                    };
                    m_process.ErrorDataReceived += (sender, e) =>
                    {
                        if (e.Data == null)
                            errorWaitHandle.Set();
                        else
                        {
                            Errors.Notify(e.Data);
                        }
                    };

                    m_process.Start();
                    m_process.BeginErrorReadLine();
                    m_process.BeginOutputReadLine();

                    m_job.AddProcess(m_process.SafeHandle);

                    // Waits for both stream end-of-data signals (null Data) as well as exit, so no
                    // late output lines arrive after Exit is set. The state turns Exited only in
                    // the finally below, once this run is cleared: what it starts (a retest) keeps
                    // its own process and state.
                    if (m_process.WaitForExit(-1) && outputWaitHandle.WaitOne(-1) && errorWaitHandle.WaitOne(-1))
                    {
                        Exit = m_process.ExitCode;

                        // default(int) is 0, so only a zero exit is logged as information.
                        if (Exit == default(int))
                            m_logger.LogInformation(m_eventId, $"[{ProcessName}] Exit code: {Exit}.");
                        else
                            m_logger.LogWarning(m_eventId, $"[{ProcessName}] Exit code: {Exit}.");
                    }
                }
                
                // Skipped when an exception is thrown, in which case the field keeps the process
                // disposed by the using.
                m_process = null;
            }
            catch (Exception e)
            {
                // The finally block always overwrites this with Exited, so Faulted is seen only
                // as it is set.
                ProcessState = ProcessState.Faulted;
            }
            finally
            {
                // Reset once the state is Exited: a stop asked for meanwhile is refused, so none is left pending.
                ProcessState = ProcessState.Exited;
                ShutdownRequested = false;
            }
        });
    }

    public async Task StopAsync()
    {
        // Returns if a stop is already pending or the run has exited.
        if (ShutdownRequested || ProcessState == ProcessState.Exited)
            return;

        ShutdownRequested = true;
        await Task.Run(async () =>
        {
            try
            {
                // Kills the process after 60 s unless the timer is disposed first. It is also
                // registered in Disposables, so disposing the host cancels it.
                var timeout = Observable.Timer(TimeSpan.FromSeconds(60))
                    .Subscribe(x => m_process?.Kill());
                timeout.AddToDisposables(this);
                
                // If "exit" cannot be written, the timer stays armed and after 60 s kills whatever
                // process is then set.
                if (await InputAsync("exit"))
                {
                    // Cancels the kill once the state leaves Running. The current value is emitted
                    // first, so it cancels at once if the process has already stopped.
                    this.WhenAnyValue(x => x.ProcessState)
                        .Where(x => x != ProcessState.Running)
                        .Subscribe(x =>
                        {
                            // ReSharper disable once AccessToDisposedClosure
                            timeout.Dispose();
                        })
                        .AddToDisposables(this);
                }
            }
            catch (Exception e)
            {
            }
        });
    }

    public void Kill()
    {
        try
        {
            m_process?.Kill();
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Returns false when there is no process, when it has exited, or when the write or flush
    /// throws; returns true only after the line has been flushed.
    /// </summary>
    public async Task<bool> InputAsync(string input)
    {
        try
        {
            if (m_process == null || m_process.HasExited)
                return false;
            
            await m_process.StandardInput.WriteLineAsync(input);
            await m_process.StandardInput.FlushAsync();
        }
        catch (Exception e)
        {
            return false;
        }

        return true;
    }

    public override void Dispose()
    {
        try
        {
            // The host leaves the shared list first, then the job and the process go, and its
            // subscriptions are disposed last.
            _processHosts.Remove(this);
            m_job?.Dispose();
            m_process?.Kill();
            m_process?.Dispose();
            Disposables?.Dispose();
        }
        catch (Exception e)
        {
        }

        GC.SuppressFinalize(this);
    }
    #endregion

    /// <summary>
    /// Searches the paths in order and returns the first match, so earlier entries win.
    /// </summary>
    public static string FindProcess(string processName, List<string> paths)
    {
        if (paths == null)
            return null;
        
        foreach (var path in paths)
        {
            var exePath = FindProcess(processName, path);
            if(exePath != null)
                return exePath;
        }

        return null;
    }
    
    public static string FindProcess(string processName, string path)
    {
        return FindProcess(Path.Combine(path, processName));
    }

    public static string FindProcess(string path)
    {
        var directory = Path.GetDirectoryName(path);
        if (directory == null)
            return null;
        
        var info = new DirectoryInfo(directory);
        var filename = Path.GetFileName(path);
        if (filename == null)
            return null;

        // Matches names with ordinal ==, so the case must match exactly; on success the combined
        // path is returned unchanged.
        if (!(info.Exists && info.EnumerateFiles().Any(f => f.Name == filename)))
            return null;
    
        return path;
    }
}
