/*
 * User control whose code-behind loads its XAML and exposes ColorBoxSize, an integer dependency
 * property that defaults to 20.
 */
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Controls
{
	/// <summary>
	/// Interaction logic for ColorGroupItem.xaml
	/// </summary>
	public partial class ColorGroupItem : UserControl
	{
		public ColorGroupItem()
		{
			InitializeComponent();
		}

		public int ColorBoxSize
		{
			get
			{
				return ( int )GetValue( ColorBoxSizeProperty );
			}
			set
			{
				SetValue( ColorBoxSizeProperty, value );
			}
		}

		/// <summary>
		/// Registered as a dependency property so that markup can bind or style it.
		/// </summary>
		public static readonly DependencyProperty ColorBoxSizeProperty = DependencyProperty.Register( "ColorBoxSize", typeof( int ),
			typeof( ColorGroupItem ), new PropertyMetadata( 20 ) );
	}
}
