/*
 * JSON save and load helpers built on Newtonsoft.Json. Both catch every exception and only write
 * it to Trace, so callers never see a failure directly.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;

namespace Application.TORRALIX.Router.Serialization
{
    public class Serializer
    {
        public static void Serialize<T>(T obj, String filePath)
        {
            // A null or empty path is silently skipped, and no file is written.
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // StreamWriter with a path overwrites any existing file.
                    using (StreamWriter sw = new StreamWriter(filePath))
                    using (JsonWriter writer = new JsonTextWriter(sw))
                    {
                        JsonSerializer serializer = new JsonSerializer();
                        serializer.Serialize(writer, obj);
                    }
                }
                catch (Exception error) { Trace.WriteLine($"{error.Message}", $"Saving Json configuration failed!"); };
            };
        }

        public static T Deserialize<T>(string path)
        {
            try
            {
                string jsonConfig = File.ReadAllText(path);
                // Both an empty file and a failed read or parse return default(T), which is null
                // for reference types.
                if (!string.IsNullOrEmpty(jsonConfig)) return JsonConvert.DeserializeObject<T>(jsonConfig);
            }
            catch (Exception exception) { Trace.WriteLine($"{exception.Message}", $"Loading Json configuration failed!"); return default(T); }
            return default(T);
        }
    }
}
