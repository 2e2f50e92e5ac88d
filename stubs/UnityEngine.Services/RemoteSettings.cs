// Stand-in for Unity's RemoteSettings (remote config service): no server; the values come from the JSON object (key to value)
// in RemoteSettings.json in the folder named by GAME_DATA_PATH, read when first asked (and again after Engine.Reset()).
// A key not there, or no file, gives the default.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class RemoteSettings
    {
        private static Dictionary<string, JsonElement> _values;

        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (_values == null)
                {
                    string path = Path.Combine(Application.persistentDataPath, "RemoteSettings.json");
                    _values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                        : new Dictionary<string, JsonElement>();
                }
                return _values;
            }
        }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            JsonElement value;
            return Values.TryGetValue(key, out value) ? value.GetBoolean() : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            JsonElement value;
            return Values.TryGetValue(key, out value) ? value.GetString() : defaultValue;
        }

        // Engine.Reset: the next access reads the file again.
        internal static void Reload()
        {
            _values = null;
        }
    }
}
