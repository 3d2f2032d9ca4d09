using System;
using System.Globalization;

namespace PrisaDex.WebRTCShare
{
    /// <summary>
    /// What the program is started with: the link first, then /channel NAME, /incoming, /time SECONDS,
    /// /notification and /parent HWND, in any order. Missing values keep MainWindow's defaults.
    /// </summary>
    public sealed record StartArguments(string Url, string ChannelName, bool IsIncoming, int Time, bool Notification, IntPtr ParentWindow)
    {
        public static StartArguments Parse(string[] args)
        {
            var result = new StartArguments("_blank", null, false, 10, false, IntPtr.Zero);
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i].ToLowerInvariant())
                {
                    case "/channel" when value != null:
                        result = result with { ChannelName = value };
                        i++;
                        break;
                    // The value after /time or /parent is theirs even when it doesn't parse, so it never becomes the link.
                    case "/time":
                        result = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int time) ? result with { Time = time } : result;
                        i++;
                        break;
                    case "/parent":
                        result = long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long handle) ? result with { ParentWindow = new IntPtr(handle) } : result;
                        i++;
                        break;
                    case "/incoming":
                        result = result with { IsIncoming = true };
                        break;
                    case "/notification":
                        result = result with { Notification = true };
                        break;
                    default:
                        if (!args[i].StartsWith('/'))
                        {
                            result = result with { Url = args[i] };
                        }
                        break;
                }
            }
            return result;
        }
    }
}
