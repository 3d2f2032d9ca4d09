/*
 * A ListViewItem with an added TextDecorations dependency property, null by default, that styles
 * or bindings can set per item.
 */
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.Router;

public class RouterListViewItem : ListViewItem
{
	public TextDecorationCollection TextDecorations
	{
		get => (TextDecorationCollection)(GetValue(TextDecorationsProperty));
		set => SetValue(TextDecorationsProperty, value);
	}

	public static readonly DependencyProperty TextDecorationsProperty = DependencyProperty.Register("TextDecorations", typeof(TextDecorationCollection), typeof(RouterListViewItem), new PropertyMetadata(null));
}
