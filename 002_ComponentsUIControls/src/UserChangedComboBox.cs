/*
 * Raises SelectionChangedByUser only when a drop-down session ends with a different selected item
 * than it opened with. Selection changes made in code while the list is closed raise nothing. The
 * item is saved on open and cleared on close.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Controls
{
    public class UserChangedComboBox : ComboBox
    {
        private Object m_lastSelection;

        public event EventHandler<EventArgs> SelectionChangedByUser;

        public UserChangedComboBox()
        {
            // Applies the implicit ComboBox style resource, so the subclass renders like a plain
            // ComboBox.
            SetResourceReference(FrameworkElement.StyleProperty, typeof(ComboBox));
        }
        protected override void OnDropDownOpened(EventArgs e)
        {
            m_lastSelection = this.SelectedItem;
            base.OnDropDownOpened(e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            // Object != compares references, so an equal but distinct item still counts as a
            // change.
            if (m_lastSelection != this.SelectedItem &&
                (SelectionChangedByUser != null))
            {
                SelectionChangedByUser(this, EventArgs.Empty);
            }

            m_lastSelection = null;
            base.OnDropDownClosed(e);
        }
    }
}
