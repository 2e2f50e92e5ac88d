/*
 * Wraps a GameObject with a callback given at construction; Return hands this wrapper back to that
 * callback.
 */
using UnityEngine;
using System;

public class PooledObject
{
    public PooledObject(GameObject instance, Action<PooledObject> returnFunc)
    {
        this.Instance = instance;
        this.ReturnAction = returnFunc;
    }
    public GameObject Instance { get; private set; }
    Action<PooledObject> ReturnAction { get; set; }

    public void Return()
    {
        ReturnAction(this);
    }
}
