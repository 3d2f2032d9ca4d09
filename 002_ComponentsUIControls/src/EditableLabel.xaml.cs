/*
 * Shows a header label that can switch into an in-place text box, and reports label clicks and
 * committed text changes. BeginLabelEdit starts a dispatcher timer. On its tick the current Text
 * is saved, IsEditing is set, the text box is focused with all its text selected, and the editing
 * handlers are attached. Enter, loss of keyboard focus or a press outside the box calls
 * EndLabelEdit, which detaches those handlers and raises TextChanged if Text has changed. No
 * handlers are attached at design time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel;

namespace Components.UI.Controls
{
	/// <summary>
	/// Interaction logic for EditableLabel.xaml
	/// </summary>
	public partial class EditableLabel : UserControl
	{
		//--------------------------------------------------------------------------
		// Constructor
		//--------------------------------------------------------------------------
		#region Constructor

		public EditableLabel()
		{
			// At design time Initialized is not handled, so the timer is never created and the
			// label stays inert.
			if(!DesignerProperties.GetIsInDesignMode(this))
			{
				Initialized += OnInitalized;
				Unloaded += OnUnloaded;
				Loaded += OnLoaded;
			}

			this.InitializeComponent();
		}

		#endregion


		//--------------------------------------------------------------------------
		// Methods
		//--------------------------------------------------------------------------
		#region Methods

		public void BeginLabelEdit()
		{
			// Needs the Initialized handler to have run, because that handler creates the timer.
			// Editing begins on the timer's first tick, so IsEditing stays false until then.
			if(IsEditing == false)
			{
				_DispatcherTimer.Tick += OnDispatcherTimerTick;
				_DispatcherTimer.Start();
			}
		}
		
		
		public void EndLabelEdit()
		{
			// IsEditing is cleared first, so a nested call made while this one runs returns at
			// once.
			if(IsEditing == true)
			{
				IsEditing = false;

				this.Edit_Textbox.PreviewKeyDown -= OnEditBoxKeyDown;
				this.Edit_Textbox.LostKeyboardFocus -= OnLostKeyboardFocus;
				this.Edit_Textbox.PreviewMouseLeftButtonDown -= OnTextboxPreviewMouseLeftButtonDown;
				
				ReleaseMouseCapture();

				// TextChanged fires at most once per edit, and only if Text differs from the value
				// saved when the edit began; editing "Gear" back to "Gear" raises nothing.
				if(TextChanged != null && _OldText != Text)
				{
					TextChanged(this, new DependencyPropertyChangedEventArgs(TextProperty, _OldText, Text));
				}
			}
		}
		
		
		private void OnInitalized(object sender, EventArgs e)
		{
			Initialized -= OnInitalized;

			this.Edit_Textbox.AllowDrop = false;

			// Created once and reused by every edit; its Tick handler is attached per edit and
			// removed on the tick itself.
			_DispatcherTimer = new DispatcherTimer();
			_DispatcherTimer.Interval = TimeSpan.FromMilliseconds(16); //16milliSeconds

			this.Header_Label.MouseLeftButtonDown += OnMouseLeftButtonDown;
		}


		private void OnDispatcherTimerTick(object sender, EventArgs e)
		{
			DispatcherTimer timer = sender as DispatcherTimer;

			if(timer != null)
			{
				// Stopping and detaching first makes the timer fire once per BeginLabelEdit. The
				// old text is saved before IsEditing changes, so EndLabelEdit can compare against
				// it.
				timer.Stop();
				timer.Tick -= OnDispatcherTimerTick;

				_OldText = Text;
				IsEditing = true;
				Keyboard.Focus(Edit_Textbox);
				Edit_Textbox.SelectAll();

				this.Edit_Textbox.PreviewKeyDown += OnEditBoxKeyDown;
				this.Edit_Textbox.LostKeyboardFocus += OnLostKeyboardFocus;
				this.Edit_Textbox.PreviewMouseLeftButtonDown += OnTextboxPreviewMouseLeftButtonDown;
			}
		}


		private void OnTextboxPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			TextBox textBox = sender as TextBox;
			Point mousePos = e.GetPosition(sender as IInputElement);

			if(textBox != null)
			{
				// The position is relative to the text box, so a press inside it has both
				// coordinates between zero and its rendered size; anything else counts as outside.
				if(mousePos.Y >= 0 && mousePos.Y <= textBox.RenderSize.Height && mousePos.X >= 0 && mousePos.X <= textBox.RenderSize.Width)
				{
					// Each character is treated as FontSize wide, so X = 30 with FontSize 12 gives
					// index 2. If the index falls inside the selection (start 0, length 5: 2 > 0
					// and 2 <= 5), Select(0, 0) clears the selection.
					int charIndex = (int)(e.GetPosition(textBox).X / textBox.FontSize);
					
					if(charIndex > textBox.SelectionStart && charIndex <= textBox.SelectionStart + textBox.SelectionLength)
					{
						textBox.Select(0, 0);
					}
				}
				else
				{
					// A press outside the box is marked handled and forwarded to the control's own
					// preview handler, then ends the edit.
					e.Handled = true;
					OnPreviewMouseLeftButtonDown(e);
					EndLabelEdit();
				}
			}
		}


		private void OnEditBoxKeyDown(object sender, KeyEventArgs e)
		{
			if(e.Key == Key.Enter)
			{
				e.Handled = true;
				EndLabelEdit();
			}
		}


		private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			EndLabelEdit();
		}

		
		private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Release and leave handlers exist only after a press, so Clicked needs a press and a
			// release without the pointer leaving in between.
			Header_Label.MouseLeave += OnMouseLeave;
			Header_Label.MouseLeftButtonUp += OnMouseLeftButtonUp;
		}


		private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			Header_Label.MouseLeave -= OnMouseLeave;
			Header_Label.MouseLeftButtonUp -= OnMouseLeftButtonUp;

			if(Clicked != null)
			{
				Clicked(this, e);
			}
		}


		private void OnMouseLeave(object sender, MouseEventArgs e)
		{
			Header_Label.MouseLeave -= OnMouseLeave;
			Header_Label.MouseLeftButtonUp -= OnMouseLeftButtonUp;
		}


		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Each pair removes before adding, so repeated Loaded events, or the subscription made
			// in OnInitalized, leave exactly one handler.
			Unloaded -= OnUnloaded;
			Unloaded += OnUnloaded;
			Header_Label.MouseLeftButtonDown -= OnMouseLeftButtonDown;
			Header_Label.MouseLeftButtonDown += OnMouseLeftButtonDown;
		}


		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			// The text box handlers are not removed here; EndLabelEdit removes them.
			Initialized -= OnInitalized;
			Unloaded -= OnUnloaded;
			Header_Label.MouseLeftButtonDown -= OnMouseLeftButtonDown;
			Header_Label.MouseLeave -= OnMouseLeave;
			Header_Label.MouseLeftButtonUp -= OnMouseLeftButtonUp;
			_DispatcherTimer.Tick -= OnDispatcherTimerTick;
		}

		#endregion


		//--------------------------------------------------------------------------
		// StaticConstructor
		//--------------------------------------------------------------------------
		#region StaticConstructor

		/// <summary>
		/// We register our Dependency Properties here
		/// </summary>
		static EditableLabel()
		{
			// Text defaults to the empty string, IsEditing to false, and both limits to
			// int.MaxValue.
			TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(EditableLabel), new UIPropertyMetadata(""));
			IsEditingProperty = DependencyProperty.Register("IsEditing", typeof(bool), typeof(EditableLabel), new UIPropertyMetadata(false));
			MaxCharactersProperty = DependencyProperty.Register("MaxCharacters", typeof(int), typeof(EditableLabel), new UIPropertyMetadata(int.MaxValue));
			MaxLinesProperty = DependencyProperty.Register("MaxLines", typeof(int), typeof(EditableLabel), new UIPropertyMetadata(int.MaxValue));
		}

		#endregion


		//--------------------------------------------------------------------------
		// Members
		//--------------------------------------------------------------------------
		#region Members

		public event DependencyPropertyChangedEventHandler TextChanged;
		public event MouseButtonEventHandler Clicked;

		public string Text
		{
			get
			{
				return (string)GetValue(TextProperty);
			}
			set
			{
				SetValue(TextProperty, value);
			}
		}
		
		
		public bool IsEditing
		{
			get
			{
				return (bool)GetValue(IsEditingProperty);
			}
			private set
			{
				SetValue(IsEditingProperty, value);
			}
		}

		
		public int MaxCharacters
		{
			get
			{
				return (int)GetValue(MaxCharactersProperty);
			}
			set
			{
				SetValue(MaxCharactersProperty, value);
			}
		}

		
		public int MaxLines
		{
			get
			{
				return (int)GetValue(MaxLinesProperty);
			}
			set
			{
				SetValue(MaxLinesProperty, value);
			}
		}

		
		public static readonly DependencyProperty MaxCharactersProperty;
		public static readonly DependencyProperty MaxLinesProperty;
		public static readonly DependencyProperty TextProperty;
		public static readonly DependencyProperty IsEditingProperty;
		private DispatcherTimer _DispatcherTimer;
		/// <summary>
		/// Text as it was when the current edit began; EndLabelEdit compares against it.
		/// </summary>
		private string _OldText = "";

		#endregion
	}
}
