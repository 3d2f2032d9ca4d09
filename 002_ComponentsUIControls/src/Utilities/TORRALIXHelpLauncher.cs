/*
 * Opens help for a control. It picks an online documentation page from a button identifier or a
 * full link, and opens it with the system's default handler when the connection check passes.
 * Otherwise it falls back to a local PDF found by searching upward from the working directory.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Components.UI.Controls.Utilities;

public class NDIHelpLauncher {
    [DllImport("wininet.dll", CharSet = CharSet.Unicode)]
    internal static extern bool InternetCheckConnection(string lpszUrl, int dwFlags, int dwReserved);

    /// <summary>
    /// Walks from the current directory up through each parent to the root and returns the first
    /// path where relativePath exists as a file, or an empty string when there is none.
    /// </summary>
    private static string FindFileRecursively(string relativePath) {
        string? currentDir = Directory.GetCurrentDirectory();
        while (!string.IsNullOrEmpty(currentDir)) {
            string path = Path.Combine(currentDir!, relativePath);
            if (File.Exists(path))
                return path;

            DirectoryInfo? parent = Directory.GetParent(currentDir!);
            currentDir = parent?.FullName; // Go to parent directory
        }
        return "";
    }

    public void HelpClicked(string doc_link) {
        string       DocURL    = "https://docs.vendor.example/all/using-torralix/torralix-tools/";
        string       pdfPath   = FindFileRecursively(@"TORRALIX Launcher\TORRALIX Tools for Windows.pdf");
        string       path      = "";
        Dictionary<string, string> mapping = new() {
                                                       { "TestPatternsLearnButton", "torralix-tools-for-windows/test-patterns" },
                                                       { "TORRALIXRouterLearnButton", "torralix-tools-for-windows/router" },
                                                       { "AccessManagerLearnButton", "torralix-tools-for-windows/access-manager" },
                                                       { "WebcamInputLearnButton", "torralix-tools-for-windows/webcam-input" },
                                                       { "TORRALIXRemoteLearnButton", "torralix-tools-for-windows/remote" },
                                                       { "StudioMonitorLearnButton", "torralix-tools-for-windows/studio-monitor" },
                                                       { "ScreenCaptureHXLearnButton", "torralix-tools-for-windows/screen-capture-hx" },
                                                       { "ScreenCaptureLearnButton", "torralix-tools-for-windows/screen-capture" },
                                                       { "TORRALIXBridgeLearnButton", "torralix-tools-for-windows/bridge" },
                                                       { "NDIforAdobeAfterEffectsLearnButton", "/plugins/torralix-for-after-effects" },
                                                       { "NDIforAdobePremiereProLearnButton", "/plugins/torralix-for-premiere-pro" },
                                                       { "NDIforVLCLearnButton", "/plugins/torralix-for-vlc" }
                                                   };
        string
        urlAppend         = doc_link;
        // Only the first mapping key found inside doc_link adds its suffix to the base address; if
        // none matches, the base address is used as is.
        foreach ((string key, string value) in mapping) {
            if (urlAppend.Contains(key)) {
                DocURL += value;
                break;
            }
        }
        // A doc_link that contains "http" is taken as a full address and replaces whatever was
        // built above.
        if (doc_link.Contains("http"))
            DocURL = doc_link;
        try {
            // The Win32 connection check decides between the online page and the local PDF; when
            // neither is available, nothing opens.
            if (InternetCheckConnection(DocURL, 1, 0)) {
                path = DocURL;
            } else if (ControlsHelper.IsNOTNullOrEmptyOrEmptySpace(pdfPath)) {
                path = pdfPath;
            } else {
                return;
            }
            // UseShellExecute lets the shell open the address or PDF in its default program; the
            // empty catch swallows any failure.
            var info = new ProcessStartInfo { FileName = path, UseShellExecute = true };
            _ = Process.Start(info);
        } catch {
        }
    }
}
