/*
 * Pairs a brush with a display title. Both are stored as dependency properties, so each can be
 * bound and changes to either raise property notifications.
 */
using System.Windows;
using System.Windows.Media;

namespace Components.UI.Controls
{
	/// <summary>
	/// a primative class for storing a color and descriptive name
	/// </summary>
	public class ColorPack : DependencyObject
	{
		public ColorPack( Brush brush, string title )
		{
			Brush = brush;
			Title = title;
		}

		public string Title
		{
			get
			{
				return ( string )GetValue( TitleProperty );
			}
			set
			{
				SetValue( TitleProperty, value );
			}
		}

		public Brush Brush
		{
			get
			{
				return ( Brush )GetValue( BrushProperty );
			}
			set
			{
				SetValue( BrushProperty, value );
			}
		}

		/// <summary>
		/// Neither registration supplies metadata, so both properties read null until the
		/// constructor assigns them.
		/// </summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register( "Title", typeof( string ), typeof( ColorPack ) );
		public static readonly DependencyProperty BrushProperty = DependencyProperty.Register( "Brush", typeof( Brush ), typeof( ColorPack ) );
	}
}
