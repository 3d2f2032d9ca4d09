using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Components.UI.Controls
{
	/// <summary>
	/// Text box that holds the mouse capture while editing, so a click elsewhere ends the edit.
	/// Enter and Tab keep the text, and Escape restores the text from when editing began.
	/// </summary>
	public class ClickAwayTextBox : TextBox, ICommandSource
	{
		#region ICommandSource Members

		[System.ComponentModel.BindableAttribute( true ), System.ComponentModel.CategoryAttribute( "Action" )]
		[Localizability( LocalizationCategory.NeverLocalize )]
		public ICommand? Command
		{
			get
			{
				return ( ICommand )GetValue( CommandProperty );
			}
			set
			{
				SetValue( CommandProperty, value );
			}
		}

		[System.ComponentModel.BindableAttribute( true ), System.ComponentModel.CategoryAttribute( "Action" )]
		[Localizability( LocalizationCategory.NeverLocalize )]
		public Object? CommandParameter
		{
			get
			{
				return GetValue( CommandParameterProperty );
			}
			set
			{
				SetValue( CommandParameterProperty, value );
			}
		}

		/// <summary>
		/// CommandTarget
		/// </summary>
		[System.ComponentModel.BindableAttribute( true ), System.ComponentModel.CategoryAttribute( "Action" )]
		public IInputElement? CommandTarget
		{
			get
			{
				return ( IInputElement )GetValue( CommandTargetProperty );
			}
			set
			{
				SetValue( CommandTargetProperty, value );
			}
		}

		#endregion

		static ClickAwayTextBox()
		{
			CommandProperty = DependencyProperty.Register( "Command", typeof( ICommand ), typeof( ClickAwayTextBox ), new PropertyMetadata( ( ICommand )null ) );
			CommandParameterProperty = DependencyProperty.Register( "CommandParameter", typeof( Object ), typeof( ClickAwayTextBox ), new PropertyMetadata( ( Object )null ) );
			CommandTargetProperty = DependencyProperty.Register( "CommandTarget", typeof( IInputElement ), typeof( ClickAwayTextBox ), new PropertyMetadata( ( IInputElement )null ) );

			DefaultStyleKeyProperty.OverrideMetadata( typeof( ClickAwayTextBox ), new FrameworkPropertyMetadata( typeof( ClickAwayTextBox ) ) );
		}

		public ClickAwayTextBox()
		{
			// Subscribe to the preview mouse events so that we can capture the mouse if entering the cell.
			PreviewMouseUp += ClickAwayTextBox_PreviewMouseUp;
			PreviewMouseDown += ClickAwayTextBox_PreviewMouseDown;

			PreviewKeyDown += ClickAwayTextBox_PreviewKeyDown;

			MouseDown += ClickAwayTextBox_MouseDown;
			MouseUp += ClickAwayTextBox_MouseUp;

			GotFocus += OnGotFocus;
			LostFocus += OnLostFocus;

			IsEnabled = true;

			TextChanged += ClickAwayTextBox_TextChanged;
		}

		private void ClickAwayTextBox_MouseUp( object sender, MouseButtonEventArgs e )
		{
			RegainMouseCapture();
		}

		private void ClickAwayTextBox_MouseDown( object sender, MouseButtonEventArgs e )
		{
		}

		private void ClickAwayTextBox_TextChanged( object sender, TextChangedEventArgs e )
		{
			// Once the text starts to change we "sink" the focus so that the name doesn't change on us?
			if ( IsFocused )
			{
				// SubTree capture sends clicks outside the box here too, so PreviewMouseUp can end
				// the edit.
				Mouse.Capture( this, CaptureMode.SubTree );
			}
		}

		private void ClickAwayTextBox_PreviewKeyDown( object sender, KeyEventArgs e )
		{
			// Key.Return and Key.Enter are the same value. Marking the key handled stops Tab from
			// moving focus on its own, because ExitTextBox picks the focus target instead.
			if ( ( e.Key == Key.Return ) ||
				( e.Key == Key.Enter ) ||
				( e.Key == Key.Tab ) )
			{
				ExitTextBox( false );
				e.Handled = true;
			}
			else if ( e.Key == Key.Escape )
			{
				ExitTextBox( true );
				e.Handled = true;
			}
		}

		private void ClickAwayTextBox_PreviewMouseDown( object sender, MouseButtonEventArgs e )
		{
		}

		private void ClickAwayTextBox_PreviewMouseUp( object sender, MouseButtonEventArgs e )
		{
			// Without capture, a mouse up means the user clicked into the box from outside an
			// edit.
			if ( this != Mouse.Captured )
			{
				EnterTextBox();

				// Don't let it process the event as we are causing the textbox to gain focus via code
				// (and therefore we don't wan't it to also handle the event and deal with the pending focus to left or right cells).
				e.Handled = true;
			}
			else
			{
				// We already captured the mouse, but we should make sure that the mouse is actually within the text box - because
				// if it's not then we are actually this cell is the pending focus cell and we should simply exit the cell and let
				// it deal with the focus gain/loss, etc... as it already does.
				if ( !IsMouseReallyOver() )
				{
					ExitTextBox( false );

					// Don't let it process the event as we are causing the textbox to gain focus via code
					// (and therefore we don't wan't it to also handle the event and deal with the pending focus to left or right cells).
					e.Handled = true;
				}
				else
				{
					RegainMouseCapture();
				}
			}
		}

		private void EnterTextBox()
		{
			// RegainMouseCapture only recaptures while this flag is set, so a pending timer does
			// nothing after an exit.
			m_IsEntered = true;
			// We're entering the textbox - from another cell - we must ensure that we gain the mouse so that the other cell does not get it back!
			Mouse.Capture( this, CaptureMode.SubTree );
			// This is the snapshot that Escape restores and that WasTextChanged is compared
			// against.
			m_EscapeString = Text;
			WasTextChanged = false;

			Focus();
			SelectAll();
		}

		private void ExitTextBox( bool cancel )
		{
			m_IsEntered = false;
			if ( cancel )
			{
				Text = m_EscapeString;
			}

			// Culture-sensitive comparison against the snapshot. After Escape the text has just
			// been restored, so this normally reports no change.
			WasTextChanged = string.Compare( Text, m_EscapeString ) != 0;

			// Capture is released before focus moves, or the capture would keep taking clicks
			// meant for the new focus.
			Mouse.Capture( this, CaptureMode.None );

			// Explicitly set the focus to the parent (because sometimes it will actually be focusing itself)!
			FrameworkElement? focusElement = (FrameworkElement)Parent;
			// Walks logical parents up to the first focusable one. If none is found, null is
			// passed and the scope's focused element is cleared.
			while ( focusElement != null )
			{
				if ( focusElement.Focusable )
				{
					break;
				}

				focusElement = ( FrameworkElement )focusElement.Parent;
			}

			FocusManager.SetFocusedElement( FocusManager.GetFocusScope( this ), focusElement );
		}

		protected void OnGotFocus( object sender, RoutedEventArgs e )
		{
			// While captured, regaining focus must not retake the snapshot or reselect, or Escape
			// would restore the wrong text.
			if ( this != Mouse.Captured )
			{
				EnterTextBox();
			}
		}

		protected void OnLostFocus( object sender, RoutedEventArgs e )
		{
			ProcessLostFocus( true );
		}

		private void ProcessLostFocus( bool next )
		{
			// FinishedEditing is raised before the command runs. Every shown call passes true, so
			// the direction is Next.
			if ( FinishedEditing != null )
				if ( next )
				{
					FinishedEditing( this, new FinishedEditingEventArgs( FocusNavigationDirection.Next ) );

				}
				else
				{
					FinishedEditing( this, new FinishedEditingEventArgs( FocusNavigationDirection.Previous ) );
				}

			// Commit the edit by firing the command
			ICommand? command = Command;
			Object? commandParameter = CommandParameter;
			IInputElement? commandTarget = CommandTarget;
			RoutedCommand? routed = command as RoutedCommand;
			// A RoutedCommand is routed through CommandTarget. Other commands get only the
			// parameter. If CanExecute is false, nothing runs.
			if ( routed != null && routed.CanExecute( commandParameter, commandTarget ) )
			{
				routed.Execute( commandParameter, commandTarget );
			}
			else if ( command != null && command.CanExecute( commandParameter ) )
			{
				command.Execute( commandParameter );
			}

		}

		private bool IsMouseReallyOver()
		{
			// The position is relative to this box, and the edges count as inside.
			Point mousePoint = MouseUtilities.GetMousePosition( this );
			if ( ( mousePoint.X < 0.0 ) || ( mousePoint.Y < 0.0 ) )
			{
				return false;
			}

			if ( ( mousePoint.X > ActualWidth ) || ( mousePoint.Y > ActualHeight ) )
			{
				return false;
			}

			return true;
		}

		private void RegainMouseCapture()
		{
			// we delay the recapturing of the mouse (if the textbox is active that is
			// so that we don't recapture the mouse BEFORE the other cell in it's mouse down
			// processing determines that it CANNOT capture the mouse
			DispatcherTimer captureTimer = new DispatcherTimer( DispatcherPriority.Background )
			{
				Interval = TimeSpan.FromMilliseconds( 100 )
			};
			captureTimer.Tick += ( captureTimerSender, args ) =>
			{
				// note: we do not check the x and y positions of the mouse since they have already been checked
				if ( m_IsEntered )
				{
					Mouse.Capture( this, CaptureMode.SubTree );
				}

				DispatcherTimer? timer = (DispatcherTimer?)captureTimerSender;
				timer?.Stop();
			};
			captureTimer.Start();
		}

		#region Methods

		public bool WasTextChanged { get; set; } = false;

		[DllImport( "user32", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true )]
		internal static extern nint SetFocus(
			nint hwnd   // handle to window or control
		);

		#endregion

		#region Events

		public event EventHandler<FinishedEditingEventArgs>? FinishedEditing;

		#endregion

		#region Fields

		public static readonly DependencyProperty CommandProperty;
		public static readonly DependencyProperty CommandParameterProperty;
		public static readonly DependencyProperty CommandTargetProperty;

		private string? m_EscapeString;

		private bool m_IsEntered = false;

		#endregion
	}
}
