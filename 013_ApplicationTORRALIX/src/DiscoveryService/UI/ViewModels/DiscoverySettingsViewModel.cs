/*
 * Holds the discovery-server connection settings and the Connect and Disconnect commands for the
 * UI. The address comes from one of three places: the first server listed in the shared settings
 * file, the loopback address, or the address typed by the user. CheckIfDiscoveryAvailability reads
 * the settings service and starts watching the settings file. When the file changes, FileOnChanged
 * re-reads it and, on the UI dispatcher, ApplyAccessManagerSettings updates the stored addresses
 * and can re-run Connect. Both commands share IsBusy, so only one runs at a time. The listener's
 * IsConnected drives ConnectionState, and ConnectionState in turn drives StatusMessage.
 */
using System.IO;
using System.Net;
using System.Reactive;
using System.Reactive.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using Application.TORRALIX.Common;
using Application.TORRALIX.DiscoveryService.UI.Classes;
using Application.TORRALIX.DiscoveryService.UI.Data;
using Application.TORRALIX.DiscoveryService.UI.Services;
using Components.UI.WindowedControls;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using TORRALIX.Common;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.DiscoveryService.UI.ViewModels;

public sealed class DiscoverySettingsViewModel : BaseViewModel, IDiscoverySettingsData
{
    /// <summary>
    /// Created only when the settings file exists at check time, and released in Dispose.
    /// </summary>
    private FileSystemWatcher? _fileWatcher;
    /// <summary>
    /// The first entry of the settings file's discovery server list; this becomes the connect
    /// address while UseAccessManagerSettings is on.
    /// </summary>
    private string? _accessDiscoverySettingsIp;
    /// <summary>
    /// The unsplit, possibly comma-separated server list, handed to the finder as is.
    /// </summary>
    private string? _accessDiscoverySettingsFullIPs;
    /// <summary>
    /// Set only after an address passes validation in ConnectCommand; every status message shows
    /// it.
    /// </summary>
    private string? _connectionAddress;
        
    #region Reactive Properties

    [Reactive] public string? IPAddressString { get; set; }
    [Reactive] public bool IsValidIpAddress { get; set; }
    [Reactive] public EConnectionState ConnectionState { get; set; }
    [Reactive] public bool DiscoveryServerAvailability { get; set; }
    [Reactive] public bool UseAccessManagerSettings { get; set; }
    [Reactive] public bool UseLocalHost { get; set; }
    [Reactive] public bool ShowSenderAdvertiserOnly { get; set; }
    [Reactive] public string? StatusMessage { get; set; }
    [Reactive] public bool IsBusy { get; set; }
    /// <summary>
    /// Both commands are enabled only while IsBusy is false.
    /// </summary>
    [DoNotBind] public ReactiveCommand<Unit, Unit> ConnectCommand { get; set; }
    [DoNotBind] public ReactiveCommand<Unit, Unit> DisconnectCommand { get; set; }
    #endregion
        
    public DiscoverySettingsViewModel()
    {
        Initialize();
    }
        
    public override void Dispose()
    {
        _fileWatcher?.Dispose();
        base.Dispose();
    }

    private string? PrepareConnectionAddress()
    {
        if (UseAccessManagerSettings)
        {
            return _accessDiscoverySettingsIp;
        }

        if (UseLocalHost)
        {
            return "127.0.0.1";
        }
            
        // remove any spaces from the string
        if (IPAddressString is not null && IPAddressString.Contains(' '))
            IPAddressString = new string(IPAddressString.Where(c => !char.IsWhiteSpace(c)).ToArray());
        return IPAddressString;
    }

    /// <summary>
    /// Without the settings service nothing is watched, and the settings-file option is reported as
    /// unavailable.
    /// </summary>
    public void CheckIfDiscoveryAvailability()
    {
        var ndiSettings = NDIApplication.Host.Services.GetService<NDISettings>();
        if (ndiSettings is null)
        {
            DiscoveryServerAvailability = false;
            return;
        }

        var ndiSettingsPath = ndiSettings.GetSettingsFileName();
        var ndiSettingsDir = Path.GetDirectoryName(ndiSettingsPath);
        var ndiSettingsFile = Path.GetFileName(ndiSettingsPath);

        if (File.Exists(ndiSettingsPath) 
            && !string.IsNullOrEmpty(ndiSettingsDir) 
            && !string.IsNullOrEmpty(ndiSettingsFile))
        {
            // Watches only write-time changes of that one file name in its folder.
            _fileWatcher = new FileSystemWatcher
            {
                NotifyFilter = NotifyFilters.LastWrite,
                Path = ndiSettingsDir,
                Filter = ndiSettingsFile
            };
            
            _fileWatcher.Changed += FileOnChanged;
            _fileWatcher.EnableRaisingEvents = true;
        }

        _accessDiscoverySettingsIp = ParseIp(ndiSettings.NDIRoot.Networks?.DiscoveryServer);
        _accessDiscoverySettingsFullIPs = ndiSettings.NDIRoot.Networks?.DiscoveryServer;
        DiscoveryServerAvailability = !string.IsNullOrEmpty(_accessDiscoverySettingsIp);
        // Turning the option off when no server is listed lets PrepareConnectionAddress fall back
        // to loopback or the typed address.
        if (!DiscoveryServerAvailability)
            UseAccessManagerSettings = false;
    }
    
    /// <summary>
    /// Accepts a four-part dotted IPv4 address or a DNS host name. The dot count matters because
    /// IPAddress.TryParse also accepts IPv6 and shortened IPv4. An IPv6 literal such as "::1"
    /// parses but has one part, and CheckHostName reports it as IPv6, not Dns, so it is rejected.
    /// </summary>
    public void CheckIfValidAddress(string? newIp)
    {
        if (string.IsNullOrEmpty(newIp))
        {
            IsValidIpAddress = false;
            return;
        }

        if (IPAddress.TryParse(newIp, out _) && newIp.Split('.').Length == 4)
        {
            IsValidIpAddress = true;
            return;
        }

        var type = Uri.CheckHostName(newIp);
        if (type == UriHostNameType.Dns)
        {
            IsValidIpAddress = true;
            return;
        }

        IsValidIpAddress = false;
    }
    
    /// <summary>
    /// Runs on a watcher thread, so only reading and parsing happen here and the state update is
    /// marshalled to the UI dispatcher. Any exception, such as the file still being locked by its
    /// writer, is caught, and the previous settings stay in effect.
    /// </summary>
    private void FileOnChanged(object source, FileSystemEventArgs e)
    {
        string? newDiscoveryServer;

        try
        {
            var content = File.ReadAllText(e.FullPath);
            if (string.IsNullOrEmpty(content))
                return;
                
            var newConfig = JsonSerializer.Deserialize<NDISettings>(content);
            if (newConfig is null)
                return;
                
            newDiscoveryServer = newConfig.NDIRoot.Networks?.DiscoveryServer;

            // When there is no current WPF Application, the new settings are not applied.
            System.Windows.Application.Current?.Dispatcher.InvokeAsync(() =>
            {
                ApplyAccessManagerSettings(newDiscoveryServer!);
            });
        }
        catch
        {
        }
    }

    /// <summary>
    /// Repeats the availability rule of CheckIfDiscoveryAvailability. It reconnects only when all
    /// four conditions hold: the settings-file option is in use, the first server actually changed,
    /// a connection is pending (Connecting), and the command exists.
    /// </summary>
    private void ApplyAccessManagerSettings(string discoveryServer)
    {
        var oldIP = _accessDiscoverySettingsIp;
            
        _accessDiscoverySettingsIp = ParseIp(discoveryServer);
        _accessDiscoverySettingsFullIPs = discoveryServer;
        DiscoveryServerAvailability = !string.IsNullOrEmpty(_accessDiscoverySettingsIp);
        if (!DiscoveryServerAvailability)
            UseAccessManagerSettings = false;

        if (!UseAccessManagerSettings || oldIP == _accessDiscoverySettingsIp || ConnectionState != EConnectionState.Connecting || ConnectCommand == null)
            return;
            
        // CanExecute is false while another command runs. The empty handlers start the execution
        // and keep an error from surfacing at this call; failures are still logged through
        // ThrownExceptions.
        if (((ICommand)ConnectCommand).CanExecute(null))
            ConnectCommand.Execute().Subscribe(_ => { }, _ => { });
    }
    
    /// <summary>
    /// The services are resolved once and captured by both commands. If either service is missing,
    /// both commands return without doing anything.
    /// </summary>
    public void Initialize()
    {
        var listenerService = NDIApplication.Host?.Services.GetService<ListenerService>();
        var finderService = NDIApplication.Host?.Services.GetService<FinderService>();

        var canConnect = this
            .WhenAnyValue(x => x.IsBusy)
            .Select(busy => !busy);
        
        ConnectCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            if (listenerService is null || finderService is null) return;
            IsBusy = true;

            try
            {
                // A bad address is refused before the live connection is dropped.
                var address = PrepareConnectionAddress();
                // This sets IsValidIpAddress. An invalid address returns here, so the live
                // connection stays up.
                CheckIfValidAddress(address);
                if (!IsValidIpAddress) 
                    return;

                await listenerService.DisconnectAsync();
                await finderService.DisconnectAsync();
                _connectionAddress = address;
                
                ConnectionState = EConnectionState.Connecting;
                StatusMessage = "Attempting to connect at " + _connectionAddress + "...";
                
                var listenerAddress = _connectionAddress!;
                // While the settings-file option is on, the finder gets the full server list and
                // the listener only the first server. All three values are copied to locals so the
                // worker thread does not read view-model properties.
                var finderAddress   = UseAccessManagerSettings ? _accessDiscoverySettingsFullIPs! : _connectionAddress!;
                var showSendAdvOnly = ShowSenderAdvertiserOnly;
                
                // Connect the finder and the listener on a thread pool thread, keeping the UI responsive
                // and the connection timeouts off the UI dispatcher thread
                await Task.Run(() =>
                {
                    finderService.Connect(finderAddress, showSendAdvOnly);
                    listenerService.Connect(listenerAddress);
                });
                
                // The menu is built only after both Connect calls have returned.
                InitializeSourceMenu(finderService);
            }
            finally
            {
                // Runs on early return and on failure too, so the commands never stay disabled.
                IsBusy = false;
            }
            
        }, canConnect);
        
        ConnectCommand.AddToDisposables(this);

        DisconnectCommand = ReactiveCommand.CreateFromTask(async () =>
        {
            if (listenerService is null || finderService is null) return;
            IsBusy = true;
            // This is set before the awaits so "Disconnecting..." shows during the teardown.
            ConnectionState = EConnectionState.Disconnecting;

            try
            {
                await listenerService.DisconnectAsync();
                await finderService.DisconnectAsync();
                ConnectionState = EConnectionState.Disconnected;
            }
            finally
            {
                IsBusy = false;
            }
        }, canConnect);
        
        DisconnectCommand.AddToDisposables(this);

        var logger = NDIApplication.Host?.Services.GetService<ILogger<DiscoverySettingsViewModel>>();
        // Subscribing to ThrownExceptions logs command failures here instead of sending them to
        // ReactiveUI's default exception handler.
        ConnectCommand.ThrownExceptions.Subscribe(ex =>
        {
            logger?.LogError(ex, "Connect failed: {ExceptionMessage}", ex.Message);
        }).AddToDisposables(this);
        DisconnectCommand.ThrownExceptions.Subscribe(ex =>
        {
            logger?.LogError(ex, "Disconnect failed: {ExceptionMessage}", ex.Message);
        }).AddToDisposables(this);
        
        listenerService?.WhenAnyValue(x => x.IsConnected).
            Subscribe(BoolToEnum);
   
        // These four bindings give each ConnectionState its message. Each lambda reads
        // _connectionAddress when the state changes, and Connecting entered through BoolToEnum
        // gets the same text as an explicit connect.
        this.WhenAnyValue(x => x.ConnectionState)
               .Where(x => ConnectionState == EConnectionState.Connecting)
               .Select(x => "Attempting to connect at " + _connectionAddress + "...")
               .BindTo(this, x => x.StatusMessage)
               .AddToDisposables(this);
  
        this.WhenAnyValue(x => x.ConnectionState)
               .Where(x => ConnectionState == EConnectionState.Connected)
               .Select(x => "Connected to Discovery Server at " + _connectionAddress)
               .BindTo(this, x => x.StatusMessage)
               .AddToDisposables(this);

        this.WhenAnyValue(x => x.ConnectionState)
               .Where(x => ConnectionState == EConnectionState.Disconnecting)
               .Select(x => "Disconnecting...")
               .BindTo(this, x => x.StatusMessage)
               .AddToDisposables(this);

        this.WhenAnyValue(x => x.ConnectionState)
               .Where(x => ConnectionState == EConnectionState.Disconnected)
               .Select(x => "Disconnected")
               .BindTo(this, x => x.StatusMessage)
               .AddToDisposables(this);
    }
    
    /// <summary>
    /// The source menu is made of WPF items: apart, so that connecting runs where WPF can't load (the tests).
    /// </summary>
    private static void InitializeSourceMenu(FinderService finderService) => SharedSourceMenu.Instance.Initialize(finderService);

    /// <summary>
    /// True always gives Connected. False only turns Connected into Connecting, so a dropped link
    /// shows as a pending reconnect. A false during Disconnecting or Disconnected leaves the state
    /// alone, so a deliberate disconnect is not overwritten.
    /// </summary>
    private void BoolToEnum(bool value)
    {
        if (value)
            ConnectionState = EConnectionState.Connected;
        else if (ConnectionState == EConnectionState.Connected) 
            ConnectionState = EConnectionState.Connecting;
    }

    /// <summary>
    /// Null, empty, or single-entry strings come back unchanged; otherwise only the text before the
    /// first comma is returned.
    /// </summary>
    private static string? ParseIp(string? discoveryServerIp)
    {
        //Used if there are multiple ip addresses and ports in NDI Settings jsonConfig
        return string.IsNullOrEmpty(discoveryServerIp) || !discoveryServerIp.Contains(',') ? discoveryServerIp : discoveryServerIp.Split(',')[0];
    }
}
