/*
 * On its first open, walks from the menu to the top of its visual tree. If that root sits in a
 * popup that allows transparency, it turns transparency off, closes the menu and reopens it at
 * idle priority, so the popup is shown again with the new setting.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace Components.UI.Styles
{
	public class SafeContextMenu : ContextMenu
	{
		public SafeContextMenu()
		{
			if (!DesignerProperties.GetIsInDesignMode(this))
			{
				Opened += new RoutedEventHandler(SafeContextMenuLoaded);
			}
		}

		static SafeContextMenu()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SafeContextMenu), new FrameworkPropertyMetadata(typeof(SafeContextMenu)));
		}

		private void SafeContextMenuLoaded(object sender, RoutedEventArgs e)
		{
			var parent = sender as ContextMenu as Visual;
			
			FrameworkElement grandparent = null;
			// Each pass overwrites grandparent, so it ends as the tree's root cast to
			// FrameworkElement, or null if the root is not one.
			while (parent != null)
			{
				grandparent = parent as FrameworkElement;
				parent = VisualTreeHelper.GetParent(parent) as Visual;
			}

			Popup parentPopup = null;
			if (grandparent != null)
				parentPopup = grandparent.Parent as Popup;
			
			if (parentPopup != null)
			{
				if (parentPopup.AllowsTransparency)
				{
					parentPopup.PlacementTarget = parentPopup.PlacementTarget;
					parentPopup.AllowsTransparency = false;
					e.Handled = true;

					ContextMenu menu = sender as ContextMenu;
					if (menu != null)
					{
						menu.IsOpen = false;
						Application.Current.Dispatcher.BeginInvoke(new Action(() => { menu.IsOpen = true; }), DispatcherPriority.ApplicationIdle, Array.Empty<object>());
					}
				}
			}

			// The handler detaches here, before the queued reopen runs, so the reopened menu does
			// not repeat this work.
			Opened -= new RoutedEventHandler(SafeContextMenuLoaded);
		}        
	}
}
