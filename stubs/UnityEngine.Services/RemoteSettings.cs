// Stand-in for Unity's RemoteSettings (remote config service): no server, so every key gives its default.
namespace UnityEngine
{
    public static class RemoteSettings
    {
        public static bool GetBool(string key, bool defaultValue = false)
        {
            return defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return defaultValue;
        }
    }
}
