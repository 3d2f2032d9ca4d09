using System;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Framework.UI.Commands;
using Framework.UI.Graphics;

namespace Framework.UI
{
    /// <summary>
    /// Model for a Dialog.
    /// </summary>
    public abstract class DialogModel : DependencyObject, ICloneable
    {
        /// <summary>
        /// This ignore bounds check is used in dev when opening a templated dialog while in the 
        /// wizard template designer. In this mode the dialog is going to be almost always shown 
        /// off screen.
        /// </summary>
        public static DialogModel OpenDialog(DialogModel dialogModel, Window owner, ClickAwayMode clickAwayMode,
            System.Windows.Point? topLeftCorner = null, bool topmost = false, IntPtr switcherHwnd = default(IntPtr),
            bool tabToFirstField = true, bool ignoreBoundsCheck = false, bool centerOwner = false)
        {
            DisplayMode primaryDisplayMode = null;
            if (DisplayManager.PrimaryDisplay != null)
            {
                primaryDisplayMode = DisplayManager.PrimaryDisplay.CurrentDisplayMode;
            }
            bool fullPlacement = false;

            // The snapshot is taken before anything edits the model. It is what the caller gets
            // back unless the dialog ends with OK.
            DialogModel originalModel = (DialogModel)dialogModel.Clone();

            // when opening, assume that OK Button will not be pressed and it will act as Cancel button
            originalModel.DialogResult = false;
            // Both start as false, so closing by the caption button or Escape counts as Cancel.
            dialogModel.DialogResult = false;

            TemplatedDialog dialog = new TemplatedDialog(clickAwayMode, tabToFirstField, ignoreBoundsCheck);
            dialog.DialogModel = dialogModel;
            dialog.Owner = owner;

            dialogModel.TemplatedDialog = dialog;

            // TemplatedDialog is already set, but the window has not been shown yet.
            dialogModel.OnInitialize();

            if (switcherHwnd != IntPtr.Zero)
            {
                // Writes Window's non-public owner-handle field so that a native window owns the
                // dialog. If the field name changes, InvokeMember throws MissingFieldException.
                typeof(Window).InvokeMember("_ownerHandle", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.SetField, null, dialog, new object[] { switcherHwnd });
            }

            dialog.Topmost = topmost;

            // Removed again after ShowDialog returns, so the model holds no handler of a closed
            // window.
            dialog.Closing += dialogModel.OnClosing;

            dialog.KeyDown += (sender, args) =>
            {
                if (args.Key == Key.Escape)
                {
                    dialogModel.Cancel();
                }
            };

            dialog.ContentRendered += (sender, args) =>
            {
                // bizarrely on Win 10 the Switcher appears to get some of the non-client area of the dialog drawn hence
                // this fudge to force the area to be redrawn once it's rendered
                WindowDragger.RedrawWindow(new WindowInteropHelper(dialog).Handle, IntPtr.Zero, IntPtr.Zero, 1U);
            };

            if (topLeftCorner != null)
            {
                try
                {
                    // If a setter throws, the catch below leaves the default placement in place.
                    dialog.Left = topLeftCorner.Value.X;
                    dialog.Top = topLeftCorner.Value.Y;
                    dialog.WindowStartupLocation = WindowStartupLocation.Manual;
                }
                catch
                {
                    // bad value for top left corner, ignore
                }
            }
            else if (primaryDisplayMode != null && owner != null)
            {
                // Converts the owner's device-independent units to pixels so they can be compared
                // with the display bounds. PrimaryDpi 150 gives 1.5, and an owner at Left 100
                // becomes 150 px.
                double uiScaling = Display.PrimaryDpi / 100.0;
                Rectangle ownerArea = new Rectangle((int)(owner.Left * uiScaling),
                                                    (int)(owner.Top * uiScaling),
                                                    (int)(owner.ActualWidth * uiScaling),
                                                    (int)(owner.ActualHeight * uiScaling));
                // The dialog is centred on the primary display only when the owner overlaps that
                // display. Otherwise it is centred on screen.
                if (primaryDisplayMode.Bounds.IntersectsWith(ownerArea))
                {
                    fullPlacement = true;
                }
                else
                {
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
            }
            else
            {
                dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            if (fullPlacement)
            {
                // Centring waits for Loaded, because ActualWidth and ActualHeight are known only
                // once layout has run.
                dialog.Loaded += delegate (Object s, RoutedEventArgs e)
                {
                    dialog.Activate();
                    dialog.Focus();
                    dialog.WindowStartupLocation = WindowStartupLocation.Manual;

                    // Goes back from pixels to device-independent units. A 1920x1080 display at
                    // 1.5 is 1280x720, so a 400-wide dialog gets Left 0 + 640 - 200 = 440.
                    double uiScaling = Display.PrimaryDpi / 100.0;
                    double displayLeft = primaryDisplayMode.Left / uiScaling;
                    double displayTop = primaryDisplayMode.Top / uiScaling;
                    double displayWidth = primaryDisplayMode.Width / uiScaling;
                    double displayHeight = primaryDisplayMode.Height / uiScaling;
                    double dialogWidth = dialog.ActualWidth;
                    double dialogHeight = dialog.ActualHeight;
                    dialog.Left = displayLeft + (displayWidth / 2) - (dialogWidth / 2);
                    dialog.Top = displayTop + (displayHeight / 2) - (dialogHeight / 2);
                };
            }

            if(centerOwner)
            {
                // If the Loaded handler above is attached, it still moves the dialog after this
                // setting.
                dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            // ShowDialog blocks until the dialog closes. True means OK, and the edited model is
            // returned. Anything else returns the snapshot.
            DialogModel resultModel = dialog.ShowDialog().Value ? dialogModel : originalModel;

            dialog.Closing -= dialogModel.OnClosing;


            return resultModel;
        }

        /// <summary>
        /// Tries to open a dialog window and place it in the same location the owner is located.
        /// </summary>
        public static DialogModel OpenDialog(DialogModel dialogModel, Window owner)
        {
            // Bounds checking stays on and the dialog is not centred on its owner.
            return OpenDialog(dialogModel, owner, ClickAwayMode.NotAllowed, null, false, IntPtr.Zero, true);
        }

        /// <summary>
        /// Gets or sets the dialog reference.
        /// </summary>
        public TemplatedDialog TemplatedDialog { get; set; }

        /// <summary>
        /// Gets the ok command.
        /// </summary>
        public virtual ICommand OkCommand => new DelegateCommand(Ok);

        /// <summary>
        /// Gets the close command.
        /// </summary>
        public virtual ICommand CloseCommand => new DelegateCommand(Close);

        /// <summary>
        /// Gets the cancel command.
        /// </summary>
        public virtual ICommand CancelCommand => new DelegateCommand(Cancel);

        /// <summary>
        /// This code is executed at the beginning of opening the dialog.
        /// It's being called before the dialog window is being constructed, hence nothing related to the wizard
        /// should be expected to be available at this moment of the code.
        /// In such a case a wizard model should be passed into a dialog via constructor property.
        /// </summary>
        protected virtual void OnInitialize() { }

        /// <summary>
        /// Ok the dialog.
        /// </summary>
        public virtual void Ok()
        {
            DialogResult = true;
            // Window.DialogResult can only be set on a window shown with ShowDialog, so the window
            // is touched only while it is visible.
            if (TemplatedDialog != null && TemplatedDialog.IsVisible)
            {
                // If the DialogResult is not set HERE, then the parent window might not get notified that
                // this dialog is done in spite of the fact that we call close. Hence set it, and then close the
                // window.
                TemplatedDialog.DialogResult = true;
                TemplatedDialog.Close();
            }
        }

        /// <summary>
        /// Closes the dialog.
        /// </summary>
        public virtual void Close()
        {
            if (TemplatedDialog != null)
            {
                TemplatedDialog.Close();
            }
        }

        /// <summary>
        /// Cancels the dialog.
        /// </summary>
        public virtual void Cancel()
        {
            DialogResult = false;

            if (TemplatedDialog != null)
            {
                // If the DialogResult is not set HERE, then the parent window might not get notified that
                // this dialog is done in spite of the fact that we call close. Hence set it, and then close the
                // window.
                TemplatedDialog.DialogResult = false;
                TemplatedDialog.Close();
            }
        }

        /// <summary>
        /// Gets or sets the dialog result.
        /// </summary>
        public bool? DialogResult { get; set; }

        /// <summary>
        /// Makes sure that the Main Window holds the focus after the dialog is closed
        /// </summary>
        protected virtual void OnClosing(object sender, EventArgs e)
        {
            // Relies on the application's MainWindow being set when the dialog closes.
            Application.Current.MainWindow.Focus();
        }

        public abstract object Clone();
    }
}
