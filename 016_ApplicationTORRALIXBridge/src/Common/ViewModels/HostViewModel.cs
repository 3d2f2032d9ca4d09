namespace Application.TORRALIX.Bridge.Common.ViewModels;

using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.UI.Data;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using System.Windows;

public class HostViewModel : ConnectionViewModel, IHostData
{
    /// <summary>
    /// A private field for the ViewModel to get notification if the server process state changes
    /// </summary>
    private VPNService? m_vpnService = null;

    /// <summary>
    /// A private field that allows the View Model to monitor port forwarding firewall connection test
    /// </summary>
    private PortForwardingService? m_portForwardingService = null;

    // A private field for the property TryAgain
    private bool m_tryAgain = false;
    /// <summary>
    /// An ui property intended for the user to try the port forwarding firewall test again
    /// </summary>
    [Reactive]
    bool TryAgain
    {
        get => m_tryAgain;
        set => this.RaiseAndSetIfChanged(ref m_tryAgain, value);
    }

    // A private field for the property VerifyIPSettings
    private bool m_verifyIPSettings = false;
    [Reactive]
    public bool VerifyIPSettings
    {
        get => m_verifyIPSettings;
        set => this.RaiseAndSetIfChanged(ref m_verifyIPSettings, value);
    }

    // A private field for the property ShouldShowSpinner
    private bool m_shouldShowSpinner = false;
    [Reactive]
    public bool ShouldShowSpinner
    {
        get => m_shouldShowSpinner;
        set => this.RaiseAndSetIfChanged(ref m_shouldShowSpinner, value);
    }

    // A private field for the property IPVerificationError
    private bool m_ipVerificationError = false;
    /// <summary>
    /// Ui property that checks whether we failed to receive a response from the port forwarding firewall test
    /// </summary>
    [Reactive]
    public bool IPVerificationError
    {
        get => m_ipVerificationError;
        set => this.RaiseAndSetIfChanged(ref m_ipVerificationError, value);
    }

    // A private field for the property FailedToObtainPublicIP
    private bool m_failedToObtainPublicIP = false;
    /// <summary>
    /// Ui property if we failed to obtain the public IP address
    /// </summary>
    [Reactive]
    public bool FailedToObtainPublicIP
    {
        get => m_failedToObtainPublicIP;
        set => this.RaiseAndSetIfChanged(ref m_failedToObtainPublicIP, value);
    }

    // A private field for the property PortValidationSucceeded
    private bool m_portValidationSucceeded = false;
    /// <summary>
    /// UI property that indicates if our test to make sure the port is open externally was a success
    /// </summary>
    [Reactive]
    public bool PortValidationSucceeded
    {
        get => m_portValidationSucceeded;
        set => this.RaiseAndSetIfChanged(ref m_portValidationSucceeded, value);
    }

    /// <summary>
    /// ICommand intended to run the port forward test connection
    /// </summary>
    [Handler("RunTestHandler")]
    public ReactiveCommand<Unit, Unit>? RunTestCommand { get; set; }

    public void RunTestHandler()
    {
        // We do not need to wait for the result here, the test updates the UI at its own pace
        this.m_portForwardingService?.RunTestAsync(this.Port);
    }

    /// <summary>
    /// ICommand that copies the ip address, port and key to the system's clipboard
    /// </summary>
    [Handler("CopyToClipboardHandler")]
    public ReactiveCommand<Unit, string?>? CopyToClipboardCommand { get; set; }

    /// <summary>
    /// ICommand that Resets the encryption key
    /// </summary>
    [Handler("ResetEncryptionHandler")]
    public ReactiveCommand<Unit, string>? ResetEncryptionCommand { get; set; }

    public string ResetEncryptionHandler()
    {
        // A new key replaces the current one. The returned value is the command's output.
        this.EncryptionKey = CryptoUtil.GenerateKey();
        return this.EncryptionKey;
    }

    /// <summary>
    /// ICommand handler intended for the View to piggyback off of it to look up the status of the Port Forwarding Service
    /// to display the connection error message for if the test fails
    /// </summary>
    public ReactiveCommand<Unit, Unit>? PortForwardBangCommand { get; set; }

    /// <summary>
    /// The output is three "name=value" lines, each ending with the platform newline. The text is
    /// placed on the clipboard and also returned as the command result.
    /// </summary>
    public string CopyToClipboardHandler()
    {
        StringBuilder sb = new();
        sb.Append("IP Address=").Append(this.IPAddress).Append(Environment.NewLine);
        sb.Append("Public Port=").Append(this.Port).Append(Environment.NewLine);
        sb.Append("Encryption Key=").Append(this.EncryptionKey).Append(Environment.NewLine);
        string text = sb.ToString();
        Clipboard.SetDataObject(text);
        return text;
    }

    public HostViewModel()
    {
    }

    /// <summary>
    /// Services come from the container. The null-forgiving operators assume each one is
    /// registered, and a missing service fails later at first use.
    /// </summary>
    public override void Initialize(IServiceProvider serviceProvider, ILogger logger)
    {
        var vpnService = serviceProvider.GetService<VPNService>()!;
        this.m_vpnService = vpnService;

        var hxService = serviceProvider.GetService<ProxyHXService>()!;
        var settings = serviceProvider.GetService<BridgeSettings>()!;
        var keyValueService = serviceProvider.GetRequiredService<KeyValueService>()!;
        var launchArgsService = serviceProvider.GetService<LaunchArgumentsService>()!;
        this.m_portForwardingService = serviceProvider.GetService<PortForwardingService>()!;
        this.ConnectionTestViewModel = serviceProvider.GetService<ConnectionTestViewModel>()!;

        // Make sure the ProxyHX client quality matches that of the corresponding port service;
        // the quality is scaled down and explicitly rounded to two decimals.
        settings.WhenAnyValue(x => x.HostModel.Quality)
            .Select(x => double.Round((double)x / 100, 2))
            .BindTo(hxService, x => x.Bitrate)
            .AddToDisposables(this);

        // Update buffer size as the user modifies it via the host page
        this.WhenAnyValue(x => x.BufferLength)
            .Throttle(TimeSpan.FromMilliseconds(16))
            .BindTo(this.m_vpnService, x => x.BufferLength)
            .AddToDisposables(this);

        // Update host page buffer size setting from our ConnectionTestViewModel.
        this.ConnectionTestViewModel.WhenAnyValue(x => x.BufferLength)
            .BindTo(this, x => x.BufferLength)
            .AddToDisposables(this);

        // If hxService is close to GPU encoder limits, make sure we reflect that across the settings UI.
        hxService.WhenAnyValue(x => x.GPULimitsReached)
            .BindTo(this, x => x.GPULimitsReached)
            .AddToDisposables(this);

        // In case no host address is set, we default host address to loopback.
        this.WhenAnyValue(x => x.IPAddressString)
            .Where(x => string.IsNullOrEmpty(x))
            .Select(x => "127.0.0.1")
            .BindTo(this, x => x.IPAddressString)
            .AddToDisposables(this);

        // Service state observables
        var isVpnHostRunning = m_vpnService.WhenAnyValue(x => x.ProcessState)
            .Select(x => x == ProcessState.Running);

        // Either service running makes the host count as running, through the OR below.
        var isHxHostRunning = hxService.WhenAnyValue(x => x.ProcessState)
            .Select(x => x == ProcessState.Running);

        // Update UI IsRunning to reflect running state.
        isVpnHostRunning.CombineLatest(isHxHostRunning)
            .Select(x => x.Item1 || x.Item2)
            .BindTo(this, x => x.IsRunning)
            .AddToDisposables(this);

        // Bind the error command of the vpn service to the view model
        this.m_vpnService.ErrorCommand.Subscribe(x =>
        {
            // Execute is cold, so the subscription is what runs the error command. It is disposed
            // right away because the result is not needed.
            this.ErrorCommand.Execute(x).Subscribe().Dispose();
        }).AddToDisposables(this);

        // Start command intended for the ui when the user clicks on the start/stop button
        this.StartCommand.Subscribe(x =>
        {
            if (hxService.ProcessState == ProcessState.Running)
            {
                hxService.StopProxyHX();
            }
            else
            {
                // Start and stop follow each service's own ProcessState separately. If only one of
                // the two services is running, one click stops that one and starts the other.
                _ = hxService.StartProxyHXAsync(connectionData: settings.HostModel);
            }

            // The buffer length is pushed directly, skipping the 16 ms throttled binding. The
            // service then has the current value before it is started or stopped.
            m_vpnService.BufferLength = BufferLength;

            // VpnService is just the watchdog process. If it is running, we stop it.
            if (m_vpnService.ProcessState == ProcessState.Running)
            {
                m_vpnService.StopVPN();
            }
            else
            {
                // Wait for a running port validation test to finish.
                if (this.IsPortValidationRunning)
                {
                    // The one-shot handler starts the watchdog once port validation ends. TryAgain
                    // also holds IsPortValidationRunning true, so a queued retest lengthens the wait.
                    this.PropertyChanged -= HostViewModel_PropertyChanged;
                    this.PropertyChanged += HostViewModel_PropertyChanged;
                }
                else
                {
                    // Now we can start the watchdog.
                    this.m_vpnService.StartVPNAsync(this);
                }
                // The host runtime mode is recorded only on the start path, never on stop.
                keyValueService.SetValue("runtime_mode", RuntimeMode.Host);
            }
        }).AddToDisposables(this);

        var portValidationRunningObservable = this.WhenAnyValue(x => x.IsPortValidationRunning);

        // Observables to monitor the CLI autorun and host flags
        var autoRunAutoHostObservable = launchArgsService.WhenAnyValue(x => x.AutorunFlag).CombineLatest(
            launchArgsService.WhenAnyValue(x => x.HostFlag)).Select(x => x is { Item1: true, Item2: true });

        // Once the port validation test has run and finished, autorun as a host if requested
        IDisposable? autoRunObservable = null;
        // Two guards keep autorun from firing too early. SkipUntil waits for the first time
        // validation reports running, and the filter waits for it to report not running while both
        // the autorun and host flags are true. Without SkipUntil, the initial false from
        // IsPortValidationRunning would start the host before the test ever ran.
        autoRunObservable = portValidationRunningObservable.SkipUntil(portValidationRunningObservable.Where(x => x))
            .CombineLatest(autoRunAutoHostObservable)
            .Where(x => x is {Item1: false, Item2: true })
            .Subscribe(x => {
                // Start up system services on the set port.
                _ = hxService.StartProxyHXAsync(connectionData: settings.HostModel);
                // Both services are started unconditionally here. Unlike StartCommand, this does
                // not check whether they are already running.
                this.m_vpnService.StartVPNAsync(this);

                // Set runtime mode to host so that a client process can sync this setting between host and client views
                keyValueService.SetValue("runtime_mode", RuntimeMode.Host);
                
                // Dispose of the observable
                autoRunObservable?.Dispose();
            }).AddToDisposables(this);

        // Ui status messages
        this.WhenAnyValue(x => x.IsRunning).Where(x => IsRunning)
            .Select(x => "Waiting for clients...")
            .BindTo(this, x => x.StatusMessage)
            .AddToDisposables(this);

        // Determine status messages to show in the UI
        this.m_vpnService.WhenAnyValue(x => x.ActiveConnections).Where(x => IsRunning && !IsShuttingDown)
            .Select(x => $"Bridge is active with {x} client connections.")
            .BindTo(this, x => x.StatusMessage)
            .AddToDisposables(this);

        // Both rates are formatted together. A change to either one re-emits the message, but only
        // while the host is running.
        this.m_vpnService.WhenAnyValue(x => x.SendBps, y => y.ReceiveBps).Where(x => IsRunning)
            .Select(x => $"Send: {Bridge.Common.Extensions.ToBandwidthUnitFromBytes(x.Item1)}; Receive: {Bridge.Common.Extensions.ToBandwidthUnitFromBytes(x.Item2)}")
            .BindTo(this, x => x.BandwidthMessage)
            .AddToDisposables(this);

        //Indicates whether we are in the process if shutting down the service
        var serviceShutdownObservable = hxService.WhenAnyValue(x => x.ShutdownRequested).Select(x => x);
        // Shutting down is reported only while IsRunning is true. It is computed from the current
        // value at the moment either shutdown flag changes.
        m_vpnService.WhenAnyValue(x => x.ShutdownRequested).Select(x => x)
            .CombineLatest(serviceShutdownObservable).Select(x => (x.Item1 || x.Item2) && IsRunning)
            .BindTo(this, x => x.IsShuttingDown)
            .AddToDisposables(this);

        //Ui property that shows a running message while we test the port
        this.WhenAnyValue(x => x.IsPortValidationRunning).Where(x => x)
            .Select(x => "Port validation test running.")
            .BindTo(this, x => x.StatusMessage)
            .AddToDisposables(this);

        /*
         * PORT FORWARDING SERVICE
         */
        SetupPortForwardingTestBindings();

        // Run the port forwarding test, if unnecessary then the view will simply not show the connection status, but this call also acquires the public port (even if we dont show it)
        // Initialize runs from the base constructor, before the port is set, so the first test waits for it.
        this.WhenAnyValue(x => x.Port).Where(x => x != 0).Take(1)
            .Subscribe(x => m_portForwardingService?.RunTestAsync(x))
            .AddToDisposables(this);
    }

    /// <summary>
    /// This is a one-shot handler that starts the VPN service once port validation is not running,
    /// then unsubscribes itself. Any property change triggers the check.
    /// </summary>
    private void HostViewModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (this.IsPortValidationRunning == false)
        {
            this.m_vpnService?.StartVPNAsync(this);
            this.PropertyChanged -= HostViewModel_PropertyChanged;
        }
    }

    public override void AfterCopy()
    {
        // Users may have restarted service to get a more optimal port forward mapping. We need to take the latest
        // public IP address if we have it.
        this.IPAddressString = String.IsNullOrEmpty(this.IPAddressString) ? "127.0.0.1" : this.m_portForwardingService?.PublicIPAddress == null ? this.IPAddressString : this.m_portForwardingService.PublicIPAddress.ToString();
    }

    /// <summary>
    /// If the user changes the IP Address in the UI, they are asking for verification of port forwarding again
    /// This method sets up all of the state machine bindings related to running the port forwarding test
    /// </summary>
    private void SetupPortForwardingTestBindings()
    {
        // Port validation is only attempted when the user asks to verify the IP settings.
        IObservable<bool> condition = this.WhenAnyValue(x => x.VerifyIPSettings);

        // Take the public IP address found by the port forwarding service
        this.m_portForwardingService.WhenAnyValue(x => x.PublicIPAddress).Where(x => x != null)
            .Select(x => x == null ? null : x.ToString())
            .BindTo(this, x => x.IPAddressString)
            .AddToDisposables(this);

        // On any change to the Ip address or port, we should run the port checker unless we have said to ignore user settings
        condition.Where(x => x).Subscribe(x => {
            this.m_portForwardingService?.RunTestAsync(this.Port);
        }).AddToDisposables(this);

        // Skip(2) ignores the first two Port values, the current value and one more early
        // emission. Only later edits can trigger a retest, and only while VerifyIPSettings is
        // true.
        this.WhenAnyValue(x => x.Port).Skip(2).Subscribe(x => {
            if (this.VerifyIPSettings == false) {
                return;
            }

            // If test is already running then we should start again once it finished
            if (IsPortValidationRunning) {
                // A test already in flight cannot be restarted, so TryAgain records the request.
                // The handler on runningCheckObservable turning false reruns the test and then
                // clears the flag.
                this.TryAgain = this.VerifyIPSettings;
            }
            else {
                this.m_portForwardingService?.RunTestAsync(this.Port);
            }
        }).AddToDisposables(this);

        // Ui property to determine if we should run port checker or not
        var tryAgainObservable = this.WhenAnyValue(x => x.TryAgain);

        // Ui property that checks whether the port forwarding check is running
        var runningCheckObservable = this.m_portForwardingService.WhenAnyValue(x => x.IsRunning);

        // Ui property that indicates when we are running the port forwarding test
        runningCheckObservable.CombineLatest(tryAgainObservable)
            .Select(x => x.Item1 || x.Item2)
            .BindTo(this, x => x.IsPortValidationRunning)
            .AddToDisposables(this);

        // Ui property that checks if the external part of the connection test failed
        var externalConnectionObservable = m_portForwardingService.WhenAnyValue(x => x.ExternalConnectionSucceeded);

        // IPVerificationError
        // Ui property that checks whether we failed to receive a response from the port forwarding firewall test
        var ipVerificationErrorObservable = condition.CombineLatest(runningCheckObservable, externalConnectionObservable,
            tryAgainObservable).Select(x => x.Item1 && x.Item2 == false && x.Item3 == false && x.Item4 == false);
        // This is true only while verification is requested, no test or retest is pending, and the
        // external connection did not succeed. While a test runs, both this and the success flag
        // stay false.
        ipVerificationErrorObservable.BindTo(this, x => x.IPVerificationError).AddToDisposables(this);

        // Ui property to indicate that the port validation test succeeded.
        var portValidationSucceededObservable = condition.CombineLatest(runningCheckObservable,
            externalConnectionObservable,
            tryAgainObservable).Select(x => x.Item1 && x.Item2 == false && x.Item3 && x.Item4 == false);
        // This is the mirror of IPVerificationError with the same gating, except the external
        // connection must have succeeded. At most one of the two is ever true.
        portValidationSucceededObservable.BindTo(this, x => x.PortValidationSucceeded).AddToDisposables(this);

        // This runs every time the port forwarding service stops running. It starts one queued
        // retest at most and always resets TryAgain afterwards. The subscription is not added to
        // the disposables.
        runningCheckObservable.Where(x => x == false).Subscribe(x => {
            // If the user restarted the check, we need to kick it off again
            if (this.TryAgain) {
                this.m_portForwardingService?.RunTestAsync(this.Port);
            }

            this.TryAgain = false;
        });

        // UI Spinner Control
        externalConnectionObservable.Select(x => !x).BindTo(this, x => x.ShouldShowSpinner).AddToDisposables(this);
        m_portForwardingService.WhenAnyValue(x => x.FailedToObtainPublicIP).BindTo(this, x => x.FailedToObtainPublicIP)
            .AddToDisposables(this);
    }
}
