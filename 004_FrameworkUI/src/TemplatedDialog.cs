using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Framework.UI.Graphics;

namespace Framework.UI
{
    /// <summary>
    /// Whether a click outside the dialog may close it.
    /// </summary>
    public enum ClickAwayMode
    {
        NotAllowed,
    }

    /// <summary>
    /// The window that shows a DialogModel: its content is the model, drawn by the DataTemplate for
    /// the model's type in the application's resources.
    /// </summary>
    public class TemplatedDialog : Window
    {
        private readonly ClickAwayMode m_clickAwayMode;
        private DialogModel m_dialogModel;

        public TemplatedDialog(ClickAwayMode clickAwayMode, bool tabToFirstField, bool ignoreBoundsCheck)
        {
            m_clickAwayMode = clickAwayMode;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStyle = WindowStyle.ToolWindow;

            Loaded += (sender, args) =>
            {
                if (tabToFirstField)
                {
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                }

                if (!ignoreBoundsCheck)
                {
                    // Keeps the whole dialog on the working area of the screen it opens on (in
                    // device pixels, turned into the window's units).
                    var monitor = MONITORINFO.Emtpy;
                    User32.GetMonitorInfo(User32.MonitorFromWindow(new WindowInteropHelper(this).Handle, MonitorOptions.MONITOR_DEFAULTTONEAREST), ref monitor);
                    Matrix toWindow = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice;
                    Rect area = new Rect(toWindow.Transform(new Point(monitor.WorkArea.Left, monitor.WorkArea.Top)), toWindow.Transform(new Point(monitor.WorkArea.Right, monitor.WorkArea.Bottom)));
                    Left = Math.Max(area.Left, Math.Min(Left, area.Right - ActualWidth));
                    Top = Math.Max(area.Top, Math.Min(Top, area.Bottom - ActualHeight));
                }
            };
        }

        public ClickAwayMode ClickAwayMode => m_clickAwayMode;

        public DialogModel DialogModel
        {
            get => m_dialogModel;
            set
            {
                m_dialogModel = value;
                DataContext = value;
                Content = value;
            }
        }
    }
}
