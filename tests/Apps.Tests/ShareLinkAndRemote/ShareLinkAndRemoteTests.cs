/*
 * Tests how the share window reads its command line and how remote connection settings are stored.
 * StartArguments.Parse turns the arguments into one value and keeps defaults for anything missing
 * or malformed. RemoteConnectionConfig saves to a file, loads it back, and falls back to defaults
 * when the file is unreadable or absent.
 */
using ApplicationRemoteConnectionManager;
using PrisaDex.WebRTCShare;
using Xunit;

namespace Apps.Tests.ShareLinkAndRemote;

public class ShareLinkAndRemoteTests
{
    [Fact]
    public void StartArgumentsCarryEverythingTheWindowTakes()
    {
        // The link comes first and has no switch. Each value switch reads the argument after it,
        // while /incoming and /notification are bare flags that turn their fields on.
        var arguments = StartArguments.Parse(new[] { "https://share.example/abc", "/channel", "Cam 1", "/incoming", "/time", "5", "/notification", "/parent", "4242" });

        Assert.Equal(new StartArguments("https://share.example/abc", "Cam 1", true, 5, true, new IntPtr(4242)), arguments);
    }

    [Fact]
    public void StartArgumentsKeepTheDefaultsForMissingOrBadValues()
    {
        Assert.Equal(new StartArguments("_blank", null, false, 10, false, IntPtr.Zero), StartArguments.Parse(Array.Empty<string>()));
        // A /time value that isn't a number leaves the default of 10, and a non-numeric /parent
        // leaves IntPtr.Zero; neither throws.
        var timed = StartArguments.Parse(new[] { "link", "/time", "soon" });
        Assert.Equal(("link", 10), (timed.Url, timed.Time));
        var parented = StartArguments.Parse(new[] { "link", "/parent", "owner" });
        Assert.Equal(("link", IntPtr.Zero), (parented.Url, parented.ParentWindow));
        // A value switch at the very end, with nothing after it, leaves its field null.
        Assert.Null(StartArguments.Parse(new[] { "link", "/channel" }).ChannelName);
    }

    [Fact]
    public void RemoteConfigIsWrittenAndReadBack()
    {
        // The folder is fresh and not yet created, so Save has to make the directory before it
        // writes.
        string path = Path.Combine(Path.GetTempPath(), $"remote-{Guid.NewGuid():N}", "config.json");
        try
        {
            var config = new RemoteConnectionConfig { IsTurnEnabled = true, TurnUrl = "turn:relay.example", TurnPort = 5349, RequiresTurnAuth = true, TurnUser = "u", TurnPassword = "p" };
            config.MyConnections.Add(new RemoteConnection { Name = "out", Enabled = true });
            config.IncomingConnections.Add(new RemoteConnection { Name = "in" });
            config.Save(path);

            var loaded = RemoteConnectionConfig.Load(path);

            Assert.Equal(("turn:relay.example", 5349, "u", "p", true, true), (loaded.TurnUrl, loaded.TurnPort, loaded.TurnUser, loaded.TurnPassword, loaded.IsTurnEnabled, loaded.RequiresTurnAuth));
            // Only the outgoing connection was enabled, and the incoming one reads back with
            // Enabled false, so the flag survives per entry.
            Assert.Equal("out", Assert.Single(loaded.MyConnections, x => x.Enabled).Name);
            Assert.False(Assert.Single(loaded.IncomingConnections).Enabled);

            // Text that isn't JSON loads as a default config with TURN port 3478, and a missing
            // file loads with empty connection lists.
            File.WriteAllText(path, "not json");
            Assert.Equal(3478, RemoteConnectionConfig.Load(path).TurnPort);
            Assert.Empty(RemoteConnectionConfig.Load(path + ".missing").MyConnections);
        }
        finally
        {
            Directory.Delete(Path.GetDirectoryName(path)!, true);
        }
    }
}
