/*
 * Menu-based source picker whose single root item shows the chosen source name, or a default
 * header when there is none. Opening the root submenu clears its items and borrows a shared menu
 * through SharedSourceMenu.Instance.Loan. Closing it hands that menu back and restores a hidden
 * placeholder. Clicking any menu item whose Tag is a string makes that string the selection, which
 * updates SelectedItem and raises SelectedItemChangedEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.DiscoveryService.UI.Classes;

#pragma warning disable CA1001

/// <summary>
/// Custom source selection menu control.
/// </summary>
public class SourceCombo : Menu
{
	/// <summary>
	/// Occurs when the selected item has changed.
	/// </summary>
	public event EventHandler<string>?	SelectedItemChangedEvent;

	/// <summary>
	/// The selected item.
	/// </summary>
	public string?	SelectedItem
	{
		get => (string?)GetValue(SelectedItemProperty);
		set => SetValue(SelectedItemProperty, value);
	}

	internal MenuItem	RootMenu => _rootMenu;

	/// <summary>
	/// The default is the empty string, and OnSelectedItemChanged runs only when the value really
	/// changes, so it also covers values set through binding.
	/// </summary>
	public static readonly DependencyProperty	SelectedItemProperty = DependencyProperty.Register(nameof(SelectedItem), typeof(string), typeof(SourceCombo), new PropertyMetadata(string.Empty, OnSelectedItemChanged));
	private const string	DefaultHeader = "Select Source";	// If necessary, this should be localised
	private readonly MenuItem	_rootMenu = new();

	/// <summary>
	/// Creates a new <see cref="SourceCombo"/> instance.
	/// </summary>
	public SourceCombo()
	{
		// Styles are looked up in the main window's resources; if there is no main window yet, the
		// default menu styling stays.
		Window?	window = System.Windows.Application.Current.MainWindow;
		if (window != null)
		{
			Style = window.FindResource("MenuComboBox_RootMenu_Style") as Style;
			_rootMenu.Style = window.FindResource("MenuComboBox_MenuItemAsComboBox_Style") as Style;
		}

		_rootMenu.Header = DefaultHeader;
		// A collapsed placeholder keeps the root item acting as a submenu header, so it can still
		// be opened while the real items are elsewhere.
		_rootMenu.Items.Add(new MenuItem { Visibility = Visibility.Collapsed });

		_rootMenu.SubmenuOpened += OnSubmenuOpened;
		_rootMenu.SubmenuClosed += OnSubmenuClosed;
		_rootMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(OnMenuItemClick));

		Items.Add(_rootMenu);
	}

	/// <summary>
	/// Sets the currently selected source.
	/// </summary>
	/// <param name="sourceName">Name of the source to select.</param>
	public void	SetSelectedSource(string? sourceName)
	{
		SelectedItem = sourceName;
		// The event fires on every call, even when the value is unchanged, and a null name is
		// passed through as is.
		SelectedItemChangedEvent?.Invoke(this, sourceName!);
	}

	private static void	OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		if (d is not SourceCombo	source)
		{
			return;
		}

		if (string.IsNullOrEmpty(source.SelectedItem) == true)
		{
			source._rootMenu.Header = DefaultHeader;
		}
		else
		{
			source._rootMenu.Header = source.SelectedItem;
		}
	}

	private void	OnSubmenuOpened(object sender, RoutedEventArgs e)
	{
		// Open and close events bubble up from nested items, so only the root's own events are
		// handled.
		if (e.OriginalSource != _rootMenu)
		{
			return;
		}

		_rootMenu.Items.Clear();
		SharedSourceMenu.Instance.Loan(this, SelectedItem);
	}

	private void	OnSubmenuClosed(object sender, RoutedEventArgs e)
	{
		if (e.OriginalSource != _rootMenu)
		{
			return;
		}

		SharedSourceMenu.Instance.Return(this);

		_rootMenu.Items.Add(new MenuItem { Visibility = Visibility.Collapsed });
	}

	private void	OnMenuItemClick(object sender, RoutedEventArgs e)
	{
		if (e.OriginalSource is not MenuItem	selectedItem)
		{
			return;
		}

		// Clicks on items without a string Tag leave the selection unchanged.
		if (selectedItem.Tag is string	sourceName)
		{
			SetSelectedSource(sourceName);
		}
	}
}
