/*
 * Edits the main window's TURN relay settings with that window as data context, so edits can reach
 * its properties before Apply. The constructor snapshots each TURN value, and Cancel, the close
 * button and Escape write that snapshot back. Apply validates the URL, the port and the password
 * match, then asks for confirmation when needed. It then saves the password, updates the config,
 * and shuts down and reopens each enabled outgoing and incoming connection.
 */
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Components.UI.Controls;
using Components.UI.WindowedControls;
using Framework.UI;

namespace ApplicationRemoteConnectionManager
{
    /// <summary>
    /// Interaction logic for SettingsDialog.xaml
    /// </summary>
    public partial class SettingsDialog : System.Windows.Window
    {
        private readonly MainWindow m_mainWindow;

        /// <summary>
        /// These hold the constructor's snapshot, which the restore paths copy back over the live
        /// main-window values.
        /// </summary>
        private bool savedTurnEnabled;
        private string savedTurnUrl;
        private int savedTurnPort = 3478;
        private string savedTurnUserName;
        private string savedTurnPassword;
        private bool savedTurnAuthentication;

        /// <summary>
        /// PasswordBox.Password is not a bindable dependency property, so the boxes are filled in
        /// code; seeding both keeps an untouched password passing the match check.
        /// </summary>
        public SettingsDialog()
        {
            InitializeComponent();
            m_mainWindow = ((MainWindow)System.Windows.Application.Current.MainWindow)!;
            
            this.DataContext = m_mainWindow;

            savedTurnUrl = m_mainWindow.TurnUrl;
            savedTurnPort = m_mainWindow.TurnPort;
            savedTurnUserName = m_mainWindow.TurnUser;
            savedTurnPassword = m_mainWindow.TurnPassword;
            savedTurnEnabled = m_mainWindow.IsTurnEnabled;
            savedTurnAuthentication = m_mainWindow.RequiresTurnAuth;

            this.PasswordTextBox.Password   = m_mainWindow.TurnPassword;
            this.PasswordTextBox2.Password  = m_mainWindow.TurnPassword;

            this.Loaded += SettingsDialogue_Loaded;
        }

        /// <summary>
        /// Restores every snapshot value before closing, so any edit that reached the main window
        /// is undone.
        /// </summary>
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {            
            m_mainWindow.TurnUrl                = savedTurnUrl;
            m_mainWindow.TurnPort               = savedTurnPort;
            m_mainWindow.TurnUser               = savedTurnUserName;
            m_mainWindow.TurnPassword           = savedTurnPassword;
            m_mainWindow.RequiresTurnAuth       = savedTurnAuthentication;
            m_mainWindow.IsTurnEnabled          = savedTurnEnabled;
            this.Close();
        }

        /// <summary>
        /// Each failed check shows an error dialog and returns, which leaves this dialog open with
        /// the edits in place.
        /// </summary>
        private async void ApplyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (m_mainWindow.IsTurnEnabled)
            {
                // The part after the first colon must be a recognisable host.
                // "turn:relay.example.com" splits to "relay.example.com" and passes, "turn:"
                // leaves an empty string and fails, and "stun:host" fails on the prefix.
                if (!m_mainWindow.TurnUrl.StartsWith("turn:") || System.Uri.CheckHostName(m_mainWindow.TurnUrl.Split(':')[1]) == System.UriHostNameType.Unknown)
                {                    
                    var cancelDialog = new CancelDialogModel($"\r\"{m_mainWindow.TurnUrl}\" is not a valid TURN URL, use the \"turn:domain.tld\" format.", "ERROR", "OK");
                    Framework.UI.DialogModel.OpenDialog(cancelDialog, this);

                    return;
                }
            }

            // Valid ports run from 1 to 65535. A port of 70000 is rejected, and unlike the other
            // checks this one also resets the port to its snapshot.
            if (m_mainWindow.IsTurnEnabled && (m_mainWindow.TurnPort < 1 || m_mainWindow.TurnPort > ushort.MaxValue))
            {
                var cancelDialog = new CancelDialogModel($"\r\"{m_mainWindow.TurnPort}\" is not a valid port number, use a value between 1 and {ushort.MaxValue}.", "ERROR", "OK");
                Framework.UI.DialogModel.OpenDialog(cancelDialog, this);
                m_mainWindow.TurnPort = savedTurnPort;
                return;
            }

            // With TURN off, the password match check is skipped.
            if (m_mainWindow.IsTurnEnabled && m_mainWindow.RequiresTurnAuth && this.PasswordTextBox.Password != this.PasswordTextBox2.Password)
            {
                var cancelDialog = new CancelDialogModel("\rThe passwords entered do not match.", "ERROR", "OK");
                Framework.UI.DialogModel.OpenDialog(cancelDialog, this);

                return;
            }

            // True when TURN is on, or when it was on and is now being turned off; leaving it off
            // skips the prompt.
            if (m_mainWindow.IsTurnEnabled != savedTurnEnabled || m_mainWindow.IsTurnEnabled)
            {
                var warning = string .Empty;
                if (m_mainWindow.IsTurnEnabled)
                   warning = "Using";
                else
                   warning = "Disabling";

                var cancelDialog = new OkCancelDialog($"\r{warning} a TURN Replay Server will reset existing connections, are you sure you wish to continue?", "WARNING");

                // Declining returns without saving or restarting anything, and the dialog stays
                // open.
                if (DialogModel.OpenDialog(cancelDialog, this)!.DialogResult == false)
                    return;
            }

            // With TURN off, authentication is cleared once the change is confirmed, so the
            // password save below is skipped.
            if (!m_mainWindow.IsTurnEnabled)
            {
                m_mainWindow.RequiresTurnAuth = false;
            }

            if (m_mainWindow.RequiresTurnAuth)
            {
                // Only the first box is copied, since the match check above made it equal to the
                // second.
                m_mainWindow.TurnPassword = PasswordTextBox.Password;
            }

            // Called once every value, including the cleared auth flag and the password, is final.
            m_mainWindow.UpdateConfigJson();

            // Disabled connections are skipped, and each enabled one is shut down and reopened.
            // The lambda does this synchronously and returns a completed task; incoming
            // connections get the same treatment after this list is awaited.
            await m_mainWindow.MyConnections.ForEachAsync(System.Environment.ProcessorCount, x =>
            {
                if (!x.Enabled) return Task.CompletedTask;
                m_mainWindow.ShutdownConnection(x);
                MainWindow.OpenConnection(x);

                return Task.CompletedTask;
            });

            await m_mainWindow.IncomingConnections.ForEachAsync(System.Environment.ProcessorCount, x =>
            {
                if (!x.Enabled) return Task.CompletedTask;
                m_mainWindow.ShutdownConnection(x);
                MainWindow.OpenConnection(x);

                return Task.CompletedTask;
            });

            this.Close();
        }


        private void SettingsDialogue_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ServerURLTextBox.Focus();
        }

        /// <summary>
        /// Marks typed text containing any non-digit as handled, which blocks it: "42" goes
        /// through, while "4a" is dropped.
        /// </summary>
        private void PreviewNumericInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Enter moves focus to the next control and is consumed only if that move succeeded.
        /// Escape restores the snapshot but neither closes the window nor resets the password
        /// boxes.
        /// </summary>
        private void OnPopupControlsKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.Enter:
                    {
                        System.Windows.Input.TraversalRequest tRequest = new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next);
                        if (System.Windows.Input.Keyboard.FocusedElement is System.Windows.UIElement keyboardFocus && keyboardFocus.MoveFocus(tRequest))
                            e.Handled = true;
                        break;
                    }
                case System.Windows.Input.Key.Escape:
                    {
                        m_mainWindow.TurnUrl = savedTurnUrl;
                        m_mainWindow.TurnUser = savedTurnUserName;
                        m_mainWindow.TurnPassword = savedTurnPassword;
                        m_mainWindow.TurnPort = savedTurnPort;
                        m_mainWindow.RequiresTurnAuth = savedTurnAuthentication;
                        m_mainWindow.IsTurnEnabled = savedTurnEnabled;
                        break;
                    }
            }
        }

        /// <summary>
        /// Selecting all on focus lets typing replace the whole value; senders that are not
        /// TextBoxes, such as password boxes, are ignored.
        /// </summary>
        private void OnTextBlockGotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (sender is not System.Windows.Controls.TextBox textBlock)
                return;
            
            textBlock.SelectAll();
        }

        /// <summary>
        /// Starts a window drag from the title bar rectangle; DragMove requires the left button
        /// held, which this event ensures.
        /// </summary>
        private void TitleBarHeaderRectangle_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Closing through this button reverts edits exactly as Cancel does.
        /// </summary>
        private void WindowClose_Clicked(object sender, System.Windows.RoutedEventArgs e)
        {
            CancelButton_Click(sender, e);
        }
    }
}
