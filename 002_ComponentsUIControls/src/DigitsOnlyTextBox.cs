/*
 * Text box that cleans its text when it loses keyboard focus: it removes every non-digit character
 * and replaces empty text with "0".
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Components.UI.Controls
{
	public class DigitsOnlyTextBox : TextBox
	{
		static DigitsOnlyTextBox()
		{
			DefaultStyleKeyProperty.OverrideMetadata( typeof( DigitsOnlyTextBox ), new FrameworkPropertyMetadata( typeof( DigitsOnlyTextBox ) ) );
		}

		public DigitsOnlyTextBox()
		{
			LostKeyboardFocus += OnLostKeyboardFocus;
		}

		#region Eventhandlers
		private void OnLostKeyboardFocus( object sender, KeyboardFocusChangedEventArgs e )
		{
			if ( this.Text.Any( c => !char.IsDigit( c ) ) )
				this.Text = string.Concat( this.Text.Where( c => char.IsDigit( c ) ) );

			// Covers both text that was already empty and text that held no digits; for example,
			// "ab" becomes "" and then "0".
			if ( this.Text.Length == 0 )
				this.Text = "0";
		}

		#endregion Eventhandlers
	}
}
