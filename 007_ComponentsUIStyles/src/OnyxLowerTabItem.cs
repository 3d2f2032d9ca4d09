/*
 * Extends the tab item with flags for the Program and Preview rows, background selection and
 * shortcut focus, plus a list of integers, all as dependency properties. The static constructor
 * registers the properties and the default style key, and the instance constructor then gives each
 * tab its own empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace Components.UI.Styles
{
	public class OnyxLowerTabItem : OnyxTabItem
	{
		public static DependencyProperty IsProgramProperty;
		/// <summary>
		/// The registered default for SourcesList is null, so each instance sets its own new list
		/// here; as a local value it takes precedence over any style setter for that property.
		/// </summary>
		public OnyxLowerTabItem()
		{
			SourcesList = new List<int>();
		}

		static OnyxLowerTabItem()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(OnyxLowerTabItem), new FrameworkPropertyMetadata(typeof(OnyxLowerTabItem)));
			// A FormatException from any Register call is caught and ignored; the registrations
			// after the failing one are then skipped and their fields stay null.
			try
			{
				IsProgramProperty = DependencyProperty.Register("IsProgram", typeof(bool), typeof(OnyxLowerTabItem), new PropertyMetadata(false));
				IsPreviewProperty = DependencyProperty.Register("IsPreview", typeof(bool), typeof(OnyxLowerTabItem), new PropertyMetadata(false));
				SourcesListProperty = DependencyProperty.Register("SourcesList", typeof(List<int>), typeof(OnyxLowerTabItem), new PropertyMetadata(null));
				IsSelectedInBackgroundProperty = DependencyProperty.Register("IsSelectedInBackground", typeof(bool), typeof(OnyxLowerTabItem), new UIPropertyMetadata(false));
				// IsShortcutFocused is the only one of these flags that defaults to true;
				// IsProgram, IsPreview and IsSelectedInBackground start false.
				IsShortcutFocusedProperty = DependencyProperty.Register("IsShortcutFocused", typeof(bool), typeof(OnyxLowerTabItem), new PropertyMetadata(true));
			}
			catch (FormatException)
			{
			}
		}

		/// <summary>
		/// Is this tab input on the Program row?
		/// </summary>
		[Category("ZennoNia")]
		[Description("Is this tab input on the Program row?")]
		public bool IsProgram
		{
			get
			{ 
				return (bool)GetValue(IsProgramProperty); 
			}
			set 
			{
				SetValue(IsProgramProperty, value); 
			}
		}
		public static DependencyProperty IsPreviewProperty;

		/// <summary>
		/// Is this tab input on the Preview row?
		/// </summary>		
		[Category("ZennoNia")]
		[Description("Is this tab input on the Preview row?")]
		public bool IsPreview
		{
			get 
			{ 
				return (bool)GetValue(IsPreviewProperty); 
			}
			set 
			{
				SetValue(IsPreviewProperty, value); 
			}
		}
		public static DependencyProperty IsSelectedInBackgroundProperty;
		public bool IsSelectedInBackground
		{
			get
			{
				return (bool)GetValue(IsSelectedInBackgroundProperty);
			}
			set
			{
				SetValue(IsSelectedInBackgroundProperty, value);
			}
		}
		public static DependencyProperty SourcesListProperty;
		public List<int> SourcesList
		{
			get
			{
				return (List<int>)GetValue(SourcesListProperty); 
			}
			set
			{
				SetValue(SourcesListProperty, value);
			}		
		}

		public static DependencyProperty IsShortcutFocusedProperty;

		/// <summary>
		/// Does this tab have shortcuts focus?
		/// </summary>
		[Category("ZennoNia")]
		[Description("Does this tab have shortcuts focus?")]
		public bool IsShortcutFocused
		{
			get
			{
				return (bool)GetValue(IsShortcutFocusedProperty);
			}
			set
			{
				SetValue(IsShortcutFocusedProperty, value);
			}
		}
	}
}
