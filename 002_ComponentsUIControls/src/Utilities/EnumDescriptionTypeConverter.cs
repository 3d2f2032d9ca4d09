/*
 * Converts an enum value to the text of its DescriptionAttribute when the target is string, and
 * falls back to the value's ToString name when no description is set; every other target type is
 * handed to EnumConverter.
 */
using System.ComponentModel;
using System.Reflection;

namespace Components.UI.Controls.Utilities;

public class EnumDescriptionTypeConverter : EnumConverter {
    public EnumDescriptionTypeConverter(Type type)
        : base(type) {
    }

    public override object? ConvertTo(ITypeDescriptorContext? context, System.Globalization.CultureInfo? culture, object? value, Type? destinationType) {
        if (destinationType == typeof(string)) {
            if (value != null) {
                // Looks up the enum field named by the value; a combined flags value such as "A,
                // B" or an undefined number has no single field, so fi is null and the result is
                // an empty string.
                FieldInfo? fi = value!.GetType().GetField(value.ToString()!);
                if (fi != null) {
                    DescriptionAttribute[]? attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    return ((attributes != null) && (attributes.Length > 0) && !string.IsNullOrEmpty(attributes[0].Description))
                               ? attributes[0].Description
                               : value.ToString();
                }
            }
            return string.Empty;
        }
        return base.ConvertTo(context, culture!, value, destinationType!);
    }
}
