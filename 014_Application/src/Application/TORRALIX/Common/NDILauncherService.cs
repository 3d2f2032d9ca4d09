/*
 * Hosts a named process through ProcessHost, logs every ProcessState change, and opens help
 * documentation when it launches. LaunchAsync builds a Process from the start info held by the
 * base class, then passes the start arguments to HelpClicked. HelpClicked picks a documentation
 * target from those arguments and opens it through the shell: the online documentation when a
 * connection check to it succeeds, otherwise a local PDF found by walking up from the current
 * directory.
 */
using Microsoft.Extensions.Logging;
using ReactiveUI;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Application.TORRALIX.Common
{
    public class NDILauncherService : ProcessHost
    {
        [DllImport("wininet.dll", CharSet = CharSet.Unicode)]
        internal static extern bool InternetCheckConnection(string lpszUrl, int dwFlags, int dwReserved);

        private readonly EventId m_eventId;
        public NDILauncherService(ILogger<NDILauncherService> logger, string processName, params string[] args)
            : base(processName, logger, args)
        {
            // Every log entry shares event id 1, named after the process, and the state
            // subscription is tied to this instance through AddToDisposables.
            m_eventId = new EventId(1, ProcessName);
            this.WhenAnyValue(x => x.ProcessState)
                .Subscribe(x =>
                {
                    logger.Log(LogLevel.Information, m_eventId, $"[{ProcessName}] {x}");
                })
                .AddToDisposables(this);
        }

        public override async Task LaunchAsync(params string[] args)
        {
            if (!LaunchCheck(args))
            {
                return;
            }

            if (m_startInfo is null)
            {
                throw new InvalidOperationException($"{nameof(m_startInfo)} cannot be null.");
            }

            m_process = new Process { StartInfo = m_startInfo, EnableRaisingEvents = true };
            HelpClicked(m_startInfo.Arguments);
            await Task.CompletedTask;
        }


        /// <summary>
        /// Tries relativePath under the current directory and then under each parent up to the
        /// root, where GetParent returns null and ends the loop; from C:\a\b it tries C:\a\b, C:\a
        /// and C:\, and returns an empty string when none holds the file.
        /// </summary>
        private static string FindFileRecursively(string relativePath)
        {
            var currentDirectory = Directory.GetCurrentDirectory();

            while (!string.IsNullOrEmpty(currentDirectory))
            {
                var candidatePath = Path.Combine(currentDirectory, relativePath);
                if (File.Exists(candidatePath))
                {
                    return candidatePath; // File found, return the path
                }

                var oneDirectoryUp = Directory.GetParent(currentDirectory)?.FullName;
                currentDirectory = oneDirectoryUp ?? string.Empty;
            }

            return "";
        }

        private void HelpClicked(string doc_link)
        {
            var onlineDocMaintext = @"https://docs.ndi.video/all/using-ndi/ndi-tools/";
            var offlineDocPdf = FindFileRecursively(@"NDI Launcher\NDI Tools for Windows.pdf");
            var link = "";
            #region Online docs by plugin
            Dictionary<string, string> dict = new()
            {
                { "NDIBridgeLearnButton", "ndi-tools-for-windows/bridge" },
                { "NDIDiscoveryLearnButton", "ndi-tools-for-windows/discovery-server" }
            };

            // Arguments that contain a plugin key add that plugin's section to the online base
            // address, and the loop stops at the first key it finds.
            foreach (var entry in dict)
            {
                if (doc_link.Contains(entry.Key))
                {
                    onlineDocMaintext += entry.Value;
                    break;
                }
            }

            // Any argument text that contains http replaces the whole online target, including a
            // section added above.
            if (doc_link.Contains("http"))
            {
                onlineDocMaintext = doc_link;
            }
            #endregion Online docs by plugin 
            // When neither the connection check nor the PDF search succeeds, link stays empty, and
            // the failure of the shell start is swallowed by the catch.
            try
            {
                //Online doc if the user has internet connection.
                if (InternetCheckConnection(onlineDocMaintext, 1, 0))
                {
                    link = onlineDocMaintext;
                }

                //Local offline doc if PDF file exists.
                else if (!string.IsNullOrWhiteSpace(offlineDocPdf))
                {
                    link = offlineDocPdf;
                }
                Process.Start(new ProcessStartInfo
                {
                    FileName = link,
                    UseShellExecute = true
                });
            }
            catch
            {
                //No action needed.
            }
        }
    }
}
