using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Components.UI.Styles
{
    /// <summary>
    /// Toggle button whose on, rollover and off colours, border and corners default to application
    /// brush resources. No default style key is set here, so style lookup keeps the key inherited
    /// from ToggleButton.
    /// </summary>
    public class OnyxToggleButton : ToggleButton
    {
        /// <summary>
        /// Every brush default below is read from Application.Current resources. An application
        /// holding these keys must therefore exist before this type is first touched, or the type
        /// initializer fails and the type stays unusable. The brushes are read only once, so later
        /// resource changes never reach the defaults.
        /// </summary>
        static OnyxToggleButton()
        {
            // Anchor Point Brush
            ButtonStrokeColorProperty = DependencyProperty.Register("ButtonStrokeColor", typeof(Brush), typeof(OnyxToggleButton), new PropertyMetadata((Brush)Application.Current.FindResource("UIBorderBrush")));
            // Stroke width is a whole number of units, 1 by default.
            ButtonStrokeWidthProperty = DependencyProperty.Register("ButtonStrokeWidth", typeof(int), typeof(OnyxToggleButton), new PropertyMetadata(1));
            CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(OnyxToggleButton), new UIPropertyMetadata(new CornerRadius(0)));
            OnColorProperty = DependencyProperty.Register("OnColor", typeof(Brush), typeof(OnyxToggleButton), new UIPropertyMetadata((Brush)Application.Current.FindResource("UIButtonONBrush")));
            RoColorProperty = DependencyProperty.Register("RoColor", typeof(Brush), typeof(OnyxToggleButton), new UIPropertyMetadata((Brush)Application.Current.FindResource("UIButtonHIBrush")));
            OffColorProperty = DependencyProperty.Register("OffColor", typeof(Brush), typeof(OnyxToggleButton), new UIPropertyMetadata((Brush)Application.Current.FindResource("UIButtonBrush")));
            IsExtSrcBlackProperty = DependencyProperty.Register("IsExtSrcBlack", typeof(bool), typeof(OnyxToggleButton), new PropertyMetadata(false));

            // Default Brush
            BackgroundProperty.OverrideMetadata(typeof(OnyxToggleButton), new FrameworkPropertyMetadata((Brush)Application.Current.FindResource("UIButtonBrush")));
            BorderBrushProperty.OverrideMetadata(typeof(OnyxToggleButton), new FrameworkPropertyMetadata((Brush)Application.Current.FindResource("UIBorderBrush")));
        }

        public OnyxToggleButton()
            : base()
        {
            Initialized += new EventHandler(OnInitialized);
        }

        private void OnInitialized(object sender, EventArgs e)
        {
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method, so this handler runs at most once per button.
            Initialized -= new EventHandler(OnInitialized); 
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Set this brush to override the current effects ON color.
        /// </summary>
        public Brush OnColor
        {
            get { return (Brush)GetValue(OnColorProperty); }
            set { SetValue(OnColorProperty, value); }
        }

        /// <summary>
        /// Set this brush to override the current effects RO color.
        /// </summary>
        public Brush RoColor
        {
            get { return (Brush)GetValue(RoColorProperty); }
            set { SetValue(RoColorProperty, value); }
        }

        /// <summary>
        /// Set this brush to override the current effects OFF color.
        /// </summary>
        public Brush OffColor
        {
            get { return (Brush)GetValue(OffColorProperty); }
            set { SetValue(OffColorProperty, value); }
        }

        /// <summary>
        /// If the External Source Text color is the same as the Program Source color. Set this to true otherwise the External source text will blend into the button background.
        /// </summary>
        public bool IsExtSrcBlack
        {
            get { return (bool)GetValue(IsExtSrcBlackProperty); }
            set { SetValue(IsExtSrcBlackProperty, value); }
        }

        /// <summary>
        /// Override the Thickness for the anchor point button corners
        /// </summary>
        public int ButtonStrokeWidth
        {
            get { return (int)GetValue(ButtonStrokeWidthProperty); }
            set { SetValue(ButtonStrokeWidthProperty, value); }
        }

        /// <summary>
        /// Override the Brush for the anchor point button corners
        /// </summary>
        public Brush ButtonStrokeColor
        {
            get { return (Brush)GetValue(ButtonStrokeColorProperty); }
            set { SetValue(ButtonStrokeColorProperty, value); }
        }

        public static readonly DependencyProperty ButtonStrokeColorProperty;
        public static readonly DependencyProperty ButtonStrokeWidthProperty;

        public static readonly DependencyProperty CornerRadiusProperty;

        public static readonly DependencyProperty OnColorProperty;
        public static readonly DependencyProperty RoColorProperty;
        public static readonly DependencyProperty OffColorProperty;
        public static readonly DependencyProperty IsExtSrcBlackProperty;
    }
}
