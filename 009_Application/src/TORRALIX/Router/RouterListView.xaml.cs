/*
 * A ListView that wraps each item in a RouterListViewItem unless the item already is one.
 */
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.Router;

public class RouterListView : ListView
{
	protected override bool IsItemItsOwnContainerOverride(object item)
	{
		return item is RouterListViewItem;
	}

	protected override DependencyObject GetContainerForItemOverride()
	{
		return new RouterListViewItem();
	}
}
