/*
 * Keeps spare instances of one prefab in a last-in, first-out list under a holder object that
 * outlives scene loads. GetPooledObject hands out the most recently stored instance or clones a
 * new one, and every instance carries ReturnPooledObject as its callback, so it can hide itself
 * and rejoin the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ObjectPool
{
	private GameObject _prefab;
	private GameObject _parent;
	private int _poolCapacity;
	private List<PooledObject> _pooledObjects;
	
	public ObjectPool(GameObject prefab)
	{
		_parent = new GameObject(String.Format("ObjectPool ({0})", prefab.name));
		GameObject.DontDestroyOnLoad(_parent);
		_pooledObjects = new List<PooledObject>(_poolCapacity);
		
		_prefab = prefab;
		GameObject.DontDestroyOnLoad(_prefab);
		
		for(int i = 0; i < _pooledObjects.Capacity; i++)
		{
			PooledObject pooledObj = new PooledObject(GameObject.Instantiate(_prefab), ReturnPooledObject);
			pooledObj.Instance.SetActiveWithCheck(false);
			_pooledObjects.Add(pooledObj);
			pooledObj.Instance.transform.parent = _parent.transform;
		}
	}
	
	public PooledObject GetPooledObject()
	{
		if(_pooledObjects.Count > 0)
		{
			// Taking from the end makes removal constant time and reuses the most recently
			// returned instance first.
			PooledObject pooledObj = _pooledObjects[_pooledObjects.Count - 1];
			_pooledObjects.RemoveAt(_pooledObjects.Count - 1);
			return pooledObj;
		}
		
		return new PooledObject(GameObject.Instantiate(_prefab), ReturnPooledObject){ Instance = { transform = { parent = _parent.transform } } };
	}
	
	/// <summary>
	/// Hides the instance before storing it, so reused instances come back inactive and the caller
	/// must activate them.
	/// </summary>
	private void ReturnPooledObject(PooledObject pooledObject)
	{
		if(_pooledObjects.Capacity == _pooledObjects.Count)
		{
			_pooledObjects.Capacity = _pooledObjects.Capacity * 2;
		}
		
		pooledObject.Instance.gameObject.SetActiveWithCheck(false);
		_pooledObjects.Add(pooledObject);
	}
	
	/// <summary>
	/// Destroying the holder also destroys every instance still parented to it.
	/// </summary>
	public void Destroy()
	{
		GameObject.Destroy(_parent);
	}
}
