using System.Windows.Controls;

namespace Components.UI.Styles
{
    /// <summary>
    /// The suite's push button; it takes the look of the Button style in the merged Brushes-Shared dictionary.
    /// </summary>
    public class OnyxButton : Button
    {
    }
}
