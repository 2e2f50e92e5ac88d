// Stands in for the Unity engine's UnityEngine.PlayerPrefs: keys and values kept in a file (PlayerPrefs.json) under
// Application.persistentDataPath, written at each Set/Delete/Save and read afresh after Engine.Reset().
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private class Entry
        {
            public string Kind { get; set; }
            public string Value { get; set; }
        }

        private static Dictionary<string, Entry> _values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, Entry> Values
        {
            get
            {
                if (_values == null)
                {
                    string path = FilePath;
                    _values = File.Exists(path)
                        ? JsonSerializer.Deserialize<Dictionary<string, Entry>>(File.ReadAllText(path)) ?? new Dictionary<string, Entry>()
                        : new Dictionary<string, Entry>();
                }
                return _values;
            }
        }

        private static void Set(string key, string kind, string value)
        {
            Values[key] = new Entry { Kind = kind, Value = value };
            Save();
        }

        private static string Get(string key, string kind)
        {
            Entry entry;
            return Values.TryGetValue(key, out entry) && entry.Kind == kind ? entry.Value : null;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "int", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, "float", value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            Set(key, "string", value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value = Get(key, "int");
            return value == null ? defaultValue : int.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value = Get(key, "float");
            return value == null ? defaultValue : float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, "string") ?? defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        // Engine.Reset: the next access reads the file again.
        internal static void Reload()
        {
            _values = null;
        }
    }
}
