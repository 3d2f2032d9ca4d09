/*
 * A UserControl with a bool Enabled dependency property that defaults to true. Its change callback
 * and Initialized handler contain no statements, so setting Enabled only stores the value. Outside
 * the designer the control subscribes to Initialized and Unloaded, and the first Unloaded detaches
 * both handlers.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Components.UI.Controls
{
    /// <summary>
    /// Interaction logic for XDPopupPositioner.xaml
    /// </summary>
    public partial class XDPopupPositioner : UserControl
    {
        #region Dependency Properties

        public static readonly DependencyProperty EnabledProperty =
                DependencyProperty.Register("Enabled", typeof(bool), typeof(XDPopupPositioner), 
                    new UIPropertyMetadata(true, EnabledStateChanged));
        #endregion

        #region CLR Properties

        public bool Enabled
        {
            get { return (bool)GetValue(EnabledProperty); }
            set { SetValue(EnabledProperty, value); }
        }

        #endregion

        public XDPopupPositioner()
        {
            if (DesignerProperties.GetIsInDesignMode(this) == false)
            {
                // Subscribed before InitializeComponent so the handler is already attached when
                // loading the XAML raises Initialized.
                Initialized += OnInitialized;
                Unloaded += OnUnloaded;
            }

            InitializeComponent();
        }

        //////////////////////////////////////////////////////////////////////////
        #region Event Handlers

        public static void EnabledStateChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void OnInitialized(object sender, EventArgs e)
        {
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Handlers are added only in the constructor, so after the first unload neither runs
            // again for this instance.
            Initialized -= OnInitialized;
            Unloaded -= OnUnloaded;
        }

        #endregion
    }
}
