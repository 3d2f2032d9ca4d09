/*
 * Provides a user control with two bindable string dependency properties, Label and Value, whose
 * CLR wrappers only forward to GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace Application.TORRALIX.DiscoveryService.UI.Views
{
    /// <summary>
    /// Interaction logic for LabelValueDisplayView.xaml
    /// </summary>
    public partial class LabelValueDisplayView : UserControl
    {
        public LabelValueDisplayView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// WPF bindings and styles write the dependency property directly, so logic placed in these
        /// accessors would be skipped.
        /// </summary>
        public string Label
        {
            get => (string)this.GetValue(LabelProperty);
            set => this.SetValue(LabelProperty, value);
        }

        public string Value
        {
            get => (string)this.GetValue(ValueProperty!);
            set => this.SetValue(ValueProperty!, value);
        }

        /// <summary>
        /// An unset Label shows the text "Default Label".
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            name: nameof(Label),
            propertyType: typeof(string),
            ownerType: typeof(LabelValueDisplayView),
            typeMetadata: new PropertyMetadata("Default Label"));

        /// <summary>
        /// Value starts as null, so the getter returns null until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            name: nameof(Value),
            propertyType: typeof(string),
            ownerType: typeof(LabelValueDisplayView),
            typeMetadata: new PropertyMetadata(null));
    }
}
