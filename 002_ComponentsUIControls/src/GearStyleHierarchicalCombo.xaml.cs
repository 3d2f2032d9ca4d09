/*
 * A user control that wraps an inner hierarchical combo and adds a content style and a gear-colour
 * flag as dependency properties. Its selection settings and events pass straight through to that
 * combo. Outside design mode, once the control finishes initializing, a click on either of the two
 * buttons flips the checked state of the combo's toggle button.
 */
namespace Components.UI.Controls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

/// <summary>
/// Interaction logic for GearStyleHierarchicalCombo.xaml
/// </summary>
public partial class GearStyleHierarchicalCombo : UserControl {
//====================
public static readonly DependencyProperty ContentStyleProperty  =
    DependencyProperty.Register( "ContentStyle", typeof( Style ), typeof( GearStyleHierarchicalCombo ),
      new System.Windows.UIPropertyMetadata( null ) );

    public static readonly DependencyProperty ShowGearInBlueProperty  =
        DependencyProperty.Register( "ShowGearInBlue", typeof( bool ), typeof( GearStyleHierarchicalCombo ),
          new PropertyMetadata ( false ));

    //====================
    public GearStyleHierarchicalCombo() {
      if ( !DesignerProperties.GetIsInDesignMode( this ) ) {
        // Subscribed before InitializeComponent so the handler is already attached when
        // initialization completes and the named buttons exist.
        this.Initialized += this.OnControlInitialized;
      }
      InitializeComponent(); 
    }

    //--------------------
    private void OnControlInitialized( object sender, EventArgs e ) {
      OnyxButton_Alternate.Click += this.ToggleButton_CheckChanged;
      OnyxButton_Blue.Click += ToggleButton_CheckChanged;
    }

    //--------------------
    private void ToggleButton_CheckChanged( object sender, RoutedEventArgs e ) {
      // GetValueOrDefault treats a null (indeterminate) state as false, so null becomes checked,
      // just as unchecked does.
      Combo.TheToggleButton.IsChecked = !Combo.TheToggleButton.IsChecked.GetValueOrDefault();
    }

    //--------------------
    public event EventHandler IsPopupOpenedChanged {
      // Handlers are added to and removed from the inner combo itself, so that combo raises them
      // with its own sender and arguments.
      add     { combo.IsPopupOpenedChanged += value; }
      remove  { combo.IsPopupOpenedChanged -= value; }
    }

    //--------------------
    public event EventHandler SelectedItemChanged {
      add     { combo.SelectedItemChanged  += value; }
      remove  { combo.SelectedItemChanged  -= value; }
    }

    //--------------------
    public event EventHandler ChecksChanged {
      add     { combo.ChecksChanged  += value; }
      remove  { combo.ChecksChanged  -= value; }
    }

    //--------------------
    public bool AllowDeselect {
      get  { return Combo.AllowDeselect; }
      set  { Combo.AllowDeselect = value; }
    }

    //--------------------
    public bool MultiSelection {
      get  { return Combo.MultiSelection; }
      set  { Combo.MultiSelection = value; }
    }

    //--------------------
    public bool ShowGearInBlue
    {
        get { return (bool)GetValue( ShowGearInBlueProperty ); }
        set { SetValue( ShowGearInBlueProperty, value ); }
    }

    //--------------------
    public HierarchicalCombo Combo {
      // Gives direct access to the inner combo; the AllowDeselect and MultiSelection wrappers read
      // and write through it.
      get  { return this.combo; }
    }

    //--------------------
    public Style ContentStyle {
      get  { return (Style)GetValue( ContentStyleProperty ); }
      set  { SetValue( ContentStyleProperty, value ); }
    }
}
