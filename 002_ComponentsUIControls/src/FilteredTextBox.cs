using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using Framework.UI;

namespace Components.UI.Controls
{
    /// <summary>
    /// Simple textbox that does not allow specific characters
    /// </summary>
    public class FilteredTextBox : TextBox
    {
        /// <summary>
        /// Static constructor sets up class command binds for pasting once for the type.
        /// </summary>
        static FilteredTextBox()
        {
            CommandManager.RegisterClassCommandBinding(typeof(FilteredTextBox), new CommandBinding(ApplicationCommands.Paste, OnClassPaste));
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public FilteredTextBox()
        {
        }

        // Routes the class Paste command to the instance that received it
        private static void OnClassPaste(object sender, ExecutedRoutedEventArgs e)
        {
            ((FilteredTextBox)sender).OnPaste(sender, e);
        }

        /// <summary>
        /// Overrides OnPreviewKeyDown. If the character associated with Key down event is one of the invalid characters, we do not let this
        /// character through to the actual text box function.
        /// </summary>
        /// <param name="e">Key Event Arguments</param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Space is checked on key down as well as in text input, so a space listed in
            // InvalidChars is blocked however it is typed.
            if ((InvalidChars.Contains(" ") && e.Key == Key.Space))
                e.Handled = true;
        }

        //Overrides OnPreviewTextInput
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);
            // The whole composed text is matched as one substring of InvalidChars, so a single
            // invalid character is blocked.
            if (InvalidChars.Contains(e.Text))
                e.Handled = true;
        }

        // Handler for the Paste command
        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                // If our clipboard contains invalid characters, remove them before doing the Paste action.
                string clipBrdText = Clipboard.GetText();
                // After a removal, i is stepped back so the character that moved into position i
                // is checked too. Pasting "a b" with a space in InvalidChars inserts "ab".
                for (int i = 0; i < clipBrdText.Length; i++)
                {
                    if (InvalidChars.Contains(clipBrdText[i]))
                        clipBrdText = clipBrdText.Remove(i--, 1);
                }
                TextBox textBox = (TextBox)sender;
                // Replaces the current selection with the cleaned text, then moves the caret to
                // just after it.
                textBox.SelectedText = clipBrdText;
                textBox.Select(textBox.SelectionStart + textBox.SelectionLength, 0);
            }
        }

        /// <summary>
        /// "InvalidChars" dependency property. This is the string of invalid characters that should be filtered out. By default this is empty, so
        /// no characters get filtered out with FilteredTextBox (it behaves as a normal TextBox).
        /// </summary>
        public string InvalidChars
        {
            get
            {
                string strInvChars = string.Empty;
                NetUtilities.InvokeIfNecessary(() => { strInvChars = GetValue(InvalidCharProperty) as string; }, DispatcherPriority.Normal);
                return strInvChars;
            }
            set
            {
                SetValue(InvalidCharProperty, value);
            }
        }

        // Using a DependencyProperty as the backing store for InvalidChars. (Default value is equal to empty.)
        public static readonly DependencyProperty InvalidCharProperty = DependencyProperty.Register("InvalidChars", typeof(string), typeof(FilteredTextBox), new PropertyMetadata(string.Empty, InvalidChar_Changed));

        // Callback function for the InvalidChar DependencyProperty when it is changed.
        private static void InvalidChar_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
