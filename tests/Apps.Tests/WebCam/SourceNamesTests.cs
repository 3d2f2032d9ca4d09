/*
 * Tests how an NDI source name "MACHINE (source)" is split into its parts and how the preview URI
 * is built from them.
 */
using Application.Network.WebCam.UI;
using Xunit;

namespace Apps.Tests.WebCam;

public class SourceNamesTests
{
    [Theory]
    [InlineData("PC1 (Cam 1)", "PC1", "Cam 1")]
    [InlineData("PC1 (Cam", "PC1 (Cam", "")]
    public void SourceNamesSplitIntoMachineAndSource(string full, string machine, string source)
    {
        SourceNames.ParseNDISourceName(full, out string name, out string subName);

        Assert.Equal((machine, source), (name, subName));
    }

    [Fact]
    public void PreviewAddressEncodesBothParts()
    {
        Assert.True(SourceNames.BuildSourceUri("MY PC (Cam 1)", out Uri uri));

        // Spaces in both parts are encoded as +, and the query asks for low quality, no audio and
        // RGB.
        Assert.Equal("ndi:///MY+PC/Cam+1?low_quality=true&audio=false&rgb=true&zennonia", uri.OriginalString);
    }
}
