/*
 * Attributes that tie properties to string keys: InputBinding and OutputBinding carry a key,
 * HandlerAttribute carries a method name, and the two settings attributes carry nothing.
 * OutputBinding resolves its helpers once, when the attribute is constructed, turning the given
 * types into a converter instance and a key-bound extraction function.
 */
using System.Diagnostics.CodeAnalysis;

using Application.TORRALIX.Common.ValueConverters;

namespace Application.TORRALIX.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class OutputBinding : Attribute
    {
        public readonly string Key;
        public readonly IValueConverter ValueConverter;
        public readonly Func<string, string> CustomExtractor;

        /// <summary>
        /// Both types must implement their interface and need a parameterless constructor for
        /// Activator. A type that fails the check throws ArgumentException with the parameter name
        /// as its message, and the converter is checked first.
        /// </summary>
        public OutputBinding(string key, Type valueExtractor, Type valueConverter)
        {
            Key = key;
            if (!typeof(IValueConverter).IsAssignableFrom(valueConverter)) throw new ArgumentException(nameof(valueConverter));
            ValueConverter = (Activator.CreateInstance(valueConverter) as IValueConverter)!;
            if (!typeof(IValueExtractor).IsAssignableFrom(valueExtractor)) throw new ArgumentException(nameof(valueExtractor));
            // Key must already be assigned here, because the extractor builds its function from
            // it.
            CustomExtractor = ((Activator.CreateInstance(valueExtractor) as IValueExtractor)!).ExtractionFunction(Key);
        }
    }

    public sealed class WriteOnlySettingsAttribute : Attribute { public WriteOnlySettingsAttribute() { } }

    public sealed class ReadOnlySettingsAttribute : Attribute { public ReadOnlySettingsAttribute() { } }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class InputBinding : Attribute
    {
        public readonly string Key;

        public InputBinding(string key) { Key = key; }
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class HandlerAttribute : Attribute
    {
        public readonly string MethodName;
        public HandlerAttribute(string name) { MethodName = name; }
    }
}
