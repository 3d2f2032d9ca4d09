/*
 * Filtered text box that selects all its text when it gains keyboard focus or is double-clicked. A
 * first click on an unfocused box only gives it focus and is swallowed, so the click does not
 * place the caret and clear the selection that focusing creates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Components.UI.Controls
{
	public class ClickSelectTextBox : FilteredTextBox
	{
		public ClickSelectTextBox()
			: base()
		{
			// The true argument makes each handler run even for events that another handler has
			// already marked handled.
			AddHandler( PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(
				SelectivelyIgnoreMouseButton ), true );
			AddHandler( GotKeyboardFocusEvent, new RoutedEventHandler( SelectAllText ), true );
			AddHandler( Control.MouseDoubleClickEvent, new RoutedEventHandler(
				SelectAllText ), true );
		}

		public int MaxLength
		{
			set
			{
				base.MaxLength = value;
			}
		}

		private static void SelectivelyIgnoreMouseButton( Object sender, MouseButtonEventArgs e )
		{
			// Find the TextBox
			DependencyObject? parent = e.OriginalSource as UIElement;
			// The original source can be an inner element of the template, so the walk climbs the
			// visual tree until it reaches the TextBox itself.
			while ( parent != null && !( parent is TextBox ) )
				parent = VisualTreeHelper.GetParent( parent );

			if ( parent != null )
			{
				var textBox = (TextBox)parent;
				if ( !textBox.IsKeyboardFocusWithin )
				{
					// If the text box is not yet focused, give it the focus and
					// stop further processing of this click event.
					textBox.Focus();
					e.Handled = true;
				}
			}
		}

		private static void SelectAllText( Object? sender, RoutedEventArgs e )
		{
			if ( e.OriginalSource is TextBox textBox )
			{
				textBox.SelectAll();
			}
		}
	}
}
