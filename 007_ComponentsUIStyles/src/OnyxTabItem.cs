/*
 * Defines a tab item with corner radius, highlight brush and embossing visibility properties, and
 * changes input handling so a left click selects the tab while preview keyboard focus does
 * nothing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Components.UI.Styles
{
	public class OnyxTabItem : TabItem
	{
		static OnyxTabItem()
		{
			CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(OnyxTabItem), new UIPropertyMetadata(new CornerRadius(0)));
			// The default brush is chosen once, when the type initializes: with a running
			// application and main window outside design mode it looks up the TabBlueBrush
			// resource, otherwise it falls back to Brushes.Blue. Later resource changes do not
			// alter this default.
			TabColorProperty = DependencyProperty.Register("TabColor", typeof(Brush), typeof(OnyxTabItem), new UIPropertyMetadata(((Application.Current != null && Application.Current.MainWindow != null) && !DesignerProperties.GetIsInDesignMode(Application.Current.MainWindow)) ? (Brush)Application.Current.FindResource("TabBlueBrush") : Brushes.Blue));
			EmbossingProperty = DependencyProperty.Register("Embossing", typeof(Visibility), typeof(OnyxTabItem), new UIPropertyMetadata(Visibility.Visible));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(OnyxTabItem), new FrameworkPropertyMetadata(typeof(OnyxTabItem)));
		}
       
        
		/// <summary>
		/// Tab corner radius
		/// </summary>
		public CornerRadius CornerRadius
		{
			get { return (CornerRadius)GetValue(CornerRadiusProperty); }
			set { SetValue(CornerRadiusProperty, value); }
		}
		public static readonly DependencyProperty CornerRadiusProperty;

		/// <summary>
		/// Tab's highlight color
		/// </summary>
		public Brush TabColor
		{
			get { return (Brush)GetValue(TabColorProperty); }
			set { SetValue(TabColorProperty, value); }
		}
		public static readonly DependencyProperty TabColorProperty;

		/// <summary>
		/// Tab embossing
		/// </summary>
		public Visibility Embossing
		{
			get { return (Visibility)GetValue(EmbossingProperty); }
			set { SetValue(EmbossingProperty, value); }
		}
		public static readonly DependencyProperty EmbossingProperty;

		/// <summary>
		/// The empty override does not call the base method, so the base handling of preview
		/// keyboard focus is skipped.
		/// </summary>
		protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
		}

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			// Selection is set before the base handler runs, so every left press on the tab
			// selects it.
			IsSelected = true;
			base.OnMouseLeftButtonDown(e);
		}
	}
}
