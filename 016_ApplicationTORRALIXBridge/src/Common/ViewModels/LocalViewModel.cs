/*
 * Holds the UI state of a locally run bridge and wires it with reactive bindings. The constructor
 * links properties to each other and to a shared key-value store. Initialize links them to the
 * proxy process service, the bridge settings, the launch arguments and the port forwarding
 * service. IsRunning follows the proxy process state and drives the UI lock, the status and
 * bandwidth texts and the stored run flags. A start waits while a port validation run is active,
 * and an autorun start fires once, after the first validation run ends.
 */
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;

namespace Application.TORRALIX.Bridge.Common.ViewModels {
    public class LocalViewModel : BridgeViewModel, IBridgeData, IDataDefinition {
        [Reactive] public string BridgeName { get; set; }
        [Reactive] public string GroupNames { get; set; }
        [Reactive] public string SendGroupNames { get; set; }
        [Reactive] public bool EnableUIControls { get; set; }
        [Reactive] public bool UseAccessManagerGroups { get; set; }
        [Reactive] public bool IsRunning { get; set; }
        [Reactive] public string StatusMessage { get; set; }
        [Reactive] public string BandwidthMessage { get; set; }
        [Reactive] public bool IsShuttingDown { get; set; }
        [Reactive] public bool IsNotShuttingDown { get; set; }
        [Reactive] public bool IsPortValidationRunning { get; set; }
        [Reactive] public bool EnabledBridgeNameClearButton { get; set; }
        [Reactive] public bool GPULimitsReached { get; set; }


        /// <summary>
        /// Default bridge name. For example, machine name PC1 gives PC1-Bridge. It is restored
        /// whenever BridgeName becomes empty.
        /// </summary>
        private string DefaultMachineName => $"{Environment.MachineName}-Bridge";

        [Handler(nameof(ClearBridgeNameHandler))]
        public ReactiveCommand<Unit, Unit> ClearBridgeNameCommand { get; set; }
        [Handler(nameof(RefreshGroupsHandler))]
        public ReactiveCommand<Unit, Unit> RefreshGroupsCommand { get; set; }
        [Handler(nameof(RefreshSendGroupsHandler))]
        public ReactiveCommand<Unit, Unit> RefreshSendGroupsCommand { get; set; }
        /// <summary>
        /// StartCommand also gets a subscription in Initialize that stops the proxy while it runs
        /// and otherwise starts it.
        /// </summary>
        [Handler(nameof(StartHandler))]
        public ReactiveCommand<Unit, Unit> StartCommand { get; set; }
        public ReactiveCommand<Unit, Unit> StatisticsCommand { get; set; }
        public ReactiveCommand<Unit, Unit> LoggingCommand { get; set; }        
        public ReactiveCommand<Unit, Unit> HXEncoderSettingsCommand { get; set; }


        public LocalViewModel() {
            EnableUIControls = true;
            // Skip(1) ignores the initial value. Only a later clearing of the field, to empty or
            // whitespace, reloads the receive groups from the saved NDI settings.
            this.WhenAnyValue(x => x.GroupNames)
                .Skip(1)
                .Where(x => string.IsNullOrWhiteSpace(x))
                .Subscribe(x => {
                    RefreshGroupsHandler();
                })
                .AddToDisposables(this);

            // Same rule for the send groups: clearing the field reloads them from the saved NDI
            // settings.
            this.WhenAnyValue(x => x.SendGroupNames)
                .Skip(1)
                .Where(x => string.IsNullOrWhiteSpace(x))
                .Subscribe(x => {
                    RefreshSendGroupsHandler();
                })
                .AddToDisposables(this);

            // Turning access manager groups on reloads both group fields from the saved settings.
            // Turning it off changes nothing.
            this.WhenAnyValue(x => x.UseAccessManagerGroups)
                .Where(x => x)
                .Subscribe(x => {
                    RefreshGroupsHandler();
                    RefreshSendGroupsHandler();
                })
                .AddToDisposables(this);

            // 스위치 잠금 조건.
            this.WhenAnyValue(x => x.IsRunning)
                .Select(x => !x)
                .BindTo(this, x => x.EnableUIControls)
                .AddToDisposables(this);

            // Clearing the name, as the clear command does, immediately puts the default name
            // back.
            this.WhenAnyValue(x => x.BridgeName)
                .Where(x => string.IsNullOrEmpty(x))
                .Select(x => DefaultMachineName)
                .BindTo(this, x => x.BridgeName)
                .AddToDisposables(this);

            // The clear button is enabled only while the name differs from the default.
            this.WhenAnyValue(x => x.BridgeName)
                .Select(x => x != DefaultMachineName)
                .BindTo(this, x => x.EnabledBridgeNameClearButton)
                .AddToDisposables(this);

            // StatusMessage is written by several bindings here and in Initialize, and the last
            // value to arrive wins. Ready is written only when neither the bridge nor a port
            // validation run is active.
            var pvRunning = this.WhenAnyValue(x => x.IsPortValidationRunning);

            // StatusMessage
            this.WhenAnyValue(x => x.IsRunning)
                .CombineLatest(pvRunning)
                .Where(x => !x.First && !x.Second)
                .Select(x => "Ready")
                .BindTo(this, x => x.StatusMessage)
                .AddToDisposables(this);
            // Bandwidth shows Idle while stopped. Initialize also binds the live rate from the
            // proxy.
            this.WhenAnyValue(x => x.IsRunning)
                .Where(x => !x)
                .Select(x => "Idle")
                .BindTo(this, x => x.BandwidthMessage)
                .AddToDisposables(this);
            this.WhenAnyValue(x => x.IsShuttingDown)
                .Where(x => x)
                .Select(x => $"NDI Bridge is shutting down...")
                .BindTo(this, x => x.StatusMessage)
                .AddToDisposables(this);

            // Resolved from the application host, not from the provider passed to Initialize.
            // Every IsRunning value, including the first, is stored under is_running.
            var keyValueService = NDIApplication._Host.Services.GetRequiredService<KeyValueService>();
            this.WhenAnyValue(x => x.IsRunning)
                .Subscribe(x => {
                    keyValueService.SetValue("is_running", x);
                })
                .AddToDisposables(this);

            this.WhenAnyValue(x => x.IsShuttingDown)
                .Select(x => !x)
                .BindTo(this, x => x.IsNotShuttingDown)
                .AddToDisposables(this);

            // Only a false value of IsRunning writes None here; StartCommand and autorun
            // write Local after starting.
            this.WhenAnyValue(x => x.IsRunning)
                .Where(x => !x)
                .Subscribe(x => {                    
                    keyValueService.SetValue("runtime_mode", RuntimeMode.None);
                })
                .AddToDisposables(this);


        }

        public void ClearBridgeNameHandler() {
            // Setting the name to empty triggers the constructor binding that restores the default
            // name.
            BridgeName = string.Empty;
        }

        public virtual void AfterCopy() {

        }

        public void StartHandler()
        {
            // Copies the current group fields into the source settings and saves both source and
            // destination settings. Nothing here starts the proxy.
            var appSetting = NDIApplication._Host.Services.GetService<ApplicationSettingsService>();
            var srcSettings = NDIApplication._Host.Services.GetService<SourceSettings>();

            srcSettings.NDIRoot.Groups.Receive = GroupNames;
            srcSettings.NDIRoot.Groups.Send = SendGroupNames;

            appSetting.Save<SourceSettings>();
            appSetting.Save<DestinationSettings>();
        }

        public void RefreshGroupsHandler() {
            var ndiSetting = NDIApplication._Host.Services.GetService<global::TORRALIX.Common.NDISettings>();

            GroupNames = ndiSetting.NDIRoot.Groups.Receive;
            this.RaisePropertyChanged(nameof(GroupNames));

        }

        public void RefreshSendGroupsHandler() {
            var ndiSetting = NDIApplication._Host.Services.GetService<global::TORRALIX.Common.NDISettings>();

            SendGroupNames = ndiSetting.NDIRoot.Groups.Send;
            this.RaisePropertyChanged(nameof(SendGroupNames));
        }

        /// <summary>
        /// GetService returns null for an unregistered service, and the results are used without
        /// checks, so every service read here must be registered.
        /// </summary>
        public override void Initialize(IServiceProvider serviceProvider, ILogger logger) {
            var hxService = serviceProvider.GetService<ProxyHXService>();
            var settings = serviceProvider.GetService<BridgeSettings>();
            var launchService = serviceProvider.GetService<LaunchArgumentsService>()!;

            var keyValueService = serviceProvider.GetRequiredService<KeyValueService>();
            var portForwardingService = serviceProvider.GetService<PortForwardingService>();


            // Quality is read as a percentage and scaled to a fraction rounded to two decimals
            // before it becomes the proxy bitrate. For example, 150 becomes 1.5 and 33 becomes
            // 0.33.
            settings.WhenAnyValue(x => x.LocalModel.Quality)
             .Select(x => Math.Round(Convert.ToDouble(x) / 100, 2))
             .BindTo(hxService, x => x.Bitrate)
             .AddToDisposables(this);

            // Only ProcessState.Running counts as running; every other state counts as stopped.
            hxService.WhenAnyValue(x => x.ProcessState)
                .Select(x => x == ProcessState.Running)
                .BindTo(this, x => x.IsRunning)
                .AddToDisposables(this);

            this.StartCommand
                .Subscribe(x => {
                    // A press while running stops the proxy and returns without scheduling a
                    // start.
                    if (hxService.ProcessState == ProcessState.Running) {
                        hxService.StopProxyHX();
                        return;
                    }

                    // Waits, without blocking the thread running the command, until the port
                    // validation test ends; the start below never overlaps a validation run.
                    this.WhenAnyValue(v => v.IsPortValidationRunning)
                        .Where(v => !v)
                        .Take(1)
                        .Subscribe(_ => {
                            // Runtime mode is set to Local right after the async start is called,
                            // not when it completes.
                            hxService.StartProxyHXAsync(settings!.LocalModel);
                            keyValueService.SetValue("runtime_mode", RuntimeMode.Local);
                        });
                })
                .AddToDisposables(this);

            var pvRunning = this.WhenAnyValue(x => x.IsPortValidationRunning);
            // SkipUntil drops values until validation first reports true. The autorun below
            // therefore cannot fire before a validation run has started, and fires only once that
            // run reports false.
            var isPvRunning = pvRunning.SkipUntil(pvRunning.Where(x => x));

            // Autorun applies only when both the autorun and the local launch flags are set.
            var isAutorun = launchService.WhenAnyValue(x => x.AutorunFlag)
                .CombineLatest(launchService.WhenAnyValue(x => x.LocalFlag))
                .Select(x => x is { First: true, Second: true });

            IDisposable autoRunObservable = null;
            // Fires when validation is over and autorun is set. It then disposes its own
            // subscription, so this path starts the proxy at most once.
            autoRunObservable = isPvRunning.CombineLatest(isAutorun)
              .Where(x => x is { First: false, Second: true })
              .Subscribe(x => {
                  hxService.StartProxyHXAsync(settings!.LocalModel);
                  keyValueService.SetValue("runtime_mode", RuntimeMode.Local);
                  autoRunObservable?.Dispose();
              })
              .AddToDisposables(this);

            var isRunning = this.WhenAnyValue(x => x.IsRunning)
                .Select(x => x);

            var isShutdownRequested = hxService.WhenAnyValue(x => x.ShutdownRequested)
                .Select(x => x);

            // IsShuttingDown is true only while the process is running and a shutdown has been
            // requested. It clears as soon as the process leaves the running state.
            isRunning
                .CombineLatest(isShutdownRequested)
                .Select(x => x is { First: true, Second: true })
                .BindTo(this, x => x.IsShuttingDown)
                .AddToDisposables(this);

            // Live bandwidth text, converted from the total kilobits the proxy reports.
            hxService.WhenAnyValue(x => x.TotalKbits)
                .Select(x => x.ToBandwidthUnitFromKbits())
                .BindTo(this, x => x.BandwidthMessage)
                .AddToDisposables(this);

            hxService.WhenAnyValue(x => x.GPULimitsReached)
                .BindTo(this, x => x.GPULimitsReached)
                .AddToDisposables(this);

            // Each proxy error is executed on this view model's ErrorCommand, and the subscription
            // to that execution is disposed right away.
            hxService.ErrorCommand.Subscribe(x => ErrorCommand.Execute(x).Subscribe().Dispose()).AddToDisposables(this);

            // The running and validation texts are written when those states turn on, so they
            // replace an earlier Ready.
            this.WhenAnyValue(x => x.IsRunning)
             .Where(x => x)
             .Select(x => "NDI Bridge is running.")
             .BindTo(this, x => x.StatusMessage)
             .AddToDisposables(this);

            this.WhenAnyValue(x => x.IsPortValidationRunning)
                .Where(x => x)
                .Select(x => $"Port validation test running.")
                .BindTo(this, x => x.StatusMessage)
                .AddToDisposables(this);
  
            // Validation state mirrors the port forwarding service's IsRunning, which also gates
            // the start paths above.
            portForwardingService.WhenAnyValue(x => x.IsRunning)
                .BindTo(this, x => x.IsPortValidationRunning);


        }


    }
}
