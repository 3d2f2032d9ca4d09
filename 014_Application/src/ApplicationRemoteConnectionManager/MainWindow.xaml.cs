using System.ComponentModel;
using System.Runtime.CompilerServices;
using RemoteSessions;

namespace ApplicationRemoteConnectionManager
{
    /// <summary>
    /// The connections window: it holds the TURN relay settings that SettingsDialog edits, and opens
    /// and shuts the remote connections.
    /// </summary>
    public partial class MainWindow : System.Windows.Window, INotifyPropertyChanged
    {
        private readonly string m_configPath;
        private readonly RemoteConnectionConfig m_config;

        public event PropertyChangedEventHandler PropertyChanged;

        public MainWindow()
        {
            m_configPath = RemoteConnectionConfig.DefaultPath;
            m_config = RemoteConnectionConfig.Load(m_configPath);
            InitializeComponent();
            DataContext = this;
            foreach (var connection in MyConnections.Concat(IncomingConnections).Where(x => x.Enabled))
            {
                OpenConnection(connection);
            }
        }

        public bool IsTurnEnabled { get => m_config.IsTurnEnabled; set { m_config.IsTurnEnabled = value; Changed(); } }
        public string TurnUrl { get => m_config.TurnUrl; set { m_config.TurnUrl = value; Changed(); } }
        public int TurnPort { get => m_config.TurnPort; set { m_config.TurnPort = value; Changed(); } }
        public string TurnUser { get => m_config.TurnUser; set { m_config.TurnUser = value; Changed(); } }
        public string TurnPassword { get => m_config.TurnPassword; set { m_config.TurnPassword = value; Changed(); } }
        public bool RequiresTurnAuth { get => m_config.RequiresTurnAuth; set { m_config.RequiresTurnAuth = value; Changed(); } }
        public List<RemoteConnection> MyConnections => m_config.MyConnections;
        public List<RemoteConnection> IncomingConnections => m_config.IncomingConnections;

        public void UpdateConfigJson() => m_config.Save(m_configPath);

        public void ShutdownConnection(RemoteConnection connection) => RelaySessions.Close(connection.Name);

        public static void OpenConnection(RemoteConnection connection) => RelaySessions.Open(connection.Name);

        private void Changed([CallerMemberName] string name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        private void TurnSettingsButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            new SettingsDialog { Owner = this }.ShowDialog();
        }
    }
}
