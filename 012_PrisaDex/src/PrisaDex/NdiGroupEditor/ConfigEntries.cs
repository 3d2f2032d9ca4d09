using System.Globalization;
using System.IO;
using System.Xml.Linq;
using PrisaDex.NdiGroupEditor.Attributes;
using PrisaDex.NdiGroupEditor.Network;
using PrisaDex.NdiGroupEditor.Serialization;

namespace PrisaDex.NdiGroupEditor
{
    /// <summary>
    /// How the editor's lists and fields are kept in the shared config: group names and source
    /// addresses as comma-separated text, adapters by their IPv4 address.
    /// </summary>
    public static class ConfigEntries
    {
        public const string AutoAdapter = "Auto (Preferred)";

        public static List<string> Split(string text) =>
            (text ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();

        public static string Join(IEnumerable<string> entries) => string.Join(",", entries);

        /// <summary>
        /// The device a source address belongs to, by the scheme in front of it ("SCHEME://host");
        /// a plain address is a network-video source, and a protected one is a Sony camera, the
        /// only type with secure login.
        /// </summary>
        public static NetworkDeviceType DeviceTypeOf(string entry)
        {
            if (entry.StartsWith(NetworkModel.CryptoUrl, StringComparison.Ordinal))
            {
                return NetworkDeviceType.SonyCamera;
            }

            int scheme = entry.IndexOf("://", StringComparison.Ordinal);
            if (scheme <= 0)
            {
                return NetworkDeviceType.NDISource;
            }

            string name = entry.Substring(0, scheme);
            return Enum.GetValues<NetworkDeviceType>().FirstOrDefault(x => string.Equals(x.GetValue<IpSchemaAttribute>(), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The adapter name shown for the allowed adapters: the first one this machine has, else Auto.
        /// </summary>
        public static string AdapterName(string[] allowed) =>
            allowed.Select(NicInfo.GetInterfaceFromIp).FirstOrDefault(x => x != null)?.Name ?? AutoAdapter;

        /// <summary>
        /// The allowed adapters to write: those loaded while the adapter shown for them is still the
        /// chosen one, else the chosen adapter's address (none for Auto).
        /// </summary>
        public static string[] AllowedAdapters(string[] loaded, string adapterName) =>
            adapterName == AdapterName(loaded) ? loaded
            : adapterName == AutoAdapter || !NicInfo._InterfaceNames.Contains(adapterName)
                ? Array.Empty<string>()
                : new[] { NicInfo.GetIpV4Address(adapterName).ToString() };

        public static void ReadMulticast(NdiConfig config, MulticastModel model)
        {
            model.IsEnabled.Value = config.MulticastSendEnabled.Value ?? false;
            model.isReceive.Value = config.MulticastRecvEnabled.Value ?? true;
            model.TTL.Value = (config.MulticastSendTtl.Value ?? 1).ToString(CultureInfo.InvariantCulture);
            model.NetPrefix.Value = config.MulticastSendNetPrefix.Value;
            model.NetMask.Value = config.MulticastSendNetmask.Value;
            model.SubNet.Value = Join(config.MulticastRecvSubnets.Value);
        }

        /// <summary>
        /// Writes the settings back; returns false, writing nothing, while any field is invalid.
        /// </summary>
        public static bool WriteMulticast(NdiConfig config, MulticastModel model)
        {
            if (!model.IsValid || (!string.IsNullOrEmpty(model.SubNet.Value) && !model.SubNet.IsValid))
            {
                return false;
            }

            config.MulticastSendEnabled.Value = model.IsEnabled.Value;
            config.MulticastRecvEnabled.Value = model.isReceive.Value;
            config.MulticastSendTtl.Value = int.Parse(model.TTL.Value, CultureInfo.InvariantCulture);
            config.MulticastSendNetPrefix.Value = model.NetPrefix.Value;
            config.MulticastSendNetmask.Value = model.NetMask.Value;
            config.MulticastRecvSubnets.Value = Split(model.SubNet.Value).ToArray();
            return true;
        }
    }

    /// <summary>
    /// The memos of the groups, kept apart from the shared config (Constants.MEMO_CONFIG_PATH), by
    /// list and name: a send and a receive group of the same name each have their own.
    /// </summary>
    public static class MemoStore
    {
        public static Dictionary<(GroupType List, string Group), string> Load(string path)
        {
            try
            {
                return XDocument.Load(path).Root!.Elements("memo")
                    .GroupBy(x => (Enum.Parse<GroupType>((string)x.Attribute("list")!), (string)x.Attribute("group")!))
                    .ToDictionary(x => x.Key, x => x.Last().Value);
            }
            catch (Exception)
            {
                return new Dictionary<(GroupType, string), string>();
            }
        }

        public static void Save(string path, IDictionary<(GroupType List, string Group), string> memos)
        {
            new XDocument(new XElement("memos", memos.Where(x => !string.IsNullOrEmpty(x.Value))
                .Select(x => new XElement("memo", new XAttribute("list", x.Key.List), new XAttribute("group", x.Key.Group), x.Value)))).Save(path);
        }
    }
}
