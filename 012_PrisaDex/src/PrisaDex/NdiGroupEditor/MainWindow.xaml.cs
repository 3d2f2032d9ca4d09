/*
 * Edits the shared config through a window that is bound to itself. The constructor turns the
 * config's group and source lists, together with the memo file, into models held by the manager.
 * It also copies the multicast, adapter and receive settings into properties. Dialogs edit those
 * models. Save_Click writes everything back into the same config object and saves it, then
 * rebuilds the memo file from the groups now listed.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Components.UI.WindowedControls;
using Framework.UI;
using PrisaDex.NdiGroupEditor.Network;
using PrisaDex.NdiGroupEditor.Serialization;

namespace PrisaDex.NdiGroupEditor
{
    /// <summary>
    /// The editor: loads the shared config into the group manager, the multicast model and the network
    /// fields, edits entries through their dialog models, and writes everything back on Save.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// After a Save, this holds the written adapter list, and later Saves compare against that
        /// list.
        /// </summary>
        private readonly NdiConfig m_config = new();
        /// <summary>
        /// Save_Click empties this and refills it from the current groups, so the memos of removed
        /// or renamed groups are dropped.
        /// </summary>
        private readonly Dictionary<(GroupType List, string Group), string> m_memos = MemoStore.Load(Constants.MEMO_CONFIG_PATH);

        public NdiGroupManager Manager { get; } = new();
        public List<string> Adapters => NicInfo._InterfaceNames;
        public string SelectedAdapter { get; set; }
        public bool TcpRecvEnabled { get; set; }
        public bool UdpRecvEnabled { get; set; }
        public bool UnicastRecvEnabled { get; set; }
        public string MachineName { get; set; }

        public MainWindow()
        {
            // Each name becomes one group whose memo is the one stored under its list and name, or
            // an empty memo when none is stored.
            ConfigEntries.Split(m_config.GroupsSend.Value).ForEach(x => Manager.AddModel(new GroupModel(x, m_memos.GetValueOrDefault((GroupType.Output, x), string.Empty), GroupType.Output)));
            ConfigEntries.Split(m_config.GroupsRecv.Value).ForEach(x => Manager.AddModel(new GroupModel(x, m_memos.GetValueOrDefault((GroupType.Receive, x), string.Empty), GroupType.Receive)));
            foreach (string entry in ConfigEntries.Split(m_config.NetworkIps.Value))
            {
                bool secure = entry.StartsWith(NetworkModel.CryptoUrl, StringComparison.Ordinal);
                // A protected entry keeps its whole text as the encoded address and gets an empty
                // plain address, while any other entry is the plain address. Both kinds take their
                // device type from the scheme.
                Manager.AddModel(new NetworkModel(secure ? string.Empty : entry, string.Empty, string.Empty, ConfigEntries.DeviceTypeOf(entry), secure, secure ? entry : string.Empty));
            }
            ConfigEntries.ReadMulticast(m_config, Manager.MulticastData);
            // Save passes this name back with the loaded list to decide which adapter addresses to
            // write.
            SelectedAdapter = ConfigEntries.AdapterName(m_config.PreferredAdapters.Value);
            TcpRecvEnabled = m_config.TcpRecvEnabled.Value ?? true;
            UdpRecvEnabled = m_config.UdpRecvEnabled.Value ?? true;
            UnicastRecvEnabled = m_config.UnicastRecvEnabled.Value ?? true;
            MachineName = m_config.Proxy.Value;

            // These properties raise no change notifications, so they are filled before the
            // bindings are made.
            InitializeComponent();
            DataContext = this;
        }

        private void AddGroup(GroupType type)
        {
            var result = (GroupModel)DialogModel.OpenDialog(new GroupModel(type), this);
            // Cancel adds nothing, and neither does OK with a blank name.
            if (result.DialogResult == true && !string.IsNullOrWhiteSpace(result.Name.Value))
            {
                Manager.AddModel(result);
            }
        }

        /// <summary>
        /// The dialog edits the model itself; on Cancel it hands back the copy made before, which
        /// takes the model's place.
        /// </summary>
        private void EditGroup(ObservableCollection<GroupModel> list, object selected)
        {
            if (selected is GroupModel model)
            {
                list[list.IndexOf(model)] = (GroupModel)DialogModel.OpenDialog(model, this);
            }
        }

        private void AddSendGroup_Click(object sender, RoutedEventArgs e) => AddGroup(GroupType.Output);
        private void AddReceiveGroup_Click(object sender, RoutedEventArgs e) => AddGroup(GroupType.Receive);
        private void EditSendGroup_Click(object sender, RoutedEventArgs e) => EditGroup(Manager.OutputList, SendGroupsList.SelectedItem);
        private void EditReceiveGroup_Click(object sender, RoutedEventArgs e) => EditGroup(Manager.ReceiveList, ReceiveGroupsList.SelectedItem);
        private void RemoveSendGroup_Click(object sender, RoutedEventArgs e) => Remove(SendGroupsList.SelectedItem);
        private void RemoveReceiveGroup_Click(object sender, RoutedEventArgs e) => Remove(ReceiveGroupsList.SelectedItem);
        private void RemoveSource_Click(object sender, RoutedEventArgs e) => Remove(SourcesList.SelectedItem);

        private void Remove(object selected)
        {
            if (selected is BaseModel model)
            {
                Manager.RemoveModel(model);
            }
        }

        private void AddSource_Click(object sender, RoutedEventArgs e)
        {
            var result = (NetworkModel)DialogModel.OpenDialog(new NetworkModel(), this);
            if (result.DialogResult == true && !string.IsNullOrWhiteSpace(result.Ip))
            {
                Manager.AddModel(result);
            }
        }

        private void EditSource_Click(object sender, RoutedEventArgs e)
        {
            if (SourcesList.SelectedItem is NetworkModel model)
            {
                var result = (NetworkModel)DialogModel.OpenDialog(model, this);
                // When the dialog hands back a different object, the manager swaps the old model
                // for it.
                if (result != model)
                {
                    Manager.SwapNetworkModel(model, result);
                }
            }
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Multicast is checked first, so an invalid field stops the save before any other
            // setting changes.
            if (!ConfigEntries.WriteMulticast(m_config, Manager.MulticastData))
            {
                DialogModel.OpenDialog(new DisplayWarningDialogNoCancel("Multicast", "The multicast settings are not valid, so nothing was saved."), this);
                return;
            }

            m_config.GroupsSend.Value = ConfigEntries.Join(Manager.OutputList.Select(x => x.Name.Value));
            m_config.GroupsRecv.Value = ConfigEntries.Join(Manager.ReceiveList.Select(x => x.Name.Value));
            // Protected sources are written by their encoded address, which is how the constructor
            // recognizes them on the next load.
            m_config.NetworkIps.Value = ConfigEntries.Join(Manager.NetworkList.Select(x => x.UseSecureConnection.Value ? x.EncodedDeviceIp : x.DeviceIp));
            // When the shown adapter is unchanged, every loaded address is kept, not just the
            // first one found.
            m_config.PreferredAdapters.Value = ConfigEntries.AllowedAdapters(m_config.PreferredAdapters.Value, SelectedAdapter);
            m_config.TcpRecvEnabled.Value = TcpRecvEnabled;
            m_config.UdpRecvEnabled.Value = UdpRecvEnabled;
            m_config.UnicastRecvEnabled.Value = UnicastRecvEnabled;
            m_config.Proxy.Value = MachineName;
            m_config.Save();

            // Empty memos are not written. If two groups in one list share a name, the later
            // group's memo wins.
            m_memos.Clear();
            foreach (var group in Manager.OutputList.Concat(Manager.ReceiveList))
            {
                m_memos[(group.GroupType, group.Name.Value)] = group.Memo.Value;
            }
            MemoStore.Save(Constants.MEMO_CONFIG_PATH, m_memos);
        }
    }
}
