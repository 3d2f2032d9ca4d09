/*
 * Declares a button type that adds a numeric range (MinValue, MaxValue, Value), two brushes and an
 * error flag as dependency properties, so a template or binding can draw progress and an error
 * state. The static constructor registers each property once for the type and points the default
 * style key at this type, so WPF looks up a theme style keyed by OnyxButtonExtended. The class
 * holds no logic of its own; the properties only carry values for styles and bindings.
 */
using System.Windows;
using System.Windows.Media;

namespace Components.UI.Styles
{
    public class OnyxButtonExtended : OnyxButton
    {

        /// <summary>
        /// These fields are assigned in the static constructor rather than inline, and the runtime
        /// runs that constructor before the type is first used, so they are set before any wrapper
        /// property reads them.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty;
        public static readonly DependencyProperty MaxValueProperty;
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty ProgressBrushProperty;
        public static readonly DependencyProperty ErrorBrushProperty;
        public static readonly DependencyProperty IsErrorProperty;

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public Brush ProgressBrush
        {
            get { return (Brush)GetValue(ProgressBrushProperty); }
            set { SetValue(ProgressBrushProperty, value); }
        }

        public Brush ErrorBrush
        {
            get { return (Brush)GetValue(ErrorBrushProperty); }
            set { SetValue(ErrorBrushProperty, value); }
        }

        public bool IsError
        {
            get { return (bool)GetValue(IsErrorProperty); }
            set { SetValue(IsErrorProperty, value); }
        }

        static OnyxButtonExtended()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(OnyxButtonExtended), new FrameworkPropertyMetadata(typeof(OnyxButtonExtended)));
            MinValueProperty = DependencyProperty.Register("MinValue", typeof(double), typeof(OnyxButtonExtended), new UIPropertyMetadata(0.00));
            MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(OnyxButtonExtended), new UIPropertyMetadata(100.00));
            // Defaults are 0, 100 and 50, and no coercion or validation callback is registered, so
            // Value is stored exactly as given even outside MinValue..MaxValue, for example 150
            // with the defaults.
            ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(OnyxButtonExtended), new UIPropertyMetadata(50.00));
            ProgressBrushProperty = DependencyProperty.Register("ProgressBrush", typeof(Brush), typeof(OnyxButtonExtended), new UIPropertyMetadata(null));
            ErrorBrushProperty = DependencyProperty.Register("ErrorBrush", typeof(Brush), typeof(OnyxButtonExtended), new UIPropertyMetadata(null));
            IsErrorProperty = DependencyProperty.Register("IsError", typeof(bool), typeof(OnyxButtonExtended), new UIPropertyMetadata(false));
        }
    }
}
