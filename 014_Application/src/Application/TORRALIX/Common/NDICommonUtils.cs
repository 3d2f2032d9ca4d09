using System.Text.Json.Nodes;

namespace Application.TORRALIX.Common;

/// <summary>
/// A class containing utility functions for the NDI Common library.
/// </summary>
public static class NDICommonUtils
{
    /// <summary>
    /// Reads the ndi-data-settings.v1.json application settings from the common
    /// application data folder. If "collect_data" is true, it means the user
    /// has opted-in for telemetry.
    /// </summary>
    public static bool IsDataCollectionFlagTrue()
    {
        // Path is under the machine-wide common data folder, not the user's, e.g. the NDI
        // subfolder of ProgramData.
        var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "NDI", "ndi-data-settings.v1.json");

        if (!File.Exists(filePath))
        {
            return false;
        }

        try
        {
            var json = File.ReadAllText(filePath);
            // A root that is not an object, a missing key or a non-boolean value all count as not
            // opted in.
            if (JsonNode.Parse(json) is JsonObject root)
            {
                var collectData = root["collect_data"]?.GetValue<bool>();
                return collectData == true;
            }
        }
        catch (Exception)
        {
        }

        return false;
    }
}
