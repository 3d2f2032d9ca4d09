/*
 * Tests small Framework.UI helpers: string resource lookup with its marker for a missing key,
 * UTF-8 strings in native memory, and a DisplayMode copying another mode's size and position.
 */
using Framework.UI;
using Framework.UI.Commands;
using Framework.UI.Graphics;
using Framework.UI.Localization;
using Xunit;

namespace Apps.Tests.UiLibraries;

public class FrameworkUiTests
{
    [Fact]
    public void LocalizedStringReadsTheResourceAndMarksAMissingKey()
    {
        Assert.Equal("Hide", LocalizedString.GetStringResource("Hide"));
        Assert.Equal("Copied to the clipboard", LocalizedString.GetStringResource("CopiedToClipboard"));
        // A missing key yields "%s%" instead of null or an exception. DoesStringResourceExist is
        // how callers tell such a key apart.
        Assert.Equal("%s%", LocalizedString.GetStringResource("NoSuchKey"));
        Assert.False(LocalizedString.DoesStringResourceExist("NoSuchKey"));
    }

    [Fact]
    public void Utf8RoundTripsThroughNativeMemory()
    {
        IntPtr native = Utf8.StringToUtf8("Café 1");
        try
        {
            Assert.Equal("Café 1", Utf8.Utf8ToString(native));
            // The length counts bytes. "é" takes two bytes in UTF-8 and starts at byte 3, so three
            // bytes give "Caf".
            Assert.Equal("Caf", Utf8.Utf8ToString(native, 3));
            Assert.Equal(string.Empty, Utf8.Utf8ToString(IntPtr.Zero));
        }
        finally
        {
            // The string was allocated on the HGlobal heap, so it is freed there.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(native);
        }
    }

    [Fact]
    public void CopyingADisplayModeTakesItsSizeAndPosition()
    {
        DevMode big = DevMode.Empty;
        big.dmPelsWidth = 1920;
        big.dmPelsHeight = 1080;
        DevMode small = DevMode.Empty;
        small.dmPelsWidth = 1280;
        small.dmPelsHeight = 720;
        small.dmPositionX = 1920;
        DisplayMode mode = DisplayMode.Create(big, "one");
        DisplayMode other = DisplayMode.Create(small, "two");

        mode.CopyFrom(ref other);

        Assert.Equal((1280, 720, 1920), (mode.Width, mode.Height, mode.Left));
        // Bounds uses the copied Left as x and 0 as y, with the copied width and height.
        Assert.Equal(new System.Drawing.Rectangle(1920, 0, 1280, 720), mode.Bounds);
    }
}
