// Stand-in for the remote sessions of the remote-connections program and the relay server they go through
// (neither can be had here): it only keeps which sessions are open and how often each was opened.
using System.Collections.Concurrent;

namespace RemoteSessions
{
    public static class RelaySessions
    {
        private static readonly ConcurrentDictionary<string, int> _opened = new();
        private static readonly ConcurrentDictionary<string, bool> _open = new();

        public static void Open(string name)
        {
            _open[name] = true;
            _opened.AddOrUpdate(name, 1, (_, count) => count + 1);
        }

        public static void Close(string name) => _open.TryRemove(name, out _);

        public static bool IsOpen(string name) => _open.ContainsKey(name);

        public static int TimesOpened(string name) => _opened.TryGetValue(name, out int count) ? count : 0;
    }
}
