/*
 * Keeps the bridge's connection settings (port, IPv4 address, encryption key, buffer length) and
 * cleans and validates user input through reactive bindings set up in the constructor. Initialize
 * then links the view model to the VPN, proxy HX, launch-argument, key-value and port-forwarding
 * services taken from the service provider. Those services' process states drive IsRunning,
 * shutdown detection, the status and bandwidth messages, and the rule that stopping one process
 * stops the other. StartCommand toggles both processes. An autorun path starts them once port
 * validation finishes when the autorun and join flags are both set.
 */
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using DynamicData;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text.RegularExpressions;
using System.Threading;
using Application.TORRALIX.Bridge.Common.ViewModels;

namespace Application.TORRALIX.Bridge.Common.ViewModels;

public partial class ConnectionViewModel : LocalViewModel, IConnectionData
{
    #region Declarations

    [GeneratedRegex("[^0-9.]")]
    private static partial Regex AddressRegex();

    #endregion

    #region Properties

    [Reactive] public ushort Port { get; set; }
    [Reactive] public uint BufferLength { get; set; }
    /// <summary>
    /// Init-only. The constructor sets it, and Initialize forwards it to the VPN service.
    /// </summary>
    [Reactive] public uint MaximumBufferLength { get; init; }
    [Reactive] public IPAddress IPAddress { get; set; }
    [Reactive] public string EncryptionKey { get; set; }
    [Reactive] public string ServiceStatus { get; set; }
    [Reactive] public string BandwidthState { get; set; }
    [Reactive] public bool ShowEncryptionKey { get; set; }
    [Reactive] public bool EnableStartBridge { get; set; }
    /// <summary>
    /// Editable text form of the address. It is kept to digits and dots and is copied into
    /// IPAddress only while the validation rule passes.
    /// </summary>
    [Reactive] public string IPAddressString { get; set; }
    /// <summary>
    /// Two-way mirror of Port. Text that fails ushort parsing, such as "70000" or "abc", leaves
    /// Port at its last good value.
    /// </summary>
    [Reactive] public string PortString { get; set; }
    [Reactive] public bool IsValidIPAddress { get; set; }
    [Reactive] public bool ShowEncryptionKeyButton { get; set; }
    [Reactive] public bool IsConnecting { get; set; }
    [Reactive] public bool HasShutdown { get; set; }
    [Reactive] public bool CanExecuteStartCommand { get; set; }
    [Reactive] public EReflectionMode ReflectionMode { get; set; }
    /// <summary>
    /// Filled once in the constructor, mapping each EReflectionMode member to the DisplayName of
    /// its DisplayNameAttribute.
    /// </summary>
    [Reactive] public Dictionary<EReflectionMode, string> ReflectionModeTypes { get; set; } = new();
    
    [Reactive] public ConnectionTestViewModel ConnectionTestViewModel { get; protected set; }

    #endregion

    #region Commands

    [Handler(nameof(ShowEncryptionKeyHandler))]
    public ReactiveCommand<Unit, bool> ShowEncryptionKeyCommand { get; set; }

    #endregion

    #region Constructor

    public ConnectionViewModel()
    {
        // These defaults are set before the subscriptions below. WhenAnyValue emits the current
        // value on subscribe, so PortString starts out as "5990".
        Port = 5990;
        MaximumBufferLength = 3000;
        EnableStartBridge = true;
        
        foreach (var item in Enum.GetValues(typeof(EReflectionMode)).Cast<EReflectionMode>())
        {
            ReflectionModeTypes.Add(item, item.GetAttribute<DisplayNameAttribute>().DisplayName);
        }
        
        var isIPAddressValid = this.WhenAnyValue(x => x.IPAddressString, (addr) =>
        {
            var ip_address_valid = IPAddress.TryParse(addr, out _);
            
            // Ensure the parsed IP address is just an IPV4 address and not a shortened version of IPV4
            return ip_address_valid && addr.Split('.').Length == 4;
        });
        // The rule carries an empty message. Its IsValid state is mirrored into IsValidIPAddress
        // for the view.
        var rule = this.ValidationRule(x => x.IPAddressString, isIPAddressValid, string.Empty);
        rule.WhenAnyValue(x => x.IsValid).BindTo(this, x => x.IsValidIPAddress).AddToDisposables(this);
        
        this.WhenAnyValue(x => x.Port).Select(x => x.ToString()).BindTo(this, x => x.PortString).AddToDisposables(this);
        this.WhenAnyValue(x => x.PortString).Where(x => ushort.TryParse(x, out _)).Select(x => ushort.Parse(x)).BindTo(this, x => x.Port).AddToDisposables(this);
        
        // The filter reads rule.IsValid when the text changes. Invalid text leaves IPAddress at
        // the last valid address.
        this.WhenAnyValue(x => x.IPAddressString).Where(x => rule.IsValid).Select(x => IPAddress.Parse(x)).BindTo(this, x => x.IPAddress).AddToDisposables(this);
        
        // Writing the stripped text back raises another change. That pass removes nothing, and the
        // unchanged value stops the loop.
        this.WhenAnyValue(x => x.IPAddressString).Where(x => !string.IsNullOrEmpty(x)).Select(x => AddressRegex().Replace(x, string.Empty)).BindTo(this, x => x.IPAddressString).AddToDisposables(this);
        this.WhenAnyValue(x => x.EncryptionKey).Select(x => !string.IsNullOrEmpty(x)).BindTo(this, x => x.ShowEncryptionKeyButton).AddToDisposables(this);
        // Whitespace is removed only when present, so a key without spaces is not written back.
        this.WhenAnyValue(x => x.EncryptionKey).Where(x => !string.IsNullOrEmpty(x) && x.Any(char.IsWhiteSpace)).Select(x => Extensions.RemoveWhitespace(x!)).BindTo(this, x => x.EncryptionKey).AddToDisposables(this);
        // Drops unassigned and surrogate code units. A character outside the Basic Multilingual
        // Plane, which is stored as a surrogate pair, is removed entirely.
        this.WhenAnyValue(x => x.EncryptionKey).Where(x => !string.IsNullOrEmpty(x) && x.Any(y => char.GetUnicodeCategory(y) is System.Globalization.UnicodeCategory.OtherNotAssigned or System.Globalization.UnicodeCategory.Surrogate)).Select(x => new string(x.Where(y => char.GetUnicodeCategory(y) is not System.Globalization.UnicodeCategory.OtherNotAssigned and not System.Globalization.UnicodeCategory.Surrogate).ToArray())).BindTo(this, x => x.EncryptionKey).AddToDisposables(this);
        
        // Start is possible only when all three flags are true. For example, a failed validation
        // sets CanExecuteStartCommand to false.
        this.WhenAnyValue(x => x.EnableStartBridge, x => x.IsNotShuttingDown, x => x.ViewModelStateIsValid)
            .Select(x => x.Item1 && x.Item2 && x.Item3).BindTo(this, x => x.CanExecuteStartCommand).AddToDisposables(this);
    }

    #endregion

    #region ICloneable

    public override void AfterCopy()
    {
    }

    #endregion

    #region LocalViewModel

    public override void Initialize(IServiceProvider serviceProvider, ILogger logger)
    {
        // Only KeyValueService is resolved as required. The other services come from GetService
        // and are used directly below.
        var vpnService = serviceProvider.GetService<VPNService>();
        var hxService = serviceProvider.GetService<ProxyHXService>();
        var settings = serviceProvider.GetService<BridgeSettings>();
        var launchArgumentsService = serviceProvider.GetService<LaunchArgumentsService>();
        var keyValueService = serviceProvider.GetRequiredService<KeyValueService>();
        var portForwardingService = serviceProvider.GetService<PortForwardingService>();
        ConnectionTestViewModel = serviceProvider.GetService<ConnectionTestViewModel>();
        
        // Update the bitrate information when the user changes the video quality/bitrate
        settings.WhenAnyValue(x => x.JoinModel.Quality).Select(x => Math.Round(x / 100.0, 2)).BindTo(hxService, x => x.Bitrate).AddToDisposables(this);
        // Only the last value after a 16 ms quiet period reaches the VPN service, so rapid changes
        // are not all pushed through.
        this.WhenAnyValue(x => x.BufferLength).Throttle(TimeSpan.FromMilliseconds(16)).BindTo(vpnService, x => x.BufferLength).AddToDisposables(this);
        // The connection test's buffer length flows into this property and then, through the
        // throttle above, to the VPN service.
        ConnectionTestViewModel.WhenAnyValue(x => x.BufferLength).BindTo(this, x => x.BufferLength).AddToDisposables(this);
        this.WhenAnyValue(x => x.MaximumBufferLength).BindTo(vpnService, x => x.MaximumBufferLength).AddToDisposables(this);
        hxService.WhenAnyValue(x => x.GPULimitsReached).BindTo(this, x => x.GPULimitsReached).AddToDisposables(this);
        
        // Set the application state based on the process state
        var VPNServiceIsConnected = vpnService.WhenAnyValue(x => x.ProcessState).Select(x => x == ProcessState.Running);
        var ProxyHXServiceIsConnected = hxService.WhenAnyValue(x => x.ProcessState).Select(x => x == ProcessState.Running);
        
        // Each VPN error is re-raised through this view model's ErrorCommand. The inner
        // subscription is disposed as soon as the command is executed.
        vpnService.ErrorCommand.Subscribe(x => ErrorCommand.Execute(x).Subscribe().Dispose()).AddToDisposables(this);
        
        // IsRunning is true while either process is running.
        VPNServiceIsConnected.CombineLatest(ProxyHXServiceIsConnected).Select(x => x.Item1 || x.Item2).BindTo(this, x => x.IsRunning).AddToDisposables(this);
        // When the proxy stops, the VPN is stopped too, and the next handler does the reverse. The
        // state check skips the call when the other process is already idle, including on the
        // initial emission.
        ProxyHXServiceIsConnected.Where(x => !x).Subscribe(_ =>
        {
            if (vpnService.ProcessState == ProcessState.Running)
                vpnService.StopVPN();
        }).AddToDisposables(this);
        VPNServiceIsConnected.Where(x => !x).Subscribe(_ =>
        {
            if (hxService.ProcessState == ProcessState.Running)
                hxService.StopProxyHX();
        }).AddToDisposables(this);
        
        // Each process is toggled on its own: a running process is stopped and an idle one is
        // started. Before starting the VPN, the handler blocks in one-second sleeps until port
        // validation ends. BufferLength is copied directly, bypassing the throttle.
        StartCommand.Subscribe(_ =>
        {
            if (IsShuttingDown)
                return;
            
            if (hxService.ProcessState == ProcessState.Running)
                hxService.StopProxyHX();
            else
                hxService.StartProxyHXAsync(settings.JoinModel);
            
            vpnService.BufferLength = BufferLength;
            
            if (vpnService.ProcessState == ProcessState.Running)
            {
                vpnService.StopVPN();
            }
            else
            {
                while (IsPortValidationRunning) Thread.Sleep(1000);
                vpnService.StartVPNAsync(this);
                keyValueService.SetValue("runtime_mode", RuntimeMode.Join);
            }
            
        }).AddToDisposables(this);
        
        // Auto-connect to host when launched with the autorun and join flags, once port validation has finished
        var isPortValidationRunningObservable = this.WhenAnyValue(x => x.IsPortValidationRunning);
        // True only while both the autorun and join flags are set.
        var loadPassObservable = launchArgumentsService
            .WhenAnyValue(x => x.AutorunFlag)
            .CombineLatest(launchArgumentsService.WhenAnyValue(x => x.JoinFlag))
            .Select(x => x is { Item1: true, Item2: true });
        
        IDisposable autoRunObservable = null;
        // SkipUntil ignores values until port validation first reports running. The start fires
        // when validation returns to false with the flags set, for example: false (skipped), true,
        // then false → start. The handle can still be null if the callback runs during Subscribe,
        // so the null-conditional dispose avoids a failure there.
        autoRunObservable = isPortValidationRunningObservable
            .SkipUntil(
                isPortValidationRunningObservable.Where(x => x)
            )
            .CombineLatest(loadPassObservable)
            .Where(x => x is { Item1: false, Item2: true })
            .Subscribe(x =>
            {
                hxService.StartProxyHXAsync(settings.JoinModel);
                vpnService.StartVPNAsync(this);
                keyValueService.SetValue("runtime_mode", RuntimeMode.Join);
                autoRunObservable?.Dispose();
            })
            .AddToDisposables(this);
        
        var hxHasShutdownObservable = hxService.WhenAnyValue(x => x.ShutdownRequested).Select(x => x);
        // IsRunning is read when a shutdown flag changes; changes to IsRunning alone do not
        // re-evaluate this value.
        var IsShuttingDownObservable = vpnService.WhenAnyValue(x => x.ShutdownRequested)
            .Select(x => x)
            .CombineLatest(hxHasShutdownObservable)
            .Select(x => (x.Item1 || x.Item2) && IsRunning);
        
        IsShuttingDownObservable.BindTo(this, x => x.IsShuttingDown).AddToDisposables(this);
        
        // Connecting Status
        var inWarmup = vpnService.WhenAnyValue(x => x.InJoinWarmupPeriod).Select(x => x);
        // Counts as connected only when the VPN reports a connection, no shutdown is in progress
        // and the join warmup has ended.
        var isConnectedTick = vpnService.WhenAnyValue(x => x.Connected).Select(x => x && !IsShuttingDown).CombineLatest(inWarmup).Select(x => x is { Item1: true, Item2: false } );
        // Connecting means not yet connected and not shutting down. The next line also requires
        // IsRunning.
        var isConnecting = vpnService.WhenAnyValue(x => x.Connected).CombineLatest(IsShuttingDownObservable).Select(x => x is { Item1: false, Item2: false });
        var isConnectingSignal = this.WhenAnyValue(x => x.IsRunning).CombineLatest(isConnecting).Select(x => x is { Item1: true, Item2: true });
        
        isConnectingSignal.BindTo(this, x => x.IsConnecting).AddToDisposables(this);
        // These three bindings all write StatusMessage, so whichever source emits last sets the
        // visible text.
        isConnectingSignal.Where(x => x).Select(x => "Connecting to host...").BindTo(this, x => x.StatusMessage).AddToDisposables(this);
        isConnectedTick.Where(x => x).Select(x => "Connected to host.").BindTo(this, x => x.StatusMessage).AddToDisposables(this);
        inWarmup.Where(x => x).Select(x => "Starting connection warmup...").BindTo(this, x => x.StatusMessage).AddToDisposables(this);
        
        // Throughput status
        vpnService.WhenAnyValue(x => x.SendBps, y => y.ReceiveBps)
            .Where(x => IsRunning && !IsConnecting)
            .Select(x => $"Send: {x.Item1.ToBandwidthUnitFromBytes()}; Receive: {x.Item2.ToBandwidthUnitFromBytes()}")
            .BindTo(this, x => x.BandwidthMessage)
            .AddToDisposables(this);
        
        // Validation tick messages
        this.WhenAnyValue(x => x.IsPortValidationRunning).Where(x => x).Select(x => "Port validation test running.").BindTo(this, x => x.StatusMessage).AddToDisposables(this);
        // Mirrors the port-forwarding service's running state. Both the StartCommand wait and the
        // autorun trigger depend on this value.
        portForwardingService.WhenAnyValue(x => x.IsRunning).BindTo(this, x => x.IsPortValidationRunning);
    }
    #endregion

    #region Methods
    /// <summary>
    /// Flips the visibility flag and returns the new value.
    /// </summary>
    public bool ShowEncryptionKeyHandler()
    {
        ShowEncryptionKey = !ShowEncryptionKey;
        return ShowEncryptionKey;
    }
    #endregion
}
