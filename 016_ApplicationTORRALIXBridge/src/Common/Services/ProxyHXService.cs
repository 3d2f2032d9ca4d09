/*
 * Runs an external proxy executable as a hosted process and turns its reported outputs into
 * reactive properties that the rest of the application can observe. StartProxyHXAsync writes the
 * caller's bridge data into shared source and destination settings objects and saves both to disk.
 * It then launches the process with the paths of those saved files, so the settings must be saved
 * before the launch. Properties tagged with LoggedStatistic get a log entry each time their value
 * changes, and a subscription counts every time an encoder or decoder limit is raised. StopProxyHX
 * stops the process and zeroes the live readings.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;

using Application.TORRALIX.Bridge.Common.Attributes;
using Application.TORRALIX.Bridge.Common.Data;
using Application.TORRALIX.Bridge.Common.Models;
using Application.TORRALIX.Common;
using Application.TORRALIX.Common.Attributes;
using Application.TORRALIX.Common.Converters;
using Application.TORRALIX.Common.Serialization;
using Application.TORRALIX.Common.Serialization.NDI;
using Application.TORRALIX.Common.ValueConverters;

using DynamicData.Binding;

using Framework;

using Microsoft.Extensions.Logging;
using ReactiveUI;

using ReactiveUI.Fody.Helpers;

namespace Application.TORRALIX.Bridge.Common.Services
{
	public class ProxyHXService : ProcessHost, ISingletonService
	{
		private readonly ILogger m_logger;
		/// <summary>
		/// Event id 1 under the ProxyHX facility, used for state and error logging; the
		/// per-statistic loggers use id 2 instead.
		/// </summary>
		private readonly EventId m_eventId;

		/// <summary>
		/// Holds the limit-counting subscription so that Dispose can end it before the base host is
		/// torn down.
		/// </summary>
		private readonly IDisposable m_limitHandle;

		private readonly SourceSettings m_srcSettings;
		private readonly DestinationSettings m_destSettings;
		private readonly DiscoveryService m_discoveryService;
		private readonly ApplicationSettingsService m_settingsService;

		/// <summary>
		/// Only the bitrate is tagged as an input; all the other tagged properties are filled from
		/// the process's named outputs.
		/// </summary>
		[Reactive]
		[InputBinding("bitrate")]
		public double Bitrate { get; set; }

		[Reactive]
		public bool GPULimitsReached { get; set; }

		[Reactive]
		public uint GPULimitCount { get; set; }

		[Reactive]
		[OutputBinding("VidH", typeof(Bridge.Common.ValueExtractors.ProxyHXChannelValueExtractor), typeof(StringToUintValueConverter))]
		public uint NumOfVidHChannels { get; set; }

		[Reactive]
		[OutputBinding("VidL", typeof(Bridge.Common.ValueExtractors.ProxyHXChannelValueExtractor), typeof(StringToUintValueConverter))]
		public uint NumOfVidLChannels { get; set; }

		[Reactive]
		[OutputBinding("Aud", typeof(Bridge.Common.ValueExtractors.ProxyHXChannelValueExtractor), typeof(StringToUintValueConverter))]
		public uint NumOfAudioChannels { get; set; }

		[Reactive]
		[LoggedStatistic("High Quality Video", "Kbit/s")]
		[OutputBinding("VidH", typeof(ValueExtractors.ProxyHXKbitValueExtractor), typeof(StringToUintValueConverter))]
		public uint VidHKbits { get; set; }

		[Reactive]
		[LoggedStatistic("Low Quality Video", "Kbit/s")]
		[OutputBinding("VidL", typeof(ValueExtractors.ProxyHXKbitValueExtractor), typeof(StringToUintValueConverter))]
		public uint VidLKbits { get; set; }

		[Reactive]
		[LoggedStatistic("Audio", "Kbit/s")]
		[OutputBinding("Aud", typeof(ValueExtractors.ProxyHXKbitValueExtractor), typeof(StringToUintValueConverter))]
		public uint AudioKbits { get; set; }

		[Reactive]
		[LoggedStatistic("Total", "Kbit/s")]
		[OutputBinding("Total", typeof(ValueExtractors.ProxyHXKbitValueExtractor), typeof(StringToUintValueConverter))]
		public uint TotalKbits { get; set; }

		/// <summary>
		/// The encoder and decoder limit flags feed the GPULimitCount subscription set up in the
		/// constructor.
		/// </summary>
		[Reactive]
		[OutputBinding("encoder", typeof(ValueExtractors.ProxyHXEncodingLimitExtractor), typeof(ResultToBooleanConverter))]
		public bool EncodingLimitReached { get; set; }

		[Reactive]
		[OutputBinding("decoder", typeof(ValueExtractors.ProxyHXDecodingLimitExtractor), typeof(ResultToBooleanConverter))]
		public bool DecodingLimitReached { get; set; }

		[Reactive]
		[LoggedStatistic("Bridge Encoder", "%")]
		[OutputBinding("ProcessVideoEncode", typeof(Bridge.Common.ValueExtractors.ProxyHXGPUUsageExtrator), typeof(StringToFloatValueConverter))]
		public float ProcessVideoEncode { get; set; }

		[Reactive]
		[LoggedStatistic("Bridge Decoder", "%")]
		[OutputBinding("ProcessVideoDecode", typeof(Bridge.Common.ValueExtractors.ProxyHXGPUUsageExtrator), typeof(StringToFloatValueConverter))]
		public float ProcessVideoDecode { get; set; }

		[Reactive]
		[LoggedStatistic("Bridge 3D", "%")]
		[OutputBinding("Process3D", typeof(Bridge.Common.ValueExtractors.ProxyHXGPUUsageExtrator), typeof(StringToFloatValueConverter))]
		public float Process3D { get; set; }

		[Reactive]
		[LoggedStatistic("System Encoder", "%")]
		[OutputBinding("SystemVideoEncode", typeof(Bridge.Common.ValueExtractors.ProxyHXGPUUsageExtrator), typeof(StringToFloatValueConverter))]
		public float SystemVideoEncode { get; set; }

		[Reactive]
		[LoggedStatistic("System Decoder", "%")]
		[OutputBinding("SystemVideoDecode", typeof(Bridge.Common.ValueExtractors.ProxyHXGPUUsageExtrator), typeof(StringToFloatValueConverter))]
		public float SystemVideoDecode { get; set; }

		[Reactive]
		[LoggedStatistic("System 3D", "%")]
		[OutputBinding("System3D", typeof(Bridge.Common.ValueExtractors.ProxyHXGPUUsageExtrator), typeof(StringToFloatValueConverter))]
		public float System3D { get; set; }

		/// <summary>
		/// The proxy program, started with its source and destination configs.
		/// </summary>
		public ProxyHXService(ILogger<ProxyHXService> logger, SourceSettings srcSettings, DestinationSettings destSettings,
			DiscoveryService discoveryService, ApplicationSettingsService settingsService)
			: base("Application.NDI.ProxyHX.x64.exe", logger)
		{
			const string facilityName = "ProxyHX";
			m_logger = logger;
			m_eventId = new EventId(1, facilityName);
			m_srcSettings = srcSettings;
			m_destSettings = destSettings;
			m_discoveryService = discoveryService;
			m_settingsService = settingsService;

			// Logging and failure reporting are wired up before the limit subscription and the
			// statistic loggers, under the same facility name.
			LogStateAndErrors(m_eventId, facilityName);
			ReportFailures(facilityName);

			// Each time the GPU can't take another encoder or decoder, the limit is counted.
			m_limitHandle = this.WhenAnyValue(x => x.EncodingLimitReached, x => x.DecodingLimitReached)
				.Where(x => x.Item1 || x.Item2)
				.Subscribe(_ =>
				{
					// Every emission with either flag true is counted, not just a change from
					// false to true. For example, if the encoder flag is already true and the
					// decoder flag then changes, that also counts. The initial (false, false)
					// value that WhenAnyValue emits is filtered out, so a fresh instance starts at
					// zero.
					GPULimitCount++;
					GPULimitsReached = true;
				});
			BuildStatisticsLoggers();
		}

		private void BuildStatisticsLoggers()
		{
			// Picks the public properties that carry LoggedStatistic, such as TotalKbits or
			// System3D, and gives each one its own change logger.
			foreach(var property in GetType().GetProperties().Where(x => x.GetCustomAttributes<LoggedStatisticAttribute>(false).Any()))
			{
				var attribute = property.GetCustomAttribute<LoggedStatisticAttribute>();
				var eventName = $"ProxyHX:{attribute.Name} ({attribute.Unit})";
				var eventId = new EventId(2, eventName);

				// WhenAnyPropertyChanged emits this object, so GetValue reads the value after the
				// change. For example, if TotalKbits becomes 512, the log line is "[ProxyHX:Total
				// (Kbit/s)] value: 512". The subscription is tied to this object's disposables.
				this.WhenAnyPropertyChanged(property.Name).Subscribe(x => m_logger.Log(LogLevel.Information, eventId, $"[{eventName}] value: {property.GetValue(x)}")).AddToDisposables(this);
			}
		}

		public void StopProxyHX()
		{
			StopAsync();
			// The flags and GPU readings are cleared so that stale values do not linger after the
			// stop. GPULimitCount and GPULimitsReached are left as they are.
			EncodingLimitReached = false;
			DecodingLimitReached = false;
			ProcessVideoEncode = 0;
			ProcessVideoDecode = 0;
			Process3D = 0;
			SystemVideoEncode = 0;
			SystemVideoDecode = 0;
			System3D = 0;
		}

		public async Task StartProxyHXAsync(BridgeModel connectionData)
		{
			// The caller's model is copied into the shared destination settings first; the
			// branches below then overwrite specific fields.
			connectionData.CopyTo(m_destSettings.ProxyHXRoot);

			// This is an exact type test, so any subclass of BridgeModel takes the else branch.
			if (connectionData.GetType() == typeof(BridgeModel))
			{
				m_destSettings.NDIRoot.Groups.Send = connectionData.SendGroupNames;
				m_destSettings.NDIRoot.MachineName = connectionData.BridgeName;
				// In the plain bridge case, the transport and network sections are removed, and
				// sending uses the caller's group and bridge name.
				m_destSettings.NDIRoot.TCP = null;
				m_destSettings.NDIRoot.RUDP = null;
				m_destSettings.NDIRoot.Unicast = null;
				m_destSettings.NDIRoot.Networks = null;
				m_destSettings.ProxyHXRoot.MaxMachineCount = 0;
				m_destSettings.ProxyHXRoot.MachineFilter = true;
			}
			else
			{
				// In the other case, a random send group and a random machine name are generated.
				// The name is "PROXYHX-" followed by 32 uppercase hex digits. Missing sections are
				// created before their fields are set, to avoid null access.
				m_destSettings.NDIRoot.Groups.Send = Guid.NewGuid().ToString();
				m_destSettings.NDIRoot.MachineName = "PROXYHX-" + Guid.NewGuid().ToString().Replace("-", String.Empty).ToUpperInvariant();
				m_destSettings.NDIRoot.Networks ??= new Networks();
				// Points discovery at the local discovery service's port.
				m_destSettings.NDIRoot.Networks.DiscoveryServer = $"127.0.0.1:{m_discoveryService.Port}";
				m_destSettings.NDIRoot.TCP ??= new TCP();
				m_destSettings.NDIRoot.TCP.Send.Enable = false;
				m_destSettings.NDIRoot.RUDP ??= new RUDP();
				m_destSettings.NDIRoot.RUDP.Send.Enable = false;
				m_destSettings.NDIRoot.Unicast ??= new Unicast();
				m_destSettings.NDIRoot.Unicast.Send.Enable = false;
				m_destSettings.ProxyHXRoot.MaxMachineCount = 0;
				m_destSettings.ProxyHXRoot.MachineFilter = false;
			}

			m_destSettings.NDIRoot.Groups.ReceiveRegex = null;

			// The source side has its transport and network sections cleared, and it receives from
			// the caller's groups.
			m_srcSettings.NDIRoot.TCP = null;
			m_srcSettings.NDIRoot.RUDP = null;
			m_srcSettings.NDIRoot.Unicast = null;
			m_srcSettings.NDIRoot.Networks = null;
			m_srcSettings.NDIRoot.Groups.Receive = connectionData.GroupNames;

			// Both settings are saved before the launch because the process reads them from the
			// file paths passed in args.
			m_settingsService.Save<SourceSettings>();
			m_settingsService.Save<DestinationSettings>();

			string[] args = [
				"-ntk ",
				$"-src_config \"{m_srcSettings.GetSettingsFilePath()}\" ",
				$"-dst_config \"{m_destSettings.GetSettingsFilePath()}\" ",
			];

			await LaunchAsync(args);
		}

		public override void Dispose()
		{
			// The subscription is disposed before base.Dispose; the null check covers a
			// constructor that failed before the handle was assigned.
			m_limitHandle?.Dispose();
			base.Dispose();
		}
	}
}
