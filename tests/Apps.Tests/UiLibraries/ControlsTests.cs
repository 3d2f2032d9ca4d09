/*
 * Runs NdiSourceController against a real NDI sender created in the test. After Init and a
 * refresh, the sender is listed under its machine and SourcesAdded names it. Once the sender is
 * destroyed, the next refresh reports it through SourcesRemoved.
 */
using System.Runtime.InteropServices;
using Components.UI.Controls.NdiSourceControl;
using NewTek;
using Xunit;

namespace Apps.Tests.UiLibraries;

public class ControlsTests
{
    [Fact]
    public void SourceControllerListsSendersByMachineAndReportsTheLastOneLeaving()
    {
        var added = new List<string>();
        var removed = new List<string>();
        EventHandler<List<SourceItem>> onAdded = (_, items) => added.AddRange(items.Select(x => x.FullName));
        EventHandler<List<SourceItem>> onRemoved = (_, items) => removed.AddRange(items.Select(x => x.FullName));
        NdiSourceController.SourcesAdded += onAdded;
        NdiSourceController.SourcesRemoved += onRemoved;
        // The UTF-8 name stays in COM task memory until the finally block, by which time the
        // sender that uses it is gone.
        IntPtr name = Marshal.StringToCoTaskMemUTF8("Controls Cam");
        var settings = new NDIlib.send_create_t { p_ndi_name = name };
        IntPtr sender = NDIlib.send_create(ref settings);
        try
        {
            NdiSourceController.Init();
            NdiSourceController.RefreshSourceList();

            string fullName = NDIlib.FullName("Controls Cam");
            // Sources are grouped in lists keyed by machine, so the groups are flattened and
            // exactly one entry must match.
            var item = NdiSourceController.GetCurrentSources.SelectMany(x => x.Value).Single(x => x.FullName == fullName);
            // The path is the machine name in upper case, and the short name is the source part
            // alone.
            Assert.Equal(Environment.MachineName.ToUpperInvariant(), item.Path);
            Assert.Equal("Controls Cam", item.ShortName);
            Assert.Contains(fullName, added);

            NDIlib.send_destroy(sender);
            NdiSourceController.RefreshSourceList();
            Assert.Contains(fullName, removed);
        }
        finally
        {
            NdiSourceController.SourcesAdded -= onAdded;
            NdiSourceController.SourcesRemoved -= onRemoved;
            NDIlib.send_destroy(sender);
            Marshal.FreeCoTaskMem(name);
        }
    }
}
