/*
 * Carries whether the slider's value changed when editing finished.
 */
namespace Components.UI.Controls
{
public class TextSliderFinishedEditingEventArgs : System.EventArgs
{
public bool ValueChanged;
public TextSliderFinishedEditingEventArgs(bool valueChanged)
{
ValueChanged = valueChanged;
}
}
}
