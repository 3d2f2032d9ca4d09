/*
 * Builds the control's XAML-defined content in its constructor through InitializeComponent; this
 * code-behind adds no fields, events or handlers of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Controls
{
    /// <summary>
    /// Interaction logic for EditGearControl.xaml
    /// </summary>
    public partial class EditGearControl : UserControl
    {
        //--------------------------------------------------------------------------
        // Constructor
        //--------------------------------------------------------------------------
        #region Constructor

        public EditGearControl()
        {
            InitializeComponent();
        }

        #endregion
    }
}
