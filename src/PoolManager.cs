using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one ObjectPool per Resources path; the prefab is loaded on the path's first use.
/// </summary>
public class PoolManager : Singleton<PoolManager>
{
    private Dictionary<string, ObjectPool> _pools = new Dictionary<string, ObjectPool>();

    protected PoolManager() { }

    public PooledObject GetPooledObject(string resourcePath)
    {
        ObjectPool pool;
        if (!_pools.TryGetValue(resourcePath, out pool))
        {
            pool = new ObjectPool(Resources.Load<GameObject>(resourcePath));
            _pools.Add(resourcePath, pool);
        }

        return pool.GetPooledObject();
    }

    /// <summary>
    /// Destroys every pool with its instances.
    /// </summary>
    public void Reset()
    {
        foreach (var pool in _pools.Values)
        {
            pool.Destroy();
        }
        _pools.Clear();
    }
}
