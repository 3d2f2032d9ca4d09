using System.ComponentModel;

using Newtonsoft.Json.Linq;

/// <summary>
/// Alows arbitrary deserialization of data from a config file
/// </summary>

namespace PrisaDex.NdiGroupEditor.Serialization
{
    /// <summary>
    /// A typed view over one property of the loaded document. Reads and writes go through
    /// BackingProperty, so edits land directly in that document.
    /// </summary>
    public class JValue<T> : IJValue
    {
        public JValue(T value)
        {
            // A non-null default is required. Value returns it when there is no backing token, and
            // writes it when Value is set to null.
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            DefaultValue = value;
        }

        public JToken? BackingValue
        {
            get => BackingProperty.Value;
            set => BackingProperty.Value = value;
        }

        public T Value
        {
            get
            {
                if (BackingValue == null)
                {
                    return (T)DefaultValue;
                }
                return BackingValue.ToObject<T>()!;
            }
            set
            {
                if (value != null)
                {
                    BackingProperty.Value = JToken.FromObject(value);
                }
                else
                {
                    BackingProperty.Value = JToken.FromObject(DefaultValue);
                }
            }
        }

        public object DefaultValue { get; private set; }

        /// <summary>
        /// A placeholder until Load binds the property from the file.
        /// </summary>
        public JProperty BackingProperty { get; set; } = new JProperty("defaultName", "defaultValue");
    }
}
