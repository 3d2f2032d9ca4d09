/*
 * Base view-model for router inputs, outputs and presets. It holds index, label and selection,
 * plus text styling: font size, weight, style, underline and colours. Check-box style flags drive
 * the styling properties: a size flag set to true sets FontSize to 12, 16 or 20, and the bold,
 * italic and underline flags set FontWeight, FontStyle and TextDecorationCollection. Every setter
 * notifies through NotifyPropertyChanged only when its value changes. Derived constructors write
 * the protected fields directly, so initial values raise no notifications.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Application.TORRALIX.Router
{
    public class RouterBaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The attribute targets the event's backing field, keeping subscribed handlers out of
        /// formatter-based serialization.
        /// </summary>
        [field: NonSerialized] public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so derived constructors can set initial values without raising
        /// PropertyChanged.
        /// </summary>
        protected int _index;
        protected string _label = string.Empty;
        protected bool _isSelected;
        protected FontWeight _fontWeight = FontWeights.Normal;
        protected FontStyle _fontStyle = FontStyles.Normal;
        /// <summary>
        /// 16 matches the medium size, which is the only size flag checked by default.
        /// </summary>
        protected double _fontSize = 16;

        protected bool _isBoldChecked;
        protected bool _isFontStyleItalic;
        protected bool _isTextDecorationUnderline;
        protected TextDecorationCollection _textDecorations;
        protected bool _isFontSmallSizeChecked = false;
        protected bool _isFontMediumSizeChecked = true;
        protected bool _isFontLargeSizeChecked = false;

        /// <summary>
        /// Brushes are parsed from ARGB hex strings for each instance, so models never share brush
        /// objects.
        /// </summary>
        protected Brush _foregroundColor = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFc8c8c8");
        protected Brush _backgroundColor = (SolidColorBrush)new BrushConverter().ConvertFromString("#FF292929");

        public int Index { get { return _index; } set
            {
                if (_index == value) return; _index = value; NotifyPropertyChanged(nameof(Index));
            }
        }

        public string Label { get { return _label; } set
            {
                if (_label == value) return; _label = value; NotifyPropertyChanged(nameof(Label));
            }
        }

        public bool IsSelected { get { return _isSelected; } set
            {
                if (_isSelected == value) return; _isSelected = value; NotifyPropertyChanged(nameof(IsSelected));
            }
        }

        public double FontSize { get { return _fontSize; } set
            {
                if (value != _fontSize) { _fontSize = value; NotifyPropertyChanged(nameof(FontSize)); }
            }
        }

        public bool IsFontSmallSizeChecked
        {
            get { return _isFontSmallSizeChecked; }
            set
            {
                if (value != _isFontSmallSizeChecked) { _isFontSmallSizeChecked = value; NotifyPropertyChanged(nameof(IsFontSmallSizeChecked)); }
                // Only true changes the size. Setting the flag to false leaves FontSize as it was,
                // and setting one size flag does not clear the other two.
                if (value == true) FontSize = 12;
            }
        }
        public bool IsFontMediumSizeChecked
        {
            get { return _isFontMediumSizeChecked; }
            set
            {
                if (value != _isFontMediumSizeChecked) { _isFontMediumSizeChecked = value; NotifyPropertyChanged(nameof(IsFontMediumSizeChecked)); }
                if (value == true) FontSize = 16;
            }
        }
        public bool IsFontLargeSizeChecked
        {
            get { return _isFontLargeSizeChecked; }
            set
            {
                if (value != _isFontLargeSizeChecked) { _isFontLargeSizeChecked = value; NotifyPropertyChanged(nameof(IsFontLargeSizeChecked)); }
                if (value == true) FontSize = 20;
            }
        }

        public FontWeight FontWeight { get { return _fontWeight; } set
            {
                if (value != _fontWeight) { _fontWeight = value; NotifyPropertyChanged(nameof(FontWeight)); }
            }
        }

        public bool IsBoldChecked
        {
            get { return _isBoldChecked; }
            set
            {
                if (value != _isBoldChecked) { _isBoldChecked = value; NotifyPropertyChanged(nameof(IsBoldChecked)); }
                // Unlike the size flags, this applies both ways: false sets Normal. It runs even
                // when the flag is unchanged, which is harmless because the FontWeight setter
                // ignores an equal value.
                FontWeight = value ? FontWeights.Bold : FontWeights.Normal;
            }
        }

        public FontStyle FontStyle { get { return _fontStyle; } set
            {
                if (value != _fontStyle) { _fontStyle = value; NotifyPropertyChanged(nameof(FontStyle)); }
            }
        }

        public bool IsFontStyleItalic
        {
            get { return _isFontStyleItalic; }
            set
            {
                if (value != _isFontStyleItalic) { _isFontStyleItalic = value; NotifyPropertyChanged(nameof(IsFontStyleItalic)); }
                // Maps true to Italic and false to Normal, following the same pattern as bold.
                FontStyle = value ? FontStyles.Italic : FontStyles.Normal;
            }
        }

        public TextDecorationCollection TextDecorationCollection { get { return _textDecorations; } set
            {
                if (value != _textDecorations) { _textDecorations = value; NotifyPropertyChanged(nameof(TextDecorationCollection)); }
            }
        }
        public bool IsTextDecorationUnderline
        {
            get { return _isTextDecorationUnderline; }
            set
            {
                if (value != _isTextDecorationUnderline) { _isTextDecorationUnderline = value; NotifyPropertyChanged(nameof(IsTextDecorationUnderline)); }
                // Clearing the flag sets the decorations to null, not to an empty collection.
                TextDecorationCollection = value ? TextDecorations.Underline : null;

            }
        }

        public Brush BackgroundColor { get { return _backgroundColor; } set
            {
                if (value != _backgroundColor) { _backgroundColor = value; NotifyPropertyChanged(nameof(BackgroundColor)); }
            }
        }

        public Brush ForegroundColor { get { return _foregroundColor; } set
            {
                if (value != _foregroundColor) { _foregroundColor = value; NotifyPropertyChanged(nameof(ForegroundColor)); }
            }
        }

        protected void NotifyPropertyChanged(string info)
        {
            // With no subscribers, the null-conditional call makes this a no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }
    }
}
