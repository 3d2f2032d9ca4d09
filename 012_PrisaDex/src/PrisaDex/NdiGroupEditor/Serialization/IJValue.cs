using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrisaDex.NdiGroupEditor.Serialization;

/// <summary>
/// Pairs a fixed default with a JSON token. Per the member docs, only BackingValue is written out,
/// and an empty imported token falls back to DefaultValue.
/// </summary>
public interface IJValue
{
    /// <summary>
    /// A static hard initialized value to populate the property with and should never be serialized out to json.
    /// </summary>
    object DefaultValue { get; }

    /// <summary>
    /// Backing value for the property. Should be serialized to and from json.
    /// </summary>
    JToken? BackingValue { get; set; }

    /// <summary>
    /// The method creates and initializes a json property back value and has an implicit default value.
    ///
    /// If the json property is empty on import...assign the parameterized value to the returned backing property field and json token value.
    /// If the json token value was serialized out with a value, assign that value on construction versus defaultValue to the returned backing property field and json token value.
    /// </summary>
    JProperty BackingProperty { get; set; }

    /// <summary>
    /// The default as it is written to json.
    /// </summary>
    JToken DefaultToken { get; }

    /// <summary>
    /// Adds BackingProperty to the document when the key was missing from it; set by the loader.
    /// </summary>
    Action? Attach { get; set; }
}
