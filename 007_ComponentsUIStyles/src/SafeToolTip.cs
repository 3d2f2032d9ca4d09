/*
 * Applies the same first-open handling to tool tips: it finds the hosting popup through the visual
 * root, and if the popup allows transparency it disables it, shifts the popup up by two units,
 * closes the tip and queues a reopen at idle priority.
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
	public class SafeToolTip : ToolTip
	{
		public SafeToolTip()
		{
			if (!DesignerProperties.GetIsInDesignMode(this))
			{
				Opened += new RoutedEventHandler(SafeToolTipLoaded);
			}
		}

		static SafeToolTip()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(SafeToolTip), new FrameworkPropertyMetadata(typeof(SafeToolTip)));
		}

		private void SafeToolTipLoaded(object sender, RoutedEventArgs e)
		{
			var parent = sender as ToolTip as Visual;

			FrameworkElement grandparent = null;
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
					parentPopup.VerticalOffset = -2;
					parentPopup.AllowsTransparency = false;
					e.Handled = true;	

					if (sender is ToolTip)
					{
						(sender as ToolTip).IsOpen = false;

						var dispatchAction = new Action(() =>
						{                     
							// The tip reopens only if the placement target still exists and the
							// mouse is over it, so a tip the pointer has already left stays
							// closed.
							if (parentPopup.PlacementTarget != null && parentPopup.PlacementTarget.IsMouseOver)
                                (sender as ToolTip).IsOpen = true;
						});

						// The tool tip's own dispatcher is used when the call is on its thread;
						// otherwise the application's dispatcher is used.
						if (Dispatcher.CheckAccess())
							Dispatcher.BeginInvoke(dispatchAction, DispatcherPriority.ApplicationIdle);
						else
							Application.Current.Dispatcher.BeginInvoke(dispatchAction, DispatcherPriority.ApplicationIdle);
					}
				}
			}

			Opened -= new RoutedEventHandler(SafeToolTipLoaded);
		}
	}
}
