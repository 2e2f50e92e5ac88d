// Stand-in for SecPlayerPrefs' SecureDataManager<T>: keeps a T serialized (System.Text.Json, fields and properties) under its key in PlayerPrefs, as plain text.
using System.Text.Json;
using UnityEngine;

namespace SecPlayerPrefs
{
    public class SecureDataManager<T> where T : new()
    {
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

        private readonly string _key;

        public SecureDataManager(string key)
        {
            _key = key;
        }

        public T Get()
        {
            if (!PlayerPrefs.HasKey(_key))
            {
                return new T();
            }
            return JsonSerializer.Deserialize<T>(PlayerPrefs.GetString(_key), _options);
        }

        public void Save(T data)
        {
            PlayerPrefs.SetString(_key, JsonSerializer.Serialize(data, _options));
            PlayerPrefs.Save();
        }
    }
}
