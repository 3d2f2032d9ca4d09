/*
 * Colour picker that keeps two colours in step: SelectedColor, the committed choice, and
 * EyeDropColor, the colour being previewed. Setting SelectedColor copies it into EyeDropColor. A
 * change to EyeDropColor copies it back to SelectedColor unless an eyedropper drag is under way,
 * and also refreshes the red, green and blue byte properties, which raise PropertyChanged. The
 * eyedropper captures the mouse on mouse down and samples the screen pixel under the cursor on
 * every move. On mouse up it releases capture and commits the sample. Slider edits and slider
 * reset requests are re-raised as this control's own events.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Components.UI.Controls
{
	/// <summary>
	/// Interaction logic for ColorPicker.xaml
	/// </summary>
	public partial class ColorPicker : UserControl, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler? PropertyChanged;

		public ColorPicker()
		{
			InitializeComponent();
			Uri uri = new( "pack://application:,,,/Components.UI.Controls;component/Resources/eyedrop.cur", UriKind.RelativeOrAbsolute );
			// The current-colour swatch shows the eyedropper cursor on hover, and StartEyeDropper
			// sets the same cursor application-wide for the length of a drag.
			CurrentColorRect.Cursor = new Cursor( Application.GetResourceStream( uri ).Stream );
		}

		#region Events
		public event EventHandler? RequestRedDefault;
		public event EventHandler? RequestGreenDefault;
		public event EventHandler? RequestBlueDefault;

		public event EventHandler<float>? RedChannelChanged;
		public event EventHandler<float>? GreenChannelChanged;
		public event EventHandler<float>? BlueChannelChanged;

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Each change runs OnEyeDropColorChanged, which may write SelectedColor and always
		/// refreshes the three channel bytes.
		/// </summary>
		public static readonly DependencyProperty EyeDropColorProperty = DependencyProperty.Register( "EyeDropColor", typeof( Color ),
			typeof( ColorPicker ), new UIPropertyMetadata( new Color(), OnEyeDropColorChanged ) );

		public Color EyeDropColor
		{
			get
			{
				return ( Color )GetValue( EyeDropColorProperty );
			}
			set
			{
				SetValue( EyeDropColorProperty, value );
			}
		}

		/// <summary>
		/// A change copies the colour into EyeDropColor, and that callback writes the same value
		/// back here. The property system treats an equal value as no change, which ends the loop.
		/// </summary>
		public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register( "SelectedColor",
			typeof( Color ), typeof( ColorPicker ), new UIPropertyMetadata( new Color(), OnSelectedColorChanged ) );

		public Color SelectedColor
		{
			get
			{
				return ( Color )GetValue( SelectedColorProperty );
			}
			set
			{
				SetValue( SelectedColorProperty, value );
			}
		}

		public static readonly DependencyProperty IsColorPickingProperty = DependencyProperty.Register( "IsColorPicking",
			typeof( bool ), typeof( ColorPicker ), new UIPropertyMetadata( false ) );

		public bool IsColorPicking
		{
			get
			{
				return ( bool )GetValue( IsColorPickingProperty );
			}
			set
			{
				SetValue( IsColorPickingProperty, value );
			}
		}

		public byte EyeDropColorR
		{
			get
			{
				return _EyeDropColorR;
			}
			set
			{
				if ( _EyeDropColorR != value )
				{
					_EyeDropColorR = value;
					// Rebuilds the colour from the new red byte and the current green and blue,
					// forcing alpha to 255. The change callback then assigns EyeDropColorR again,
					// but the equality check above turns that into a no-op.
					EyeDropColor = new Color() { R = value, G = EyeDropColor.G, B = EyeDropColor.B, A = 255 };
					NotifyPropertyChanged( "EyeDropColorR" );
				}
			}
		}

		public byte EyeDropColorG
		{
			get
			{
				return _EyeDropColorG;
			}
			set
			{
				if ( _EyeDropColorG != value )
				{
					_EyeDropColorG = value;
					// Same pattern as the red setter, keeping the current red and blue.
					EyeDropColor = new Color() { G = value, R = EyeDropColor.R, B = EyeDropColor.B, A = 255 };
					NotifyPropertyChanged( "EyeDropColorG" );
				}
			}
		}

		public byte EyeDropColorB
		{
			get
			{
				return _EyeDropColorB;
			}
			set
			{
				if ( _EyeDropColorB != value )
				{
					_EyeDropColorB = value;
					// Same pattern as the red setter, keeping the current green and red.
					EyeDropColor = new Color() { B = value, G = EyeDropColor.G, R = EyeDropColor.R, A = 255 };
					NotifyPropertyChanged( "EyeDropColorB" );
				}
			}
		}

		public bool HideRGBSlider
		{
			get
			{
				return m_HideRGBSlider;
			}
			set
			{
				if ( m_HideRGBSlider != value )
				{
					m_HideRGBSlider = value;
					NotifyPropertyChanged( "HideRGBSlider" );
				}
			}
		}

		// bubble slider reset requests up to the event handler
		protected void OnSliderRequestDefault( Object sender, EventArgs args )
		{
			// Compares the sender with each of the three named sliders and forwards the request as
			// the matching event, with this control as sender. Any other sender is ignored.
			if ( sender == TextSlider_Red && RequestRedDefault != null )
			{
				RequestRedDefault( this, args );
			}
			else if ( sender == TestSlider_Green && RequestGreenDefault != null )
			{
				RequestGreenDefault( this, args );
			}
			else if ( sender == TextSlider_Blue && RequestBlueDefault != null )
			{
				RequestBlueDefault( this, args );
			}
		}

		protected static void OnSelectedColorChanged( Object sender, DependencyPropertyChangedEventArgs e )
		{
			( sender as ColorPicker )?.SetValue( EyeDropColorProperty, ( ( ColorPicker )sender ).SelectedColor );
		}

		protected static void OnEyeDropColorChanged( Object sender, DependencyPropertyChangedEventArgs e )
		{
			// During an eyedropper drag the sample is only a preview, and SelectedColor waits for
			// FinishEyeDropper. In every case the channel bytes are refreshed, and each setter
			// does nothing when its byte is unchanged.
			if ( ( sender as ColorPicker )?.IsColorPicking == false )
			{
				( sender as ColorPicker )?.SetValue( SelectedColorProperty, ( ( ColorPicker )sender ).EyeDropColor );
			}
			( sender as ColorPicker ).EyeDropColorR = ( ( ColorPicker )sender ).EyeDropColor.R;
			( sender as ColorPicker ).EyeDropColorG = ( ( ColorPicker )sender ).EyeDropColor.G;
			( sender as ColorPicker ).EyeDropColorB = ( ( ColorPicker )sender ).EyeDropColor.B;
		}

		private void TextSliderRedFinishedEditing( object sender, TextSliderFinishedEditingEventArgs e )
		{
			if ( e.ValueChanged == true )
			{
				// Divides by 255 to turn a 0–255 slider value into a 0–1 fraction; for example,
				// 128 gives about 0.502. The event fires only when the edit actually changed the
				// value.
				RedChannelChanged?.Invoke( this, ( float )( ( TextSlider )sender ).Value / 255.0f );
			}
		}

		private void TextSliderGreenFinishedEditing( object sender, TextSliderFinishedEditingEventArgs e )
		{
			if ( e.ValueChanged == true )
			{
				GreenChannelChanged?.Invoke( this, ( float )( ( TextSlider )sender ).Value / 255.0f );
			}
		}

		private void TextSliderBlueFinishedEditing( object sender, TextSliderFinishedEditingEventArgs e )
		{
			if ( e.ValueChanged == true )
			{
				BlueChannelChanged?.Invoke( this, ( float )( ( TextSlider )sender ).Value / 255.0f );
			}
		}

		#endregion

		#region Eye Drop Methods

		[DllImport( "gdi32" )]
		private static extern uint GetPixel( nint hdc, int nXPos, int nYPos );

		[DllImport( "user32" )]
		private static extern nint GetWindowDC( nint hwnd );

		[DllImport( "user32" )]
		private static extern int GetCursorPos( out POINT lpPoint );

		[DllImport( "user32" )]
		private static extern int ReleaseDC( nint hWnd, nint hDC );

		public void EyeDropperOnMouseDown( Object sender, MouseEventArgs e )
		{
			StartEyeDropper();
		}

		protected void EyeDropperOnMouseUp( Object sender, MouseEventArgs e )
		{
			FinishEyeDropper();
		}

		protected void EyeDropperOnMouseMove( Object sender, MouseEventArgs e )
		{
			ProcessEyeDropper();
		}

		private void StartEyeDropper()
		{
			IsColorPicking = true;
			// Capturing on the swatch keeps move and up events coming here while the cursor is
			// away from the control, so pixels elsewhere can be sampled.
			Mouse.Capture( CurrentColorRect, CaptureMode.SubTree );
			Mouse.OverrideCursor = new Cursor( Application.GetResourceStream(
				new Uri( "pack://application:,,,/Components.UI.Controls;component/Resources/eyedrop.cur",
					UriKind.RelativeOrAbsolute ) ).Stream );
		}

		public void ProcessEyeDropper()
		{
			// Sampling happens only while the swatch holds capture, so mouse moves outside a drag
			// do nothing. GetCursorPos returns screen coordinates, which GetPixelColor reads
			// against the whole-screen device context.
			if ( CurrentColorRect == Mouse.Captured )
			{
				GetCursorPos( out POINT cursorPosition );
				Point cursorPoint = new( ( Double )cursorPosition.X, ( Double )cursorPosition.Y );
				EyeDropColor = GetPixelColor( cursorPoint );
			}
		}

		public void FinishEyeDropper()
		{
			Mouse.Capture( CurrentColorRect, CaptureMode.None );
			Mouse.OverrideCursor = null;
			IsColorPicking = false;
			// IsColorPicking is cleared first. Committing then copies the sample into
			// SelectedColor, and the copy back to EyeDropColor finds an equal value and changes
			// nothing.
			SelectedColor = EyeDropColor;
		}

		protected void NotifyPropertyChanged( String property )
		{
			if ( PropertyChanged != null )
			{
				PropertyChanged( this, new PropertyChangedEventArgs( property ) );
			}
		}

		private static Color GetPixelColor( Point point )
		{
			// A window device context for handle 0 covers the whole screen, so the cursor's screen
			// position can be read directly. The context is released right after the single read.
			nint hdc = GetWindowDC( 0 );
			uint pixel = GetPixel( hdc, ( int )point.X, ( int )point.Y );
			ReleaseDC( 0, hdc );
			// GetPixel returns a COLORREF laid out as 0x00BBGGRR, so red is the low byte. For
			// example, 0x00336699 gives R=0x99, G=0x66, B=0x33.
			Color pixelColor =
				Color.FromRgb( ( byte )( ( pixel & 0x000000FF ) >> 0 ),
							   ( byte )( ( pixel & 0x0000FF00 ) >> 8 ),
							   ( byte )( ( pixel & 0x00FF0000 ) >> 16 ) );

			return ( pixelColor );
		}

		/// <summary>
		/// Matches the Win32 POINT layout of two 32-bit integers, so GetCursorPos can fill it.
		/// </summary>
		struct POINT
		{
			public int X;
			public int Y;
		}

		#endregion	// Eye Drop Methods

		#region Data
		/// <summary>
		/// These cached bytes let the channel setters detect an unchanged value, which stops the
		/// update loop with EyeDropColor.
		/// </summary>
		private byte _EyeDropColorR;
		private byte _EyeDropColorG;
		private byte _EyeDropColorB;
		private bool m_HideRGBSlider;

		#endregion	// Data
	}
}
