using UnityEngine;

/// <summary>
/// Base of the game's managers. Instance finds the live instance, or creates one on a new GameObject
/// that is kept across scene loads. While the application quits it gives null, so that objects torn
/// down after the manager do not create a new one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    private static bool _applicationIsQuitting = false;

    public static T Instance
    {
        get
        {
            if (_applicationIsQuitting)
            {
                return null;
            }

            if (_instance == null)
            {
                T[] instances = FindObjectsOfType<T>();
                if (instances.Length > 0)
                {
                    _instance = instances[0];
                }
                else
                {
                    GameObject singleton = new GameObject("(singleton) " + typeof(T).ToString());
                    _instance = singleton.AddComponent<T>();
                    DontDestroyOnLoad(singleton);
                }
            }

            return _instance;
        }
    }

    private void OnApplicationQuit()
    {
        _applicationIsQuitting = true;
    }
}
