/*
 * Persists one ApplicationSettings object as indented, camelCase JSON in the shared settings
 * folder. The constructor makes sure the folder exists and loads the file into the given instance;
 * SaveSettings and Dispose write it back. Types marked WriteOnlySettings are never loaded, and
 * types marked ReadOnlySettings are never saved.
 */
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using Application.TORRALIX.Common.Attributes;
using Microsoft.Extensions.Logging;
using ReactiveUI;

namespace Application.TORRALIX.Common;

public sealed class SettingsWrapper : IDisposable
{
    private readonly ILogger? m_logger;
    private readonly string m_settingsFileName;
    private readonly ApplicationSettings m_settings;
    private readonly JsonSerializerOptions m_options;
    /// <summary>
    /// Static, so saves from all wrapper instances in the process are serialized against each
    /// other.
    /// </summary>
    private static readonly object _lock = new();

    public SettingsWrapper(ILogger? logger, ApplicationSettings settings)
    {
        m_logger = logger;
        m_settings = settings;
        m_settingsFileName = settings.GetSettingsFileName();
        m_options = new JsonSerializerOptions
        {
            WriteIndented = true,
            IgnoreReadOnlyProperties = true,
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };
        m_options.Converters.Add(new IgnoreReactiveObjectBase());

        if (!Directory.Exists(ApplicationSettingsService._FULL_PATH))
        {
            Directory.CreateDirectory(ApplicationSettingsService._FULL_PATH);
        }

        Load();
    }

    private void Load()
    {
        if (m_settings.GetType().GetCustomAttributes<WriteOnlySettingsAttribute>().Any())
        {
            return;
        }

        try
        {
            // A missing or malformed file throws here, and the outer catch logs it, leaving the
            // settings at their current values.
            var text = File.ReadAllText(Path.Combine(ApplicationSettingsService._FULL_PATH, m_settingsFileName));
            var result = JsonSerializer.Deserialize(text, m_settings.GetType(), m_options);
            // Copies each value onto the existing settings object instead of replacing it, so
            // references held elsewhere stay valid. Only properties with a public getter and
            // setter are copied, and a failing property is logged without stopping the rest.
            var properties = m_settings.GetType().GetProperties().Where(x => x.GetSetMethod() != null && x.GetGetMethod() != null);
            foreach (var property in properties)
            {
                try
                {
                    var deserializedValue = property.GetValue(result);
                    property.SetValue(m_settings, deserializedValue);
                }
                catch (Exception ex)
                {
                    m_logger?.LogError(ex, $"Failed to deserialize property '{property.Name}' for {m_settings.GetType().Name}.");
                }
            }
        }
        catch (Exception ex)
        {
            m_logger?.LogError(ex, $"Failed to load " + m_settingsFileName + ".");
        }
    }

    public void SaveSettings()
    {
        lock (_lock)
        {
            try
            {
                if (m_settings.GetType().GetCustomAttributes<ReadOnlySettingsAttribute>().Any())
                {
                    return;
                }

                var filePath = Path.Combine(ApplicationSettingsService._FULL_PATH, m_settingsFileName);
                // Uses the runtime type, so properties of the derived settings class are written.
                var json = JsonSerializer.Serialize(m_settings, m_settings.GetType(), m_options);
                File.WriteAllText(filePath, json);
            }
            catch (Exception ex)
            {
                m_logger?.LogError(ex, "Error saving settings.");
            }
        }
    }

    public void Dispose()
    {
        SaveSettings();
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Writes and reads null for values typed exactly as ReactiveObject, since the default
    /// CanConvert of JsonConverter&lt;T&gt; matches only that exact type.
    /// </summary>
    private class IgnoreReactiveObjectBase : JsonConverter<ReactiveObject>
    {
        public override ReactiveObject? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => null;

        public override void Write(Utf8JsonWriter writer, ReactiveObject value, JsonSerializerOptions options) =>
            writer.WriteNullValue();
    }
}
