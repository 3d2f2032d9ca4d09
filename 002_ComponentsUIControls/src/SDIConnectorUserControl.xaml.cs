using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Controls
{
    /// <summary>
    /// Interaction logic for SDIConnectorUserControl.xaml
    /// </summary>
    public partial class SDIConnectorUserControl : UserControl
    {

        public SDIConnectorUserControl()
        {
            // Bindings in this control's own XAML resolve against its own properties because the
            // DataContext is the control itself. This also replaces any DataContext a parent would
            // pass down, so a consumer must bind the properties with an explicit source.
            this.DataContext = this;

            // The DataContext is set before InitializeComponent, so bindings created while the
            // XAML loads already see the control.
            InitializeComponent();
        }

        /// <summary>
        /// Text displayed inside of connector
        /// </summary>
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }
        /// <summary>
        /// Defaults to an empty string, so the Label getter never returns null unless null is set
        /// explicitly.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(SDIConnectorUserControl),
                                        new PropertyMetadata(string.Empty));

        /// <summary>
        /// Sets the background color to match a reference and sets the foreground to advanced
        /// </summary>
        public bool IsReference
        {
            get { return (bool)GetValue(IsReferenceProperty); }
            set { SetValue(IsReferenceProperty, value); }
        }
        /// <summary>
        /// All flag properties default to false, so an unconfigured connector shows the plain
        /// state.
        /// </summary>
        public static readonly DependencyProperty IsReferenceProperty =
            DependencyProperty.Register("IsReference", typeof(bool), typeof(SDIConnectorUserControl),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Sets the opacity of the reference symbol is not in use
        /// </summary>
        public bool ReferenceInUse
        {
            get { return (bool)GetValue(ReferenceInUseProperty); }
            set { SetValue(ReferenceInUseProperty, value); }
        }
        public static readonly DependencyProperty ReferenceInUseProperty =
            DependencyProperty.Register("ReferenceInUse", typeof(bool), typeof(SDIConnectorUserControl),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Sets the background to be dark - more of a black background
        /// </summary>
        public bool IsOutput
        {
            get { return (bool)GetValue(IsOutputProperty); }
            set { SetValue(IsOutputProperty, value); }
        }
        public static readonly DependencyProperty IsOutputProperty =
            DependencyProperty.Register("IsOutput", typeof(bool), typeof(SDIConnectorUserControl),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Registered like the other flags, but this file attaches no behaviour to it; any visual
        /// effect comes from the XAML bindings.
        /// </summary>
        public bool IsHDLimited
        {
            get { return (bool)GetValue(IsHDLimitedProperty); }
            set { SetValue(IsHDLimitedProperty, value); }
        }
        public static readonly DependencyProperty IsHDLimitedProperty =
            DependencyProperty.Register("IsHDLimited", typeof(bool), typeof(SDIConnectorUserControl),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Sets the opacity to look more transparent - designed for HD use cases
        /// </summary>
        public bool IsHDOnly
        {
            get { return (bool)GetValue(IsHDOnlyProperty); }
            set { SetValue(IsHDOnlyProperty, value); }
        }
        public static readonly DependencyProperty IsHDOnlyProperty =
            DependencyProperty.Register("IsHDOnly", typeof(bool), typeof(SDIConnectorUserControl),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Sets the opacity to look more transparent - does ot have a leadin line
        /// </summary>
        public bool IsUnused
        {
            get { return (bool)GetValue(IsUnusedProperty); }
            set { SetValue(IsUnusedProperty, value); }
        }
        public static readonly DependencyProperty IsUnusedProperty =
            DependencyProperty.Register("IsUnused", typeof(bool), typeof(SDIConnectorUserControl),
                                        new PropertyMetadata(false));
    }

}
