/*
 * A popup that can ignore left-button releases: while IgnoreMouseActivity is true, its preview
 * left-button release skips the base Popup handling. The flag is cleared by the first mouse move,
 * preview or bubbling, that arrives while the popup is open, unless StaysOpen is set. OnOpened and
 * OnClosed keep m_IsOpened in step for that check.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Components.UI.Controls
{
    public class DoubleClickPopup : Popup
    {
        private bool m_IsOpened;

        public bool IgnoreMouseActivity { get; set; } = false;

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            // Returning without calling base gives the release no Popup handling at all, but the
            // event is not marked handled.
            if (IgnoreMouseActivity)
                return;

            base.OnPreviewMouseLeftButtonUp(e);
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            this.CancelIgnoreMouseActivity(e);

            base.OnPreviewMouseMove(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.CancelIgnoreMouseActivity(e);

            base.OnMouseMove(e);
        }

        private void CancelIgnoreMouseActivity(MouseEventArgs e)
        {
            if (this.StaysOpen)
                return;

            if (!IgnoreMouseActivity)
                return;

            // A move that arrives before OnOpened has run leaves the flag set, so the release
            // stays ignored until a move comes after opening.
            if (m_IsOpened)
                IgnoreMouseActivity = false;
        }

        protected override void OnOpened(System.EventArgs e)
        {
            base.OnOpened(e);
            m_IsOpened = true;
        }

        protected override void OnClosed(System.EventArgs e)
        {
            base.OnClosed(e);
            m_IsOpened = false;
        }
    }
}
