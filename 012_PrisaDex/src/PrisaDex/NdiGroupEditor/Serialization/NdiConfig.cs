/*
 * Binds named NDI settings to a JSON config file and keeps everything else in the file intact.
 * JRoot's constructor first maps each field to its dotted path under "ndi". Load then parses the
 * file and points each JValue at the matching JProperty in the working document, or at a detached
 * property that joins the document the first time its value changes. Save writes the whole
 * document back, unrecognized keys included.
 */
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrisaDex.NdiGroupEditor.Serialization
{
    [PrisaDex.NdiGroupEditor.Attributes.Path("ndi")]
    public sealed class NdiConfig : JRoot
    {
        [Attributes.Path("machinename")]
        public readonly JValue<string> Proxy = new JValue<string>(string.Empty);

        [Attributes.Path("tcp.recv.enable")]
        public readonly JValue<bool?> TcpRecvEnabled = new JValue<bool?>(true);

        [Attributes.Path("rudp.recv.enable")]
        public readonly JValue<bool?> UdpRecvEnabled = new JValue<bool?>(true);

        [Attributes.Path("groups.send")]
        public readonly JValue<string> GroupsSend = new JValue<string>(string.Empty);

        [Attributes.Path("groups.recv")]
        public readonly JValue<string> GroupsRecv = new JValue<string>(string.Empty);

        [Attributes.Path("unicast.recv.enable")]
        public readonly JValue<bool?> UnicastRecvEnabled = new JValue<bool?>(true);

        [Attributes.Path("networks.ips")]
        public readonly JValue<string> NetworkIps = new JValue<string>(string.Empty);

        [Attributes.Path("networks.discovery")]
        public readonly JValue<string> NetworkDiscovery = new JValue<string>(string.Empty);

        /// <summary>
        /// Without a converter this array is stored as a JSON array, unlike MulticastRecvSubnets
        /// below.
        /// </summary>
        [Attributes.Path("adapters.allowed")]
        public readonly JValue<string[]> PreferredAdapters = new JValue<string[]>(Array.Empty<string>());

        [Attributes.Path("multicast.send.ttl")]
        public readonly JValue<int?> MulticastSendTtl = new JValue<int?>(1);

        [Attributes.Path("multicast.send.enable")]
        public readonly JValue<bool?> MulticastSendEnabled = new JValue<bool?>(false);

        [Attributes.Path("multicast.send.netmask")]
        public readonly JValue<string> MulticastSendNetmask = new JValue<string>("255.255.0.0");

        [Attributes.Path("multicast.send.netprefix")]
        public readonly JValue<string> MulticastSendNetPrefix = new JValue<string>("239.255.0.0");

        [Attributes.Path("multicast.recv.enable")]
        public readonly JValue<bool?> MulticastRecvEnabled = new JValue<bool?>(true);

        /// <summary>
        /// The converter passed to JValue lets this field read either a comma-separated string or
        /// an array, and it always writes a comma-separated string.
        /// </summary>
        [Attributes.Path("multicast.recv.subnets")]
        [JsonConverter(typeof(MulticastRecvSubnetsConverter))]
        public readonly JValue<string[]> MulticastRecvSubnets = new JValue<string[]>(Array.Empty<string>(), new MulticastRecvSubnetsConverter());

        /// <summary>
        /// The base constructor has already filled KeyValuePairs by the time Load runs, and Load
        /// needs that map to bind every field.
        /// </summary>
        public NdiConfig() => Load();

        private JObject? _workingCopy; //Pulled so that we preseve the unrecognized tokens

        /// <summary>
        /// This minimal document is written to disk when the file is missing, and used in memory
        /// when the file's text fails to parse.
        /// </summary>
        private const string FAULT_STR = "{ \"ndi\": {}}";

        /// <summary>
        /// Does nothing if no document was ever parsed; otherwise it overwrites the file with the
        /// working copy's text.
        /// </summary>
        public void Save()
        {
            if (_workingCopy == null)
            {
                return;
            }
            File.WriteAllText(Constants.NET_CONFIG_PATH, _workingCopy.ToString());
        }

        public void Load()
        {
            try
            {
                // Creating the missing file lets the read below succeed. Any IO failure falls to
                // the outer catch, which leaves the field bindings as they were.
                if (!File.Exists(Constants.NET_CONFIG_PATH))
                {
                    File.WriteAllLines(Constants.NET_CONFIG_PATH, new[] { FAULT_STR });
                }

                string jsonstring = File.ReadAllText(Constants.NET_CONFIG_PATH);
                try
                {
                    _workingCopy = JObject.Parse(jsonstring);
                }
                catch
                {
                    // Unparsable text is replaced only in memory; the file keeps its contents
                    // until Save overwrites it.
                    _workingCopy = JObject.Parse(FAULT_STR);
                }

                //Populate __workingCopy

                foreach (KeyValuePair<string, IJValue> kvp in KeyValuePairs)
                {
                    JProperty? property = null;

                    // SelectToken treats the dots as nesting, so "ndi.multicast.send.ttl" finds
                    // the ttl value inside ndi, then multicast, then send. The parent of that
                    // value is the property that owns it.
                    property = _workingCopy.SelectToken(kvp.Key)?.Parent as JProperty;
                    if (property == null) // token was not found: it is added when its value is first changed
                    {
                        string[] path = kvp.Key.Split('.');
                        // The detached property holds the default token, so Value reads the
                        // default until the document gains the key. Setting the default value back
                        // changes nothing in JValue and never attaches the property.
                        JProperty detached = new JProperty(path[path.Length - 1], kvp.Value.DefaultToken);
                        JObject document = _workingCopy;
                        kvp.Value.Attach = () =>
                        {
                            // Walks each path segment, creating empty objects for missing
                            // intermediate segments, and puts the property at the leaf. Starting
                            // from {"ndi":{}}, the key "ndi.groups.send" adds "groups":{} and then
                            // "send". An existing segment that is not an object stops the walk.
                            JObject parent = document;
                            for (int depth = 0; depth < path.Length - 1; depth++)
                            {
                                if (parent[path[depth]] == null)
                                {
                                    parent.Add(path[depth], new JObject());
                                }
                                if (parent[path[depth]] is not JObject next)
                                {
                                    return;
                                }
                                parent = next;
                            }
                            // Once added, the property has a parent, so JValue's setter does not
                            // call Attach again.
                            parent.Add(detached);
                        };
                        property = detached;
                    }

                    if (property != null)
                    {
                        // From here on, the field reads and writes this property directly inside
                        // the working copy.
                        kvp.Value.BackingProperty = property;
                    }
                }
            }
            catch { }
        }
    }

    public class MulticastRecvSubnetsConverter : JsonConverter<string[]>
    {
        public override string[] ReadJson(JsonReader reader, Type objectType, string[]? existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // If the JSON value is a single string, split it into an array
            if (reader.TokenType == JsonToken.String)
            {
                string? stringValue = reader.Value?.ToString();
                if (!string.IsNullOrEmpty(stringValue))
                {
                    return stringValue.Split(','); // Split by comma
                }
                // Empty or null text reads as an empty array rather than as one empty element.
                return Array.Empty<string>();
            }

            // An array is read as it stands: the serializer would come back to this converter.
            if (reader.TokenType == JsonToken.StartArray)
            {
                return JArray.Load(reader).Values<string>().Select(x => x ?? string.Empty).ToArray();
            }

            return Array.Empty<string>();
        }

        public override void WriteJson(JsonWriter writer, string[]? value, JsonSerializer serializer)
        {
            // Serialize the array as a comma-separated string
            if (value != null && value.Length > 0)
            {
                writer.WriteValue(string.Join(",", value));
            }
            else
            {
                // An empty or null array is written as an empty string, not as an empty JSON
                // array.
                writer.WriteValue(string.Empty);
            }
        }
    }
}
