/*
 * A menu item that shows a source view model, binding its header to the model's Name property and
 * applying a shared style from the main window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Application.TORRALIX.DiscoveryService.UI.ViewModels;

namespace Application.TORRALIX.DiscoveryService.UI.Classes;

public sealed class SourceItemControl : MenuItem
{
	public object? Value { get; set; }

	public SourceItemControl( SourceViewModel value )
	{
		Value = value;
		var b = new Binding( "Name" ) { Source = Value };
		SetBinding( HeaderedItemsControl.HeaderProperty, b );

		// With no main window, the style lookup is skipped and the item keeps its default style.
		if ( System.Windows.Application.Current.MainWindow == null ) return;
		var style = System.Windows.Application.Current.MainWindow.FindResource( "MenuComboBox_MenuItem_Style" ) as Style;
		Style = style;
	}
}
