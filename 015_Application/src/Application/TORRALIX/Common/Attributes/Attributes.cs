/*
 * Attribute types that mark fields and properties for settings, display names and key-based
 * bindings. `OutputBinding` checks its two `Type` arguments and creates both with their
 * parameterless constructors. It then builds the extraction function for its key once, at
 * construction.
 */
using Application.TORRALIX.Common.ValueConverters;
namespace Application.TORRALIX.Common.Attributes {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class BypassDataCollectionCheckAttribute : Attribute { }

    public class DisplayNameAttribute(string displayName) : Attribute {
        public readonly string DisplayName = displayName;
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class OutputBinding
        : Attribute {
        public readonly string Key;
        public readonly IValueConverter ValueConverter;
        public readonly Func<string, string> CustomExtractor;

        /// <summary>
        /// Throws `ArgumentException` when either type does not implement the expected interface;
        /// `Activator.CreateInstance` also requires a parameterless constructor.
        /// </summary>
        public OutputBinding(string key, Type valueExtractor, Type valueConverter) {
            this.Key = key;
            if (!typeof(IValueConverter).IsAssignableFrom(valueConverter)) {
                throw new ArgumentException("valueConverter");
            }

            this.ValueConverter = Activator.CreateInstance(valueConverter) as IValueConverter;

            if (!typeof(IValueExtractor).IsAssignableFrom(valueExtractor)) {
                throw new ArgumentException("valueExtractor");
            }
            // The extractor instance is used only to produce a function bound to `Key`, which is
            // cached on the attribute.
            this.CustomExtractor = (Activator.CreateInstance(valueExtractor) as IValueExtractor)!.ExtractionFunction(this.Key);
        }
    }

    public sealed class WriteOnlySettingsAttribute : Attribute { }
    public sealed class ReadOnlySettingsAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class InputBinding(string key) : Attribute {
        public readonly string Key = key;
    }

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class HandlerAttribute(string name) : Attribute {
        public readonly string MethodName = name;
    }
}
