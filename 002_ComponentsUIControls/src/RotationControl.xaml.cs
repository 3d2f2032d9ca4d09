/*
 * Code-behind for RotationControl that only loads its XAML-defined content through
 * InitializeComponent in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Controls
{
    /// <summary>
    /// RotationControl.xaml 的互動邏輯
    /// </summary>
    public partial class RotationControl : UserControl
    {
        public RotationControl()
        {
            InitializeComponent();
        }
    }
}
