using System;
using System.Reflection;
using System.Xml.Serialization;
using Application.TORRALIX.Common.Interfaces;
using Application.TORRALIX.Common.ValueConverters;
using Application.TORRALIX.Common.ValueExtractors;

namespace Application.TORRALIX.Common.Attributes;

/// <summary>
/// Property attribute used to generate a command line key/value pair
/// used when launching the CLI application
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)
]
public sealed class OutputBinding : Attribute
{
    public readonly string Key;
    public readonly IValueConverter ValueConverter;
    public readonly Func<string, string> CustomExtractor;

    /// <summary>
    /// Both types are created through their public parameterless constructors when the attribute is
    /// read. A type that does not implement the expected interface throws ArgumentException.
    /// </summary>
    public OutputBinding(string key, Type valueExtractor, Type valueConverter)
    {
        Key = key;

        if (!typeof(IValueConverter).IsAssignableFrom(valueConverter))
        {
            throw new ArgumentException(nameof(valueConverter));
        }

        ValueConverter = Activator.CreateInstance(valueConverter) as IValueConverter;

        if (!typeof(IValueExtractor).IsAssignableFrom(valueExtractor))
        {
            throw new ArgumentException(nameof(valueExtractor));
        }

        var _ = Activator.CreateInstance(valueExtractor) as IValueExtractor;
        // The extractor is used only to get a function bound to Key. Only that function is kept.
        CustomExtractor = _.ExtractionFunction(Key);
    }
}

/// <summary>
/// Marks a command-line function as write only
/// </summary>
public sealed class WriteOnlySettingsAttribute : System.Attribute
{}


/// <summary>
/// Marks a command-line function as read only
/// </summary>
public sealed class ReadOnlySettingsAttribute : System.Attribute
{}

#region InputBinding

/// <summary>
/// Property attribute used to bind an application command line utility output
/// to a UI input attribute
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false
)]
public sealed class InputBinding : Attribute
{
    /// <summary>
    /// Name of the CLI command output.
    /// </summary>
    public readonly string Key;

    /// <summary>
    /// key names the CLI command output that is read into the marked property.
    /// </summary>
    public InputBinding(string key)
    {
        Key = key;
    }
}

#endregion InputBinding

#region HandlerAttribute

/// <summary>
/// Property attribute used to bind an application command line utility output
/// to a UI input attribute
/// </summary>
[AttributeUsage(AttributeTargets.Property, AllowMultiple = false
)]
public sealed class HandlerAttribute : Attribute
{
    /// <summary>
    /// Name of the handler method to be used to process the following pair of
    /// opcode and key
    /// </summary>
    public readonly string MethodName;

    /// <summary>
    /// The name is stored as given. Nothing here checks that a method with that name exists.
    /// </summary>
    public HandlerAttribute(string name)
    {
        MethodName = name;
    }
}

#endregion AttributeCustomizations
