/*
 * A swatch colour picker. Radio buttons in ColorRadios carry their colours as Background brushes.
 * Checking one copies that brush into ColorPicked, closes the swatch popup and raises
 * ColorSelected. ForceSelection checks the button matching a brush while its Checked handler is
 * detached, so restoring a session raises no selection events. ClearSelection unchecks every
 * button. Both brush properties are dependency properties with the same default value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Application.TORRALIX.Router;

/// <summary>
/// Interaction logic for ColorPicker.xaml
/// </summary>
public partial class ColorPicker : UserControl
{
    /// <summary>
    /// The property is registered as ToggleBackgroundColor, not under the field's name. XAML and
    /// bindings must use the registered name.
    /// </summary>
    public static readonly DependencyProperty ToggleBackgroundColorSourceProperty = DependencyProperty.Register("ToggleBackgroundColor", typeof(Brush), typeof(ColorPicker), new PropertyMetadata(new BrushConverter().ConvertFrom("#FF3C3C3D")));
    public static readonly DependencyProperty ColorPickedProperty = DependencyProperty.Register("ColorPicked", typeof(Brush), typeof(ColorPicker), new PropertyMetadata(new BrushConverter().ConvertFrom("#FF3C3C3D")));

    public ColorPicker()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Gets or sets colour property for toggle button
    /// </summary>
    public Brush ToggleBackgroundColor
    {
        get
        {
            return (Brush)GetValue(ToggleBackgroundColorSourceProperty);
        }
        set
        {
            SetValue(ToggleBackgroundColorSourceProperty, value);
        }
    }

    /// <summary>
    /// Gets or sets the colour that has been selected in the picker.
    /// </summary>
    public Brush ColorPicked
    {
        get => (Brush)GetValue(ColorPickedProperty);
        set => SetValue(ColorPickedProperty, value);
    }

    public void ClearSelection()
    {
        // Assumes every child of ColorRadios is a RadioButton. Unchecking does not fire Checked,
        // so no ColorSelected is raised.
        foreach (var radioButton in ColorRadios.Children)
        {
            (radioButton as RadioButton).IsChecked = false;
        }
    }

    /// <summary>
    /// Force a selection without raising the selection handlers. Mainly used for session restoration.
    /// </summary>
    public void ForceSelection(Brush brush)
    {
        if (brush == null)
        {
            ClearSelection();
            return;
        }

        foreach (RadioButton radioButton in ColorRadios.Children)
        {
            radioButton.Checked -= RadioButton_Checked;
            // Matches by Color value, so a distinct brush instance with an equal colour still
            // selects its swatch. Both the button background and the given brush must be
            // SolidColorBrush.
            radioButton.IsChecked = (radioButton.Background as SolidColorBrush).Color == (brush as SolidColorBrush).Color;
            radioButton.Checked += RadioButton_Checked;
        }
    }

    public event System.EventHandler ColorSelected;

    private void RadioButton_Checked(object sender, RoutedEventArgs e)
    {
        var rb = sender as RadioButton;

        if (rb != null)
        {
            ColorPicked = rb.Background;

            ClosePicker();

            ColorSelected?.Invoke(this, e);
        }
    }

    private void ClosePicker()
    {
        ColorPickerSwatchesPopup.IsOpen = false;
    }

    public event System.EventHandler ColorPickerSwatchPopupOpened;

    private void ColorPickerSwatchesPopup_Opened(object sender, System.EventArgs e)
    {
        // Forwards the popup's Opened event with this control as sender.
        if (ColorPickerSwatchPopupOpened != null)
            ColorPickerSwatchPopupOpened(this, e);
    }
}
