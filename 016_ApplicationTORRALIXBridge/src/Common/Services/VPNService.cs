/*
 * Runs the external bridge program as a hosted process and mirrors its state in reactive
 * properties. The constructor wires logging, failure reporting and a subscription that passes each
 * output line to ReadLinkState, and it sets up a change logger for every statistic marked
 * LoggedStatistic. StartVPNAsync fills the shared BridgeConfig from the connection data and
 * destination settings, saves it, and then launches the process with that file's path. StopVPN
 * stops the process and zeroes the link state. Since every subscription is made in the
 * constructor, output and changes are observed from the first launch onward.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData.Binding;
using Microsoft.Extensions.Logging;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Attributes;
using Application.TORRALIX.Bridge.Common.Services;
using Application.TORRALIX.Bridge.Common.ValueExtractors;
using Application.TORRALIX.Bridge.Common.ViewModels;
using Application.TORRALIX.Common.ValueConverters;

namespace Application.TORRALIX.Bridge.Common.Services
{
    public sealed class VPNService : ProcessHost, ISingletonService
    {
        private readonly ILogger m_logger                                   = null;
        private readonly EventId m_eventId                                  = default;
        private readonly BridgeConfig m_bridgeConfig                        = null;
        private readonly DestinationSettings m_destSettings                 = null;
        private readonly DiscoveryService m_discoveryService                = null;
        private readonly ApplicationSettingsService m_settingsService = null;
        private int _connectionsTestSupported                               = 0;

        [Reactive, OutputBinding("MaxBufferDelay", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint MaximumBufferLength { get; set; } = 0;
        [Reactive] public bool Connected { get; set; }                                  = false;
        [Reactive, OutputBinding("ActiveConnections", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint ActiveConnections { get; set; } = 0;
        [Reactive] public bool InJoinWarmupPeriod { get; set; }                         = false;
        [Reactive, InputBinding("bufferdelay")] public uint BufferLength { get; set; }  = 0;
        [Reactive, InputBinding("reportstats")] public uint ReportStatsInterval { get; set; }   = 0;
        [Reactive, InputBinding("conntest")] public string ConnectionTestCmd { get; set; }      = "";
        [Reactive] public string ConnectionTestResult { get; set; }                             = "";
        [Reactive] public bool HasConnectionTest { get; set; }                                  = false;
        [Reactive] public string UnsupportedConnectionTestNodes { get; set; }                   = "";

        /// <summary>
        /// The seven properties carrying LoggedStatistic, from here through RecvReorderedPackets,
        /// are the ones BuildStatisticsLoggers attaches change logging to.
        /// </summary>
        [Reactive, LoggedStatistic("Send", "bit/s"), OutputBinding("Send", typeof(VPNBpsValueExtrator), typeof(StringToUintValueConverter))] public uint SendBps { get; set; }                    = 0;
        [Reactive, LoggedStatistic("Receive", "bit/s"), OutputBinding("Receive", typeof(VPNBpsValueExtrator), typeof(StringToUintValueConverter))] public uint ReceiveBps { get; set; }                = 0;
        [Reactive, LoggedStatistic("SendFail", "bit/s"), OutputBinding("SendFail", typeof(VPNBpsValueExtrator), typeof(StringToUintValueConverter))] public uint SendFailBps { get; set; }             = 0;
        [Reactive, LoggedStatistic("Round Trip Time (RTT)", "ms"), OutputBinding("Rtt", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint Rtt { get; set; }                             = 0;
        [Reactive, OutputBinding("MinRtt", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint MinRtt { get; set; }                             = 0;
        [Reactive, OutputBinding("MaxRtt", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint MaxRtt { get; set; }                             = 0;
        [Reactive, LoggedStatistic("Send Lost Packets", "Count"), OutputBinding("SendLostPackets", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint SendLostPackets { get; set; }                     = 0;
        [Reactive, OutputBinding("SendCongestionCount", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint SendCongestionCount { get; set; }                  = 0;
        [Reactive, OutputBinding("SendCongestionWindow", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint SendCongestionWindow { get; set; }                 = 0;
        [Reactive, LoggedStatistic("Receive Dropped Packets", "Count"), OutputBinding("RecvDroppedPackets", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint RecvDroppedPackets { get; set; }                  = 0;
        [Reactive, LoggedStatistic("Receive Reordered Packets", "Count"), OutputBinding("RecvReorderedPackets", typeof(VPNStatsValueExtrator), typeof(StringToUintValueConverter))] public uint RecvReorderedPackets { get; set; }                  = 0;

        /// <summary>
        /// The bridge program, started with the path of its bridge.json. Besides its statistics and the
        /// counts bound above it reports its link flags as "Connected=1 Warmup=0 ConnTest=1" (any of
        /// these), the nodes that can't run a connection test as "ConnTestUnsupported=a,b", and a test's
        /// result as a line holding "TotalMaxBufferNeeded=".
        /// </summary>
        public VPNService(ILogger<VPNService> logger, BridgeConfig bridgeConfig, DestinationSettings destSettings,
            DiscoveryService discoveryService, ApplicationSettingsService settingsService)
            : base("Application.NDI.Bridge.x64.exe", logger)
        {
            const string facilityName = "Bridge";
            m_logger = logger;
            // Event id 1 tags process state and error logging, while statistic changes use id 2.
            m_eventId = new EventId(1, facilityName);
            m_bridgeConfig = bridgeConfig;
            m_destSettings = destSettings;
            m_discoveryService = discoveryService;
            m_settingsService = settingsService;

            LogStateAndErrors(m_eventId, facilityName);
            ReportFailures(facilityName);
            // AddToDisposables ties the subscription to this service's lifetime, so it ends when
            // the service is disposed.
            Output.Subscribe(ReadLinkState).AddToDisposables(this);
            BuildStatisticsLoggers();
        }

        private void ReadLinkState(string line)
        {
            // A connection test result is kept as the whole line, and the early return means the
            // line is never searched for link flags.
            if (line.Contains("TotalMaxBufferNeeded="))
            {
                ConnectionTestResult = line;
                return;
            }

            var extract = new VPNStatsValueExtrator();
            // The extractor gives a function for each key, which is applied to the line. Whenever
            // the extracted text isn't a valid unsigned number, the result is null and the
            // matching property keeps its value. For example, "Connected=1 Warmup=0" sets
            // Connected to true and InJoinWarmupPeriod to false and leaves HasConnectionTest
            // alone.
            uint? Value(string key) => uint.TryParse(extract.ExtractionFunction(key)(line), out var value) ? value : null;
            if (Value("Connected") is uint connected) Connected = connected != 0;
            if (Value("Warmup") is uint warmup) InJoinWarmupPeriod = warmup != 0;
            if (Value("ConnTest") is uint test) HasConnectionTest = test != 0;
            const string unsupported = "ConnTestUnsupported=";
            // The line is split on spaces, the first token with the prefix is taken, and the
            // prefix is stripped, so "ConnTestUnsupported=a,b" yields "a,b". A line without that
            // token leaves the earlier value in place.
            if (line.Split(' ').FirstOrDefault(x => x.StartsWith(unsupported)) is string nodes) UnsupportedConnectionTestNodes = nodes[unsupported.Length..];
        }

        private void BuildStatisticsLoggers()
        {
            // Reflection picks out the public properties tagged LoggedStatistic, so tagging
            // another property gives it logging with no other change.
            var properties = GetType()
                .GetProperties()
                .Where(x => x.GetCustomAttributes<LoggedStatisticAttribute>(false).Any());

            foreach (var property in properties)
            {
                var attr = property.GetCustomAttribute<LoggedStatisticAttribute>();
                // The name joins the attribute's name and unit, so Rtt logs as "VPN:Round Trip
                // Time (RTT) (ms)".
                var eventName = $"VPN:{attr.Name} ({attr.Unit})";
                var eventId = new EventId(2, eventName);

                // Each change emits this object, and GetValue reads the property's current value
                // at that moment. Every change therefore writes one Information entry.
                this.WhenAnyPropertyChanged(property.Name)
                    .Subscribe(x =>
                        m_logger.Log(LogLevel.Information, eventId, $"[{eventName}] value: {property.GetValue(x)}"))
                    .AddToDisposables(this);
            }
         }

        public void StopVPN()
        {
            // The returned task isn't awaited, so the resets below run as soon as StopAsync
            // returns, which can be before the process has finished stopping.
            StopAsync();
            Connected = false;
            ActiveConnections = 0;
            _connectionsTestSupported = 0;
            UnsupportedConnectionTestNodes = "";
            HasConnectionTest = false;
            // Reset VPN stats
            SendBps = 0;
            ReceiveBps = 0;
            Rtt = 0;
            SendLostPackets = 0;
        }

        public async Task StartVPNAsync(IConnectionData connectionData)
        {
            // LaunchConfig is created on the first start and reused on later starts, with the
            // connection data copied over it each time.
            m_bridgeConfig.LaunchConfig ??= new BridgeLaunchConfig();
            connectionData.CopyTo(m_bridgeConfig.LaunchConfig);
            // Host is true only for a HostViewModel, and Join is set to its opposite, so exactly
            // one of them is true.
            m_bridgeConfig.LaunchConfig.Host = connectionData is HostViewModel;
            m_bridgeConfig.LaunchConfig.Join = !m_bridgeConfig.LaunchConfig.Host;
            // With Host and Join set as above, the machine name comes from
            // connectionData.BridgeName.
            m_bridgeConfig.NDIRoot.MachineName = m_bridgeConfig.LaunchConfig.Join == true || m_bridgeConfig.LaunchConfig.Host == true ? connectionData.BridgeName : $"{Environment.MachineName}-Bridge";
            // The transport settings and the receive regex are cleared, so the saved file carries
            // none of them.
            m_bridgeConfig.NDIRoot.TCP = null;
            m_bridgeConfig.NDIRoot.RUDP = null;
            m_bridgeConfig.NDIRoot.Unicast = null;
            m_bridgeConfig.NDIRoot.Groups.ReceiveRegex = null;
            // The receive groups come from the destination settings' send groups, and they become
            // null when those groups are null.
            m_bridgeConfig.NDIRoot.Groups.Receive = m_destSettings.NDIRoot.Groups?.Send;
            // This runs after CopyTo, so the destination machine name replaces any BridgeName
            // copied there.
            m_bridgeConfig.LaunchConfig.BridgeName = m_destSettings.NDIRoot.MachineName;
            // A host in ReceiveOnly reflection mode gets no source groups, and every other case
            // gets the receive groups just set.
            var receiveGroupNamesIfNeeded = m_bridgeConfig.LaunchConfig.Host == true && m_bridgeConfig.LaunchConfig.ReflectionMode == EReflectionMode.ReceiveOnly  ? null : m_bridgeConfig.NDIRoot.Groups.Receive;
            m_bridgeConfig.LaunchConfig.SourceGroups = receiveGroupNamesIfNeeded;
            if (m_bridgeConfig.NDIRoot.Networks == null)
            {
                // For any bridge, configure it to use the Access Manager discovery server that runs on this machine.
                m_bridgeConfig.NDIRoot.Networks = new Application.TORRALIX.Common.Serialization.NDI.Networks();
            }
            m_bridgeConfig.NDIRoot.Networks.DiscoveryServer = $"127.0.0.1:{m_discoveryService.Port}";
            // The config is saved before launch because the process is handed only the path of the
            // saved file.
            m_settingsService.Save<BridgeConfig>();

            // The path is quoted so that a path containing spaces stays a single argument.
            var arguments = new[] { $"\"{m_bridgeConfig.GetSettingsFilePath()}\"" };
            await LaunchAsync(arguments);
        }
    }
}
