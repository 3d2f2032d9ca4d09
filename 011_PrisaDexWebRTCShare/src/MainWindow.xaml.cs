/*
 * Shows a link as text and as a QR code in one of two layouts, and shuts the whole application
 * down after a countdown unless the user stops it. The constructor stores its arguments, tries to
 * make a running RemoteConnectionManager process's main window the owner of this window, builds
 * one QR image for both layouts and hooks Loaded to start a one-second timer. The timer ticks off
 * the UI thread, updates HideBtnText, which bindings see because DataContext is the window itself,
 * and sends the shutdown to the dispatcher. The button handlers copy the link, open a mail draft,
 * launch Studio Monitor or close the application.
 */
using QRCoder;
using QRCoder.Xaml;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Navigation;
using Timer = System.Timers.Timer;
using LocalStr = Framework.UI.Localization.LocalizedString;

namespace PrisaDex.WebRTCShare
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        private static readonly string HIDE_TXT = LocalStr.GetStringResource("Hide");
        /// <summary>
        /// Resolved from the application's base directory into a sibling folder one level up, not
        /// from the current working directory.
        /// </summary>
        private static readonly string STUDIO_MONITOR_PATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"..\Studio Monitor\Application.Network.StudioMonitor.x64.exe");

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so its handler must not
        /// touch UI objects directly.
        /// </summary>
        private readonly Timer m_Timer = new(1000);
        private readonly string m_NDIChannelName = string.Empty;
        private readonly string m_NDIChannelUrl;
        private readonly bool m_isIncoming;
        private int m_SecElapsed= 0;
        /// <summary>
        /// Countdown length in seconds; the constructor always overwrites this default.
        /// </summary>
        private int m_Time = 10;
        /// <summary>
        /// The empty fallback keeps the Equals call in the setter from running on null.
        /// </summary>
        private string m_hideBtnText = HIDE_TXT ?? "";

        public event PropertyChangedEventHandler PropertyChanged;

        public string HideBtnText
        {
            get => m_hideBtnText;
            set
            {
                if (m_hideBtnText.Equals(value)) return;
                m_hideBtnText = value;
                PropertyChanged?.Invoke(this, new(nameof(HideBtnText)));
            }
        }

        public MainWindow(string urlArg = "_blank", string channelNameArg = null, bool isIncomingArg = false, int time = 10, bool notification = false)
        {
            m_Time = time;
            m_NDIChannelUrl = urlArg;
            m_isIncoming = isIncomingArg;

            InitializeComponent();

            var processes = Process.GetProcessesByName("Application.RemoteConnectionManager");

            if (processes.Length > 0)
            {
                try
                {
                    // Sets WPF's private owner-handle field to the other process's window handle,
                    // since Owner only accepts a WPF Window; if reflection fails the window simply
                    // stays unowned.
                    typeof(Window).InvokeMember("_ownerHandle",
                        System.Reflection.BindingFlags.SetField |
                        System.Reflection.BindingFlags.Instance | 
                        System.Reflection.BindingFlags.Public | 
                        System.Reflection.BindingFlags.NonPublic, 
                        null, this, new object[] { processes[0].MainWindowHandle });
                }
                catch
                { }
            }

            if (!string.IsNullOrEmpty(channelNameArg))
            {
                m_NDIChannelName = channelNameArg;
                WindowTitle.Text = m_NDIChannelName;
            }

            if (m_isIncoming)
            {
                ContentGrid.Visibility = Visibility.Hidden;
                ContentGridIncoming.Visibility = Visibility.Visible;
            }

            GUIIDLinkTextIncoming.Text = m_NDIChannelUrl;

            Loaded += MainWindow_Loaded;

            // Error correction level Q lets the code survive about a quarter of its modules being
            // damaged; GetGraphic(20) draws 20 units per module.
            using var qrGenerator = new QRCodeGenerator();
            using var qrCodeData = qrGenerator.CreateQrCode(m_NDIChannelUrl, QRCodeGenerator.ECCLevel.Q);
            using var qrCode = new XamlQRCode(qrCodeData);

            var drawingImage = qrCode.GetGraphic(20);

            QRCodeImage.Source = drawingImage;
            // The same image serves both layouts, so switching the visible grid needs no new QR
            // code.
            QRCodeImageIncoming.Source = drawingImage;

            if (notification)
            {
                // Added after MainWindow_Loaded, so it runs second; with a work area right edge of
                // 1920 and Width 400, Left becomes 1520.
                Loaded += /* Set window position to notification */ (s, args) =>
                {
                    WindowStartupLocation = WindowStartupLocation.Manual;
                    Left = SystemParameters.WorkArea.Right - Width;
                    Top = SystemParameters.WorkArea.Bottom - Height;
                };
            }

            // Lets XAML bindings such as HideBtnText resolve against this window.
            DataContext = this;
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);
            // Topmost is only kept until the first render, so the window comes to the front when
            // shown without staying above later windows.
            Topmost = false;
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            Topmost = true;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.PARENT_HWND != IntPtr.Zero)
            {
                Topmost = true;
            }

            m_Timer.Elapsed += Timer_Elapsed;
            m_Timer.Start();

            Activate();
            Focus();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // With m_Time 10, the third tick shows "Hide 7" and the tenth disposes the timer and
            // shuts down.
            m_SecElapsed++;

            if (m_SecElapsed >= m_Time)
            {
                m_Timer.Dispose();

                // Shutdown must run on the dispatcher thread, since this handler runs on a timer
                // thread.
                Dispatcher.Invoke(() =>
                {
                    Application.Current.Shutdown();
                    return;
                });
            }
            else
            {
                HideBtnText = $"{HIDE_TXT} {m_Time - m_SecElapsed}";
            }
        }

        private void StopHideTimer(object sender, RoutedEventArgs e)
        {
            // Dispose also clears Enabled, so a second click finds the timer disabled and leaves
            // the label alone.
            if (m_Timer is not null && m_Timer.Enabled)
            {
                m_Timer.Dispose();
                HideBtnText = "";
            }
        }


        private void HyperlinkNavigateToPrivacy(object sender, RequestNavigateEventArgs e)
        {
            // UseShellExecute hands the URI to the system's default handler instead of treating it
            // as an executable path.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }

        private void HyperlinkNavigateToGUID(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            e.Handled = true;
        }

        private void EmailTextBoxKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                // Enter in the email box starts the same mailto draft as the share button.
                ShareButtonClicked(sender, e);
            }
        }

        private void CopyToClipboardClicked(object sender, RoutedEventArgs e)
        {
            // The feedback goes to the button that was clicked: the incoming view has its own.
            var button = (FrameworkElement)sender;
            _ = Application.Current.Dispatcher.BeginInvoke(() =>
            {
                if (!string.IsNullOrEmpty(m_NDIChannelUrl))
                {
                    try
                    {
                        var data = new DataObject();
                        data.SetData(DataFormats.Text, m_NDIChannelUrl);
                        
                        // The true argument keeps the text on the clipboard after this application
                        // exits.
                        Clipboard.SetDataObject(data, true);
                        Clipboard.Flush();

                        // Reading the clipboard back catches another process having replaced the
                        // text; an empty read is not treated as a failure.
                        if (Clipboard.GetData(DataFormats.Text) is string text && !string.IsNullOrEmpty(text) && !text.Equals(m_NDIChannelUrl))
                        {
                            button.ToolTip = LocalStr.GetStringResource("CantCopyToClipboard");
                            e.Handled = true;
                            return;
                        }
                    }
                    catch
                    { }
                }
                else
                {
                    button.ToolTip = LocalStr.GetStringResource("NothingToCopyToClipboard");
                    e.Handled = true;
                    return;
                }

                button.ToolTip = LocalStr.GetStringResource("CopiedToClipboard");
                e.Handled = true;
            });
        }

        private void ShareButtonClicked(object sender, RoutedEventArgs e)
        {
            // %0d%0a is an encoded CR LF line break in the mail body; EscapeDataString keeps
            // characters such as & or ? in the link from cutting the query short.
            string mailto = "mailto:?subject=NDI Remote Link"
                + "&body=Use this link to share your camera feed or receive broadcasted video. %0d%0a%0d%0a"
                + "Link:%0d%0a" 
                + string.Concat(Uri.EscapeDataString(m_NDIChannelUrl), "%0d%0a%0d%0a");

            var mailtoProcess = new Process
            {
                StartInfo = { UseShellExecute = true, FileName = mailto }
            };
            
            mailtoProcess.Start();
            e.Handled = true;
        }

        private void HideButtonClicked(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
            e.Handled = true;
        }

        private void OnShowInStudioMonitorClicked(object sender, RoutedEventArgs e)
        {
            // ArgumentList passes "host (channel)" as one argument, quoted as needed; host PC1 and
            // channel Cam give "PC1 (Cam)", or "PC1 ()" when no channel name was given.
            var startInfo = new ProcessStartInfo
            {
                CreateNoWindow = false,
                UseShellExecute = false,
                FileName = STUDIO_MONITOR_PATH,
                ArgumentList = { $"{Dns.GetHostName()} ({m_NDIChannelName})" }
            };

            try
            {
                Process.Start(startInfo);
            }
            catch { }
        }

        private void TitleBarHeaderRectangle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left mouse button is down, which this
            // MouseLeftButtonDown handler guarantees.
            DragMove();
        }
    }
}
