/*
 * Code-behind for ScaleControl that only loads its XAML-defined content through
 * InitializeComponent in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Controls
{
    /// <summary>
    /// ScaleControl.xaml 的互動邏輯
    /// </summary>
    public partial class ScaleControl : UserControl
    {
        public ScaleControl()
        {
            InitializeComponent();
        }
    }
}
