// Stand-in for the network-video runtime (native, not available here) behind the NewTek.NDIlib wrapper:
// an in-process registry. Senders and routings register their source under "MACHINE (name)", finders
// list what is registered, and a routing remembers the source it shows. Only the calls the suite makes.
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Text;

namespace NewTek
{
    public static class NDIlib
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct source_t
        {
            public IntPtr p_ndi_name;
            public IntPtr p_url_address;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct find_create_t
        {
            [MarshalAs(UnmanagedType.U1)]
            public bool show_local_sources;
            public IntPtr p_groups;
            public IntPtr p_extra_ips;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct send_create_t
        {
            public IntPtr p_ndi_name;
            public IntPtr p_groups;
            [MarshalAs(UnmanagedType.U1)]
            public bool clock_video;
            [MarshalAs(UnmanagedType.U1)]
            public bool clock_audio;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct routing_create_t
        {
            public IntPtr p_ndi_name;
            public IntPtr p_groups;
        }

        internal sealed class Endpoint
        {
            public string Name = string.Empty;
            public string Groups = string.Empty;
            public string? RoutedTo;
            public bool Advertised;
            public int Port;
            public string Address = MachineAddress;
            /// <summary>The stream details its last frames carried, by event name (set by the send stand-in).</summary>
            public readonly ConcurrentDictionary<string, string> Details = new();
        }

        /// <summary>
        /// This machine's address on its network (loopback when it has none): where its senders are found.
        /// </summary>
        internal static readonly string MachineAddress = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()
            .Where(x => x.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
            .SelectMany(x => x.GetIPProperties().UnicastAddresses).Select(x => x.Address)
            .FirstOrDefault(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && !System.Net.IPAddress.IsLoopback(x))?.ToString()
            ?? System.Net.IPAddress.Loopback.ToString();

        internal static void Describe(IntPtr sender, params (string Name, string Value)[] details)
        {
            if (_endpoints.TryGetValue(sender, out var endpoint))
            {
                foreach (var (name, value) in details)
                {
                    endpoint.Details[name] = value;
                }
            }
        }

        /// <summary>
        /// The senders and routings registered now (for the advanced API stand-ins).
        /// </summary>
        internal static ICollection<Endpoint> Endpoints => _endpoints.Values;

        internal static void Advertise(IntPtr sender, bool advertised)
        {
            if (_endpoints.TryGetValue(sender, out var endpoint))
            {
                endpoint.Advertised = advertised;
            }
        }

        private sealed class Finder
        {
            public IntPtr Sources = IntPtr.Zero;
            public readonly List<IntPtr> Names = new();
        }

        private static readonly ConcurrentDictionary<IntPtr, Endpoint> _endpoints = new();
        private static readonly ConcurrentDictionary<IntPtr, Finder> _finders = new();
        private static long _nextHandle = 1;

        private static IntPtr NewHandle() => new IntPtr(Interlocked.Increment(ref _nextHandle));

        /// <summary>
        /// The full source name the runtime gives a local sender: the machine name, then the name in brackets.
        /// </summary>
        public static string FullName(string name) => $"{Environment.MachineName.ToUpperInvariant()} ({name})";

        private static string Read(IntPtr text) => text == IntPtr.Zero ? string.Empty : Marshal.PtrToStringUTF8(text) ?? string.Empty;

        private static IntPtr Register(IntPtr name, IntPtr groups)
        {
            string text = Read(name);
            if (string.IsNullOrEmpty(text))
            {
                return IntPtr.Zero;
            }
            IntPtr handle = NewHandle();
            _endpoints[handle] = new Endpoint { Name = FullName(text), Groups = Read(groups), Port = 5960 + (int)handle };
            return handle;
        }

        public static bool initialize() => true;

        public static void destroy()
        {
        }

        public static IntPtr find_create_v2(ref find_create_t settings)
        {
            IntPtr handle = NewHandle();
            _finders[handle] = new Finder();
            return handle;
        }

        public static void find_destroy(IntPtr finder)
        {
            if (_finders.TryRemove(finder, out var state))
            {
                Free(state);
            }
        }

        /// <summary>
        /// The sources registered now, as a native array that stays valid until the next call on this finder.
        /// </summary>
        public static IntPtr find_get_current_sources(IntPtr finder, ref uint count)
        {
            count = 0;
            if (!_finders.TryGetValue(finder, out var state))
            {
                return IntPtr.Zero;
            }

            Free(state);
            var names = _endpoints.Values.Select(x => x.Name).Distinct().OrderBy(x => x, StringComparer.Ordinal).ToList();
            int size = Marshal.SizeOf<source_t>();
            state.Sources = Marshal.AllocHGlobal(Math.Max(1, names.Count) * size);
            for (int i = 0; i < names.Count; i++)
            {
                IntPtr name = Marshal.StringToCoTaskMemUTF8(names[i]);
                state.Names.Add(name);
                Marshal.StructureToPtr(new source_t { p_ndi_name = name }, IntPtr.Add(state.Sources, i * size), false);
            }
            count = (uint)names.Count;
            return state.Sources;
        }

        private static void Free(Finder state)
        {
            state.Names.ForEach(Marshal.FreeCoTaskMem);
            state.Names.Clear();
            if (state.Sources != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(state.Sources);
                state.Sources = IntPtr.Zero;
            }
        }

        public static IntPtr send_create(ref send_create_t settings) => Register(settings.p_ndi_name, settings.p_groups);

        public static void send_destroy(IntPtr sender) => _endpoints.TryRemove(sender, out _);

        public static IntPtr routing_create(ref routing_create_t settings) => Register(settings.p_ndi_name, settings.p_groups);

        public static void routing_destroy(IntPtr routing) => _endpoints.TryRemove(routing, out _);

        public static bool routing_change(IntPtr routing, ref source_t source)
        {
            if (!_endpoints.TryGetValue(routing, out var endpoint))
            {
                return false;
            }
            endpoint.RoutedTo = Read(source.p_ndi_name);
            return true;
        }

        public static bool routing_clear(IntPtr routing)
        {
            if (!_endpoints.TryGetValue(routing, out var endpoint))
            {
                return false;
            }
            endpoint.RoutedTo = null;
            return true;
        }

        /// <summary>
        /// The source a routing shows now, or null (no call of the real runtime: for the suite's tests).
        /// </summary>
        public static string? routing_get_source(IntPtr routing) => _endpoints.TryGetValue(routing, out var endpoint) ? endpoint.RoutedTo : null;
    }
}
