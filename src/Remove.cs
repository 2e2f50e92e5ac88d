/*
 * Immediately destroys a component of the given type on an object, with asset destruction allowed;
 * does nothing if the object has none.
 */
using UnityEngine;

public static class Remove
{
    public static void RemoveComponent<Component>(this GameObject go)
    {
        Component c = go.GetComponent<Component>();
        if (c != null)
        {
            Object.DestroyImmediate(c as UnityEngine.Object, true);
        }
    }
}
