using System.IO;
using System.Text.Json;

namespace ApplicationRemoteConnectionManager
{
    /// <summary>
    /// One remote connection; only enabled ones are opened.
    /// </summary>
    public class RemoteConnection
    {
        public string Name { get; set; } = string.Empty;

        public bool Enabled { get; set; }
    }

    /// <summary>
    /// The program's config file: the TURN relay settings and the outgoing and incoming connections.
    /// </summary>
    public class RemoteConnectionConfig
    {
        public static readonly string DefaultPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TORRALIX", "Application.RemoteConnectionManager", "config.json");

        private static readonly JsonSerializerOptions _options = new() { WriteIndented = true };

        public bool IsTurnEnabled { get; set; }
        public string TurnUrl { get; set; } = string.Empty;
        public int TurnPort { get; set; } = 3478;
        public string TurnUser { get; set; } = string.Empty;
        public string TurnPassword { get; set; } = string.Empty;
        public bool RequiresTurnAuth { get; set; }
        public List<RemoteConnection> MyConnections { get; set; } = new();
        public List<RemoteConnection> IncomingConnections { get; set; } = new();

        /// <summary>
        /// Reads the file; a missing or unreadable file gives the defaults.
        /// </summary>
        public static RemoteConnectionConfig Load(string path)
        {
            try
            {
                return JsonSerializer.Deserialize<RemoteConnectionConfig>(File.ReadAllText(path), _options) ?? new RemoteConnectionConfig();
            }
            catch (Exception)
            {
                return new RemoteConnectionConfig();
            }
        }

        public void Save(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path)!);
            File.WriteAllText(path, JsonSerializer.Serialize(this, _options));
        }
    }
}
