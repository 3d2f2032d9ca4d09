/*
 * A RadioButton with two added dependency properties: TextDecorations, null by default, and
 * IsMixedState, false by default. IsMixedState is a separate flag, and nothing here ties it to
 * IsChecked.
 */
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.Router;

public class RouterRadioButton : RadioButton
{
	public TextDecorationCollection TextDecorations
	{
		get => (TextDecorationCollection)(GetValue(TextDecorationsProperty));
		set => SetValue(TextDecorationsProperty, value);
	}

	public bool IsMixedState
	{
		get => (bool)(GetValue(IsMixedStateProperty));
		set => SetValue(IsMixedStateProperty, value);
	}

	public static readonly DependencyProperty TextDecorationsProperty = DependencyProperty.Register("TextDecorations", typeof(TextDecorationCollection), typeof(RouterRadioButton), new PropertyMetadata(null));
	public static readonly DependencyProperty IsMixedStateProperty = DependencyProperty.Register("IsMixedState", typeof(bool), typeof(RouterRadioButton), new PropertyMetadata(false));
}
