/*
 * Holds two extension helpers. One sets an object's active state, skipping null objects and
 * unchanged states. The other makes a deep copy through a binary-serialization round trip in
 * memory.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class ExtensionMethods
{
    public static void SetActiveWithCheck(this GameObject gameObject, bool value)
    {
        if (gameObject!= null && gameObject.activeSelf != value)
        {
            gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Serialize throws if any type in the object graph is not marked serializable.
    /// </summary>
    public static T DeepCopy<T>(this T other)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(ms, other);
            // Rewinds the stream so Deserialize reads from the start.
            ms.Position = 0;
            return (T)formatter.Deserialize(ms);
        }
    }
}
