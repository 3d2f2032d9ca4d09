// Stand-in for the network-video runtime's advanced listener API as the discovery program calls it (native,
// not available here). Discovery servers run at addresses; send listeners connected to a running server
// list the advertised senders, finders list every sender, receive listeners list the receivers that
// receiver advertisers announce, carry the "connect" command to them and relay what each one shows: its
// source's address and the stream details that source's frames carried (a stream it sends none of is
// not present). Everything runs on this machine, so senders and receivers have its address.
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using NewTek;

namespace Application.TORRALIX.DiscoveryService.PInvoke
{
    public static class NDIlibAdvanced
    {
        public enum NDIlib_receiver_command_e
        {
            NDIlib_receiver_command_none = 0,
            NDIlib_receiver_command_connect = 1,
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NDIlib_sender_t
        {
            public IntPtr p_uuid;
            public IntPtr p_name;
            public IntPtr p_metadata;
            public IntPtr p_address;
            public uint port;
            public IntPtr p_groups;
            public int num_groups;
            [MarshalAs(UnmanagedType.U1)]
            public bool events_subscribed;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NDIlib_source_v2_t
        {
            public IntPtr p_ndi_name;
            public IntPtr p_url_address;
            public IntPtr p_metadata;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NDIlib_receiver_t
        {
            public IntPtr p_uuid;
            public IntPtr p_name;
            public IntPtr p_input_uuid;
            public IntPtr p_input_name;
            public IntPtr p_address;
            public IntPtr p_commands;
            public int num_commands;
            [MarshalAs(UnmanagedType.U1)]
            public bool events_subscribed;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NDIlib_listener_event
        {
            public IntPtr p_uuid;
            public IntPtr p_name;
            public IntPtr p_value;
        }

        private sealed class Receiver
        {
            public string Uuid = Guid.NewGuid().ToString();
            public string Name = string.Empty;
            public string InputName = string.Empty;
            public bool AcceptsConnect;
            public string? Source;
        }

        private sealed class Listener
        {
            public string Address = string.Empty;
            public readonly List<IntPtr> Memory = new();
        }

        private static readonly ConcurrentDictionary<string, bool> _servers = new();
        private static readonly ConcurrentDictionary<IntPtr, Receiver> _receivers = new();
        private static readonly ConcurrentDictionary<IntPtr, Listener> _listeners = new();
        private static long _nextHandle = 1_000_000;

        private static IntPtr NewHandle() => new(Interlocked.Increment(ref _nextHandle));

        /// <summary>
        /// Runs a discovery server at the address ("host" or "host:port").
        /// </summary>
        public static void discovery_server_create(string address) => _servers[address] = true;

        public static void discovery_server_destroy(string address) => _servers.TryRemove(address, out _);

        public static IntPtr recv_advertiser_add_receiver(string name, string inputName, bool acceptsConnect)
        {
            IntPtr handle = NewHandle();
            _receivers[handle] = new Receiver { Name = NDIlib.FullName(name), InputName = inputName, AcceptsConnect = acceptsConnect };
            return handle;
        }

        public static void recv_advertiser_del_receiver(IntPtr receiver) => _receivers.TryRemove(receiver, out _);

        /// <summary>
        /// The source a receiver shows now (no call of the real runtime: for the suite's tests).
        /// </summary>
        public static string? recv_advertiser_get_source(IntPtr receiver) => _receivers.TryGetValue(receiver, out var r) ? r.Source : null;

        public static IntPtr listener_create(string address)
        {
            IntPtr handle = NewHandle();
            _listeners[handle] = new Listener { Address = address };
            return handle;
        }

        public static void listener_destroy(IntPtr listener)
        {
            if (_listeners.TryRemove(listener, out var state))
            {
                Free(state);
            }
        }

        public static bool listener_is_connected(IntPtr listener) => _listeners.TryGetValue(listener, out var state) && _servers.ContainsKey(state.Address);

        /// <summary>
        /// The advertised senders, as a native array valid until the next call on this listener.
        /// </summary>
        public static IntPtr listener_get_senders(IntPtr listener, out int count)
        {
            var senders = Connected(listener, out var state) ? NDIlib.Endpoints.Where(x => x.Advertised).ToList() : new();
            count = senders.Count;
            return ToNative(state, senders.Select(x => new NDIlib_sender_t
            {
                p_uuid = Text(state, x.Name),
                p_name = Text(state, x.Name),
                p_address = Text(state, x.Address),
                port = (uint)x.Port,
                p_groups = ToNative(state, new[] { Text(state, x.Groups) }),
                num_groups = 1,
            }).ToList());
        }

        /// <summary>
        /// Every sender, advertised or not, as the finder sees them.
        /// </summary>
        public static IntPtr listener_get_sources(IntPtr listener, out int count)
        {
            var sources = Connected(listener, out var state) ? NDIlib.Endpoints.ToList() : new();
            count = sources.Count;
            return ToNative(state, sources.Select(x => new NDIlib_source_v2_t
            {
                p_ndi_name = Text(state, x.Name),
                p_url_address = Text(state, $"{x.Address}:{x.Port}"),
            }).ToList());
        }

        public static IntPtr listener_get_receivers(IntPtr listener, out int count)
        {
            var receivers = Connected(listener, out var state) ? _receivers.Values.ToList() : new();
            count = receivers.Count;
            return ToNative(state, receivers.Select(x =>
            {
                var commands = x.AcceptsConnect ? new[] { (int)NDIlib_receiver_command_e.NDIlib_receiver_command_connect } : Array.Empty<int>();
                IntPtr p_commands = Marshal.AllocHGlobal(Math.Max(1, commands.Length) * sizeof(int));
                Marshal.Copy(commands, 0, p_commands, commands.Length);
                state!.Memory.Add(p_commands);
                return new NDIlib_receiver_t
                {
                    p_uuid = Text(state, x.Uuid),
                    p_name = Text(state, x.Name),
                    p_input_uuid = Text(state, x.InputName),
                    p_input_name = Text(state, x.InputName),
                    p_address = Text(state, NDIlib.MachineAddress),
                    p_commands = p_commands,
                    num_commands = commands.Length,
                    events_subscribed = true,
                };
            }).ToList());
        }

        /// <summary>
        /// What each receiver shows now: the source, whether it is there, its address and its stream details.
        /// </summary>
        public static IntPtr listener_get_events(IntPtr listener, out int count)
        {
            var events = new List<NDIlib_listener_event>();
            if (Connected(listener, out var state))
            {
                foreach (var receiver in _receivers.Values.Where(x => x.Source != null))
                {
                    var source = NDIlib.Endpoints.FirstOrDefault(x => x.Name == receiver.Source);
                    var values = new Dictionary<string, string> { ["audio-present"] = "false", ["video-present"] = "false" };
                    foreach (var detail in source?.Details ?? new())
                    {
                        values[detail.Key] = detail.Value;
                    }
                    values["source-name"] = receiver.Source!;
                    values["connection-state"] = source != null ? "connected" : "disconnected";
                    if (source != null)
                    {
                        values["source-url"] = $"{source.Address}:{source.Port}";
                    }
                    events.AddRange(values.Select(e => new NDIlib_listener_event { p_uuid = Text(state, receiver.Uuid), p_name = Text(state, e.Key), p_value = Text(state, e.Value) }));
                }
            }
            count = events.Count;
            return ToNative(state, events);
        }

        /// <summary>
        /// The receiver's "connect" command: it shows the source.
        /// </summary>
        public static bool listener_send_connect(IntPtr listener, string receiverUuid, string sourceName)
        {
            var receiver = Connected(listener, out _) ? _receivers.Values.FirstOrDefault(x => x.Uuid == receiverUuid && x.AcceptsConnect) : null;
            if (receiver == null)
            {
                return false;
            }

            receiver.Source = sourceName;
            return true;
        }

        private static bool Connected(IntPtr listener, out Listener? state)
        {
            if (_listeners.TryGetValue(listener, out state))
            {
                Free(state);
                return _servers.ContainsKey(state.Address);
            }
            return false;
        }

        private static IntPtr Text(Listener? state, string text)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text + "\0");
            IntPtr p = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, p, bytes.Length);
            state?.Memory.Add(p);
            return p;
        }

        private static IntPtr ToNative<T>(Listener? state, IList<T> items) where T : struct
        {
            int size = Marshal.SizeOf<T>();
            IntPtr array = Marshal.AllocHGlobal(Math.Max(1, items.Count) * size);
            for (int i = 0; i < items.Count; i++)
            {
                Marshal.StructureToPtr(items[i], IntPtr.Add(array, i * size), false);
            }
            state?.Memory.Add(array);
            return array;
        }

        private static void Free(Listener state)
        {
            state.Memory.ForEach(Marshal.FreeHGlobal);
            state.Memory.Clear();
        }
    }
}
