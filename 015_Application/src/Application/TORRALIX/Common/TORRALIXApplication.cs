/*
 * Static entry point that prepares a host. The static constructor calls Init, which configures
 * OpenTelemetry logging and registers services found by scanning every type in the loaded
 * assemblies. Build must come after Init: it builds the host, calls Init on each singleton that
 * implements IAutoInitSingletonService, and logs a startup event when an OpenTelemetryService is
 * registered. _Host and _HostBuilder hold the shared results for the rest of the program.
 */
using Application.TORRALIX.Common.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using OpenTelemetry;
using OpenTelemetry.Exporter;
using OpenTelemetry.Logs;
using OpenTelemetry.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;

namespace Application.TORRALIX.Common
{
    public static class TORRALIXApplication
    {
        private const string OTEL_ENDPOINT = "https://telemetry.example/v1/logs";
        /// <summary>
        /// This is a deferred query, so each scan below re-reads the assemblies loaded at that
        /// moment rather than using a snapshot.
        /// </summary>
        private static readonly IEnumerable<Type> _types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetTypes());

        #region Properties

        public static IHost _Host
        {
            get;
            private set;
        }

        public static IHostBuilder _HostBuilder
        {
            get;
            private set;
        }
        #endregion

        #region Constructor

        static TORRALIXApplication()
        {
            // Runs once before the class is first used, so _HostBuilder is set before Build can be
            // called; calling Init again replaces the builder.
            Init();
        }
        #endregion

        #region Public Methods

        public static void Init()
        {
            _HostBuilder = new HostBuilder()
                .ConfigureLogging(logging =>
                {
                    AddOpenTelemetryLogging(OpenTelemetryAppOid.VirtualInput, logging);
                })
                .ConfigureServices((context, services) =>
                {
                    AddSettingsServices(services);
                    BuildSingletonServices<ISingletonService>(services);
                    BuildTransientServices<ITransientService>(services);
                });
        }

        public static IHost Build()
        {
            _Host = _HostBuilder.Build();

            // Resolving all ISingletonService entries creates every registered singleton, not only
            // the auto-initialized ones; the filter then picks those to Init.
            foreach (IAutoInitSingletonService singleton in _Host.Services.GetServices<ISingletonService>().Where(x => typeof(IAutoInitSingletonService).IsAssignableFrom(x.GetType())).Cast<IAutoInitSingletonService>())
            {
                singleton.Init();
            }

            OpenTelemetryService? telemetryService = _Host.Services.GetService<OpenTelemetryService>();
            // GetService returns null when the type is not registered, and the null check then
            // skips the startup event.
            telemetryService?.LogEvent(OpenTelemetryEvent.Startup, null);

            return _Host;
        }

        public static void AddOpenTelemetryLogging(OpenTelemetryAppOid applicationOid, ILoggingBuilder loggingBuilder)
        {
            // For example, an application value of 3 on Win32NT (value 2) gives an identifier
            // ending in .3.2.
            string oid = $"1.3.6.1.4.1.63443.1.{(uint)applicationOid}.{(uint)Environment.OSVersion.Platform}";

            loggingBuilder.AddOpenTelemetry(logging =>
            {
                AssemblyName name = Assembly.GetEntryAssembly().GetName();

                List<KeyValuePair<string, object>> attributes = new List<KeyValuePair<string, object>>()
                {
                    new KeyValuePair<string, object>("application.id", oid),
                    new KeyValuePair<string, object>("application.version", name.Version.ToString()),
                    new KeyValuePair<string, object>("system.id", $"{GetGuid()}"),
                    new KeyValuePair<string, object>("system.type", $"{Environment.OSVersion.Platform}"),
                    new KeyValuePair<string, object>("system.version", $"{Environment.OSVersion.Version.Major}.{Environment.OSVersion.Version.Minor}.{Environment.OSVersion.Version.Build}"),
                    new KeyValuePair<string, object>("system.locale", $"{ RegionInfo.CurrentRegion.TwoLetterISORegionName ?? "" }")
                };

                logging.SetResourceBuilder(ResourceBuilder
                    .CreateDefault()
                    .AddService("torralix_tools", serviceNamespace: "torralix", serviceVersion: "1.0", autoGenerateServiceInstanceId: false)
                    .AddAttributes(attributes)
                );

                logging.AddOtlpExporter(options =>
                {
                    options.Protocol = OtlpExportProtocol.HttpProtobuf;
                    options.Endpoint = GetOtelEndpoint();
                    options.HttpClientFactory = () => new HttpClient(new HttpClientHandler(), disposeHandler: true);
                });
            });

            // Filter rules pick the most specific matching category, so the OpenTelemetry provider
            // drops everything except categories starting with otel.event at Information or above.
            loggingBuilder.AddFilter<OpenTelemetryLoggerProvider>(category: "*", LogLevel.None);
            loggingBuilder.AddFilter<OpenTelemetryLoggerProvider>(category: "otel.event", LogLevel.Information);
        }
        
        private static Uri GetOtelEndpoint() => new Uri(OTEL_ENDPOINT);

        public static void AddSettingsServices(IServiceCollection services)
        {
            // Each concrete settings class is registered as itself and also as
            // ApplicationSettings, through a factory that returns the same singleton, so
            // ApplicationSettingsService sees the instances that other code resolves.
            foreach (Type type in _types.Where(x => !x.IsAbstract && !x.IsInterface && typeof(ApplicationSettings).IsAssignableFrom(x)))
            {
                services.AddSingleton(type);
                services.AddSingleton(typeof(ApplicationSettings), x => x.GetRequiredService(type));
            }
        }

        #endregion

        #region Private Methods

        private static void BuildTransientServices<T>(IServiceCollection services)
        {
            foreach (Type service in _types.Where(x => !x.IsAbstract && !x.IsInterface && typeof(T).IsAssignableFrom(x)))
            {
                // Creates a new instance per resolution; unlike singletons, no ITransientService
                // alias is registered, so these are resolved by concrete type.
                services.AddTransient(service);
            }
        }

        private static void BuildSingletonServices<T>(IServiceCollection services)
        {
            foreach (Type service in _types.Where(x => !x.IsAbstract && !x.IsInterface && typeof(T).IsAssignableFrom(x)))
            {
                services.AddSingleton(service);
                // This forwarding alias lets Build enumerate all singletons through
                // ISingletonService while keeping one instance per type.
                services.AddSingleton(typeof(ISingletonService), s => s.GetRequiredService(service));
            }
        }

        private static Guid GetGuid()
        {
            string? mac = GetMacAddress();

            if (string.IsNullOrEmpty(mac))
            {
                // Reached when no interface is up or the hardware address is empty, since
                // string.Join over zero bytes gives an empty string.
                return Guid.NewGuid();
            }
            else
            {
                // Each colon-separated hex pair becomes a byte; the SHA-256 digest is 32 bytes and
                // its first 16 form the Guid, so one address always maps to the same Guid.
                byte[] hash = SHA256.HashData(mac.Split(':').Select(s => Convert.ToByte(s, 16)).ToArray());

                byte[] guidBytes = new byte[16];
                Array.Copy(hash, 0, guidBytes, 0, 16);

                return new Guid(guidBytes);
            }
        }

        private static string? GetMacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Takes the first interface that is up, in the order the system lists them, even
                // one whose address is empty.
                if (nic.OperationalStatus == OperationalStatus.Up)
                {
                    byte[] macBytes = nic.GetPhysicalAddress().GetAddressBytes();

                    return string.Join(":", macBytes.Select(b => b.ToString("X2")));
                }
            }

            return null;
        }
        #endregion
    }
}
