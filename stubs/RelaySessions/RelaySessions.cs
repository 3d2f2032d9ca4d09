// Stand-in for the remote sessions of the remote-connections program and the relay server they go through
// (neither can be had here): it only keeps which sessions are open.
using System.Collections.Concurrent;

namespace RemoteSessions
{
    public static class RelaySessions
    {
        private static readonly ConcurrentDictionary<string, bool> _open = new();

        public static void Open(string name) => _open[name] = true;

        public static void Close(string name) => _open.TryRemove(name, out _);
    }
}
