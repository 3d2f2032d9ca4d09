/*
 * Tests the group editor's handling of its config: each test writes JSON to the shared config
 * path, loads it into NdiConfig, goes through the ConfigEntries helpers, saves, and reads the file
 * back to check it. Write returns the parsed JSON, so a test can compare the saved file with
 * exactly what it started from. Each test writes the whole file first, so it does not depend on
 * what an earlier test left behind. The last two tests cover the memo store and the lookups of
 * device types and adapter names.
 */
using Newtonsoft.Json.Linq;
using PrisaDex.NdiGroupEditor;
using PrisaDex.NdiGroupEditor.Network;
using PrisaDex.NdiGroupEditor.Serialization;
using Xunit;

namespace Apps.Tests.GroupEditor;

/// <summary>
/// These share the one config file the editor writes, so they run one after another.
/// </summary>
public class GroupEditorTests
{
    /// <summary>
    /// Overwrites the whole config and returns it parsed, for comparison after saving.
    /// </summary>
    private static JObject Write(string json)
    {
        File.WriteAllText(Constants.NET_CONFIG_PATH, json);
        return JObject.Parse(json);
    }

    /// <summary>
    /// Reads the file again on every call, so assertions see exactly what Save wrote.
    /// </summary>
    private static JObject Read() => JObject.Parse(File.ReadAllText(Constants.NET_CONFIG_PATH));

    [Fact]
    public void SavingAnUntouchedConfigChangesNothingAndKeepsTheAllowedAdapters()
    {
        // Two allowed adapters that this machine doesn't have: shown as Auto.
        var original = Write("{\"ndi\":{\"groups\":{\"send\":\"A\"},\"adapters\":{\"allowed\":[\"198.51.100.99\",\"198.51.100.98\"]},\"other\":{\"kept\":1}}}");
        var config = new NdiConfig();
        var multicast = new MulticastModel();
        ConfigEntries.ReadMulticast(config, multicast);
        // Taken before writing, as the editor page would show it; with adapters this machine
        // lacks, it is Auto.
        string adapter = ConfigEntries.AdapterName(config.PreferredAdapters.Value);

        Assert.True(ConfigEntries.WriteMulticast(config, multicast));
        // Splitting and rejoining must reproduce the stored text exactly for the file to stay
        // unchanged.
        config.GroupsSend.Value = ConfigEntries.Join(ConfigEntries.Split(config.GroupsSend.Value));
        // Auto plus adapters this machine lacks must give back the same allowed list.
        config.PreferredAdapters.Value = ConfigEntries.AllowedAdapters(config.PreferredAdapters.Value, adapter);
        config.Save();

        // DeepEquals compares the whole tree, so the unrelated other section must also survive the
        // save.
        Assert.True(JToken.DeepEquals(original, Read()));
    }

    [Fact]
    public void ASubnetsArrayLoadsAndIsSavedAsText()
    {
        Write("{\"ndi\":{\"multicast\":{\"recv\":{\"subnets\":[\"10.0.0.0\",\"10.1.0.0\"]}}}}");
        var config = new NdiConfig();
        var multicast = new MulticastModel();
        ConfigEntries.ReadMulticast(config, multicast);
        // The array's items are joined with commas and no spaces.
        Assert.Equal("10.0.0.0,10.1.0.0", multicast.SubNet.Value);

        multicast.SubNet.Value = "10.2.0.0";
        Assert.True(ConfigEntries.WriteMulticast(config, multicast));
        config.Save();
        // The edited value is saved as a single string, not as an array.
        Assert.Equal("10.2.0.0", Read()["ndi"]!["multicast"]!["recv"]!["subnets"]!.Value<string>());
    }

    [Fact]
    public void GroupsTransportsAndMachineNameRoundTripThroughTheConfig()
    {
        Write("{\"ndi\":{}}");
        var config = new NdiConfig();
        config.GroupsSend.Value = ConfigEntries.Join(new[] { "Public", "Studio B" });
        config.TcpRecvEnabled.Value = false;
        // Proxy is saved under the key machinename, as the last assertion checks.
        config.Proxy.Value = "EDIT-PC";
        config.Save();

        var loaded = new NdiConfig();

        Assert.Equal(new[] { "Public", "Studio B" }, ConfigEntries.Split(loaded.GroupsSend.Value));
        // Receive groups that were never set read back as an empty list.
        Assert.Empty(ConfigEntries.Split(loaded.GroupsRecv.Value));
        Assert.Equal(false, loaded.TcpRecvEnabled.Value);
        Assert.Equal("EDIT-PC", Read()["ndi"]!["machinename"]!.Value<string>());
    }

    [Fact]
    public void MulticastIsStoredOnlyWhenValidWithSubnetsAsText()
    {
        Write("{\"ndi\":{\"multicast\":{\"recv\":{\"subnets\":\"10.0.0.0,10.1.0.0\"}}}}");
        var config = new NdiConfig();
        var model = new MulticastModel();
        ConfigEntries.ReadMulticast(config, model);
        Assert.Equal("10.0.0.0,10.1.0.0", model.SubNet.Value);

        model.TTL.Value = "300";
        // A TTL of 300 is refused: WriteMulticast returns false.
        Assert.False(ConfigEntries.WriteMulticast(config, model));

        model.TTL.Value = "8";
        model.SubNet.Value = "10.2.0.0";
        Assert.True(ConfigEntries.WriteMulticast(config, model));
        config.Save();

        var saved = Read()["ndi"]!["multicast"]!;
        // The TTL is saved as a number under send, and the subnets as text under recv.
        Assert.Equal(8, saved["send"]!["ttl"]!.Value<int>());
        Assert.Equal("10.2.0.0", saved["recv"]!["subnets"]!.Value<string>());
    }

    [Fact]
    public void MemosAreKeptPerListAndReadBack()
    {
        // A unique temp file, deleted in finally.
        string path = Path.Combine(Path.GetTempPath(), $"memos-{Guid.NewGuid():N}.xml");
        try
        {
            // The empty memo for Studio B is not expected back after loading.
            MemoStore.Save(path, new Dictionary<(GroupType, string), string>
            {
                [(GroupType.Output, "Public")] = "what we send",
                [(GroupType.Receive, "Public")] = "what we take",
                [(GroupType.Output, "Studio B")] = "",
            });

            Assert.Equal(new Dictionary<(GroupType, string), string>
            {
                [(GroupType.Output, "Public")] = "what we send",
                [(GroupType.Receive, "Public")] = "what we take",
            }, MemoStore.Load(path));
            // A missing file loads as an empty dictionary.
            Assert.Empty(MemoStore.Load(path + ".missing"));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Fact]
    public void SourceEntriesNameTheirDeviceAndAdaptersDefaultToAuto()
    {
        // Both the Sony URL prefix and NetworkModel.CryptoUrl with text after it map to
        // SonyCamera; a bare address maps to NDISource.
        Assert.Equal(NetworkDeviceType.SonyCamera, ConfigEntries.DeviceTypeOf("NDI-HX-SONY-PTZ-V1://192.0.2.10"));
        Assert.Equal(NetworkDeviceType.SonyCamera, ConfigEntries.DeviceTypeOf(NetworkModel.CryptoUrl + "AAAA"));
        Assert.Equal(NetworkDeviceType.NDISource, ConfigEntries.DeviceTypeOf("192.0.2.11"));
        Assert.Equal(ConfigEntries.AutoAdapter, ConfigEntries.AdapterName(new[] { "198.51.100.99" }));
        // Auto is the first interface name, so index 1 is the first real adapter; the test needs
        // at least one.
        Assert.Equal(ConfigEntries.AutoAdapter, NicInfo._InterfaceNames[0]);

        // Choosing Auto clears an adapter this machine has.
        string[] own = { NicInfo.GetIpV4Address(NicInfo._InterfaceNames[1]).ToString() };
        Assert.Equal(NicInfo._InterfaceNames[1], ConfigEntries.AdapterName(own));
        // Choosing Auto with an adapter this machine has gives an empty allowed list.
        Assert.Empty(ConfigEntries.AllowedAdapters(own, ConfigEntries.AutoAdapter));
    }
}
