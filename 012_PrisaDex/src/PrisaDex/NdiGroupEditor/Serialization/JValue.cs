using System.ComponentModel;

using Newtonsoft.Json;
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
        private readonly JsonSerializer _serializer = new();

        public JValue(T value, JsonConverter? converter = null)
        {
            if (converter != null)
            {
                _serializer.Converters.Add(converter);
            }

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
                return BackingValue.ToObject<T>(_serializer)!;
            }
            set
            {
                // An unchanged value writes nothing, so an untouched document is saved as it was
                // read. A key the document lacks is added to it on its first change.
                JToken token = JToken.FromObject(value != null ? value : DefaultValue, _serializer);
                if (JToken.DeepEquals(BackingProperty.Value, token))
                {
                    return;
                }
                BackingProperty.Value = token;
                if (BackingProperty.Parent == null)
                {
                    Attach?.Invoke();
                }
            }
        }

        public object DefaultValue { get; private set; }

        public JToken DefaultToken => JToken.FromObject(DefaultValue, _serializer);

        public Action? Attach { get; set; }

        /// <summary>
        /// A placeholder until Load binds the property from the file.
        /// </summary>
        public JProperty BackingProperty { get; set; } = new JProperty("defaultName", "defaultValue");
    }
}
