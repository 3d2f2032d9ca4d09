/*
 * Builds the application's generic host. The static constructor runs Init, which stores a
 * HostBuilder configured with OpenTelemetry logging and with settings, singleton and transient
 * services found by scanning the types of loaded assemblies. Build creates the host, runs Init on
 * auto-init singletons, logs a startup event and reports the data-collection choice once.
 * AddHelpLauncherService adds to the stored builder, so it takes effect only when called before
 * Build.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OpenTelemetry.Resources;
using Microsoft.Extensions.Logging;
using System.Globalization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using OpenTelemetry.Logs;
using OpenTelemetry.Exporter;
using System.IO;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace Application.TORRALIX.Common
{
    public static class NDIApplication
    {
        private const string OTEL_ENDPOINT = "https://telemetry.example/v1/logs";
        /// <summary>
        /// GetAssemblies runs once, when the class is initialised, so assemblies loaded later are
        /// never scanned; SelectMany stays lazy, so each registration pass re-reads the types of
        /// that fixed set.
        /// </summary>
        private static readonly IEnumerable<Type> _types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(x => x.GetTypes());
        /// <summary>
        /// Runs Init before any member is first used, so _HostBuilder is already set whenever
        /// another member is called.
        /// </summary>
        static NDIApplication()
        {
            Init();
        }

        /// <summary>
        /// Stays null until Build assigns it.
        /// </summary>
        public static IHost _Host { get; private set; }
        public static IHostBuilder _HostBuilder { get; private set; }
        public static IHost Host => _Host;
        public static IHostBuilder HostBuilder => _HostBuilder;

        /// <summary>
        /// The program's own telemetry id; each program sets it before Build.
        /// </summary>
        public static OpenTelemetryAppOid AppOid { get; set; } = OpenTelemetryAppOid.Launcher;

        public static void Init()
        {
            _HostBuilder = new HostBuilder()
                .ConfigureLogging(logging => {
                    // Configure delegates run inside Build, so AppOid is read then; a program that
                    // sets AppOid before Build gets its own id.
                    AddOpenTelemetryLogging(AppOid, logging);
                })
                .ConfigureServices((context, services) => {
                    AddSettingsServices(services);
                    BuildSingletonServices<ISingletonService>(services);
                    BuildTransientServices<ITransientService>(services);
                });
        }

        public static IHost Build()
        {
            _Host = _HostBuilder.Build();
            // Only singletons registered through the ISingletonService forward are seen here, and
            // only those that also implement IAutoInitSingletonService get Init.
            foreach (var s in _Host.Services.GetServices<ISingletonService>().Where(x => typeof(IAutoInitSingletonService) .IsAssignableFrom(x.GetType())).Cast<IAutoInitSingletonService>())
            {
                s.Init();
            }
            OpenTelemetryService otel = _Host.Services.GetRequiredService<OpenTelemetryService>();
            otel.LogEvent(OpenTelemetryEvent.Startup);
            CheckDataCollectionStatus(otel);
            return _Host;
        }

        /// <summary>
        /// Reads the machine-wide data settings file. When both "ntfboot" and "collect_data" are
        /// present, it logs opt-in or opt-out, removes "ntfboot" and rewrites the file, so the
        /// choice is reported once per time the flag appears. Any exception, such as a bad JSON
        /// file, a non-bool value or a denied write, is swallowed so that startup continues.
        /// </summary>
        private static void CheckDataCollectionStatus(OpenTelemetryService otel)
        {
            var settingsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "NDI",  "ndi-data-settings.v1.json");
            if (File.Exists(settingsPath))
            {
                try
                {
                    var settings = JsonNode.Parse(File.ReadAllText(settingsPath)) as JsonObject;
                    if(settings != null)
                    {
                        bool? hasSeen = settings["ntfboot"]?.GetValue<bool>();
                        bool? optIn = settings["collect_data"]?.GetValue<bool>();
                        if (hasSeen != null &&  optIn != null)
                        {
                            // Both values were checked for null just above, so GetValueOrDefault
                            // returns the stored choice.
                            otel.LogEvent(optIn.GetValueOrDefault() ? OpenTelemetryEvent.DataOptIn : OpenTelemetryEvent.DataOptOut);
                            settings.Remove("ntfboot");
                            JsonSerializerOptions jsonSerializerOptions = new JsonSerializerOptions { WriteIndented = true };
                            File.WriteAllText(settingsPath, settings.ToJsonString(jsonSerializerOptions));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Registers the help launcher; it opens the help page that the argument names. The program's own
        /// executable is the process it checks for, since the launcher starts no process of its own.
        /// </summary>
        public static void AddHelpLauncherService(string argument)
        {
            _HostBuilder.ConfigureServices((context, services) =>
                services.AddSingleton(s => new NDILauncherService(s.GetRequiredService<ILogger<NDILauncherService>>(), Environment.ProcessPath, argument)));
        }

        public static void AddOpenTelemetryLogging(OpenTelemetryAppOid applicationOid, ILoggingBuilder loggingBuilder)
        {
            string oidIanaPrefix = @"1.3.6.1.4.1";
            string oidSelrotoArbitrary = @"63443";
            string oidApplication = @"1";
            // Joins fixed arcs with the numeric AppOid and platform values; for example, an AppOid
            // with value 3 on Win32NT (value 2) gives "1.3.6.1.4.1.63443.1.3.2".
            var oid = $"{oidIanaPrefix}.{oidSelrotoArbitrary}.{oidApplication}.{(uint)applicationOid}.{(uint)System.Environment.OSVersion.Platform}";
			loggingBuilder.AddOpenTelemetry(logging =>
            {
                AssemblyName assemblyName = Assembly.GetEntryAssembly().GetName();
                // system.id comes from GetGuid, so it stays the same across runs while the same
                // network adapter is up; otherwise it is random for each run.
                List<KeyValuePair<string, object>> resources = new List<KeyValuePair<string, object>>()
                {
                    new ("application.id", oid),
                    new ("application.version", assemblyName.Version.ToString()),
                    new ("system.id", $"{GetGuid()}"),
                    new ("system.type", $"{System.Environment.OSVersion.Platform}"),
                    new ("system.version", $"{System.Environment.OSVersion.Version.Major}.{System.Environment.OSVersion.Version.Minor}.{System.Environment.OSVersion.Version.Build}"),
                    new ("system.locale", RegionInfo.CurrentRegion.TwoLetterISORegionName ?? ""),
                };

                logging.SetResourceBuilder(
                    ResourceBuilder.CreateDefault()
                        .AddService("ndi_tools", "ndi", "1.0", false, null)
                        .AddAttributes(resources));

                logging.AddOtlpExporter(options =>
                {
                    options.Protocol = OtlpExportProtocol.HttpProtobuf;
                    options.Endpoint = GetOtelEndpoint();                    
                    // Passing true makes each HttpClient dispose its handler with it.
                    options.HttpClientFactory = () => new HttpClient(new HttpClientHandler { }, true);
                });
            });
            // Together with the next filter, this turns the OpenTelemetry provider off for every
            // category except those starting with "otel.event", which pass at Information and
            // above; the more specific category rule wins.
            loggingBuilder.AddFilter<OpenTelemetry.Logs.OpenTelemetryLoggerProvider>("*", LogLevel.None);
            loggingBuilder.AddFilter<OpenTelemetry.Logs.OpenTelemetryLoggerProvider>("otel.event", LogLevel.Information);
		}

        private static Uri GetOtelEndpoint()
        {
            return new Uri(OTEL_ENDPOINT);
        }

        public static void AddSettingsServices(IServiceCollection services)
        {
            // Each concrete settings type is a singleton under its own type, plus an
            // ApplicationSettings registration that resolves that same instance, so
            // ApplicationSettingsService and direct consumers share one object.
            foreach (Type type in _types.Where(x => !x.IsAbstract && !x.IsInterface && typeof(ApplicationSettings).IsAssignableFrom(x)))
            {
                services.AddSingleton(type);
                services.AddSingleton(typeof(ApplicationSettings), (IServiceProvider x) => { return x.GetRequiredService(type); });
            }
        }

        /// <summary>
        /// Registered only under the concrete type, not under T.
        /// </summary>
        private static void BuildTransientServices<T>(IServiceCollection services)
        {
            foreach (Type type in _types.Where(x => !x.IsAbstract && !x.IsInterface && typeof(T).IsAssignableFrom(x)))
            {
                services.AddTransient(type);
            }
        }

        /// <summary>
        /// Uses the same forwarding pattern as settings, so GetServices&lt;ISingletonService&gt; in
        /// Build returns the very instances that are resolved by concrete type.
        /// </summary>
        private static void BuildSingletonServices<T>(IServiceCollection services)
        {
            foreach (Type type in _types.Where(x => !x.IsAbstract && !x.IsInterface && typeof(T).IsAssignableFrom(x)))
            {
                services.AddSingleton(type);
                services.AddSingleton(typeof(ISingletonService), (IServiceProvider s) => { return s.GetRequiredService(type); });
            }
        }

        /// <summary>
        /// Returns the first 16 bytes of a SHA-256 hash of the MAC, so a given adapter always gives
        /// the same id. If no interface is up, or the first one has no hardware address, the string
        /// is empty and a random Guid is returned.
        /// </summary>
        private static Guid GetGuid()
        {
            string macAddress = GetMacAddress();            
            if (string.IsNullOrEmpty(macAddress))
            {
                return Guid.NewGuid();
            }
            // Reverses the X2 formatting; "00:1A:2B" becomes bytes 0x00, 0x1A and 0x2B before
            // hashing.
            byte[] bytes = (SHA256.HashData(macAddress.Split(':').Select(s => Convert.ToByte(s, 16)).ToArray()));
            byte[] deviceHash = new byte[16];
            Array.Copy(bytes, 0, deviceHash, 0, 16);
            return new Guid(deviceHash);
        }

        /// <summary>
        /// Takes the first interface, in enumeration order, that is operationally up, and formats
        /// its address bytes as colon-separated hex.
        /// </summary>
        private static string GetMacAddress() => 
            NetworkInterface.GetAllNetworkInterfaces()
                .Where(nic => nic.OperationalStatus == OperationalStatus.Up).Select(nic => nic.GetPhysicalAddress().GetAddressBytes())
            .Select(bytes => string.Join(":", bytes.Select(b => b.ToString("X2")))).FirstOrDefault();
    }
}
