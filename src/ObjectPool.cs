/*
 * Reuses instances of prefabs. One list per prefab, keyed by the prefab's instance ID, holds every
 * clone made for it. Getting an object returns the first inactive clone, moved and reactivated, or
 * instantiates a new one into the list. Releasing only deactivates a clone, optionally reparenting
 * it under the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool  : Singleton<ObjectPool>
{
	private Dictionary<int, List<GameObject>> pooledGameObjects = new Dictionary<int, List<GameObject>>();
	
	public static GameObject GetGameObject(GameObject prefab)
	{
		// Uses the prefab's own position and local rotation.
		return ObjectPool.Instance._GetGameObject (prefab, prefab.transform.position, prefab.transform.localRotation);
	}
	
	public static GameObject GetGameObject(GameObject prefab, Vector3 position)
	{
		// Rotation is identity.
		return ObjectPool.Instance._GetGameObject (prefab, position, Quaternion.identity);
	}
	
	public static GameObject GetGameObject(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		return ObjectPool.Instance._GetGameObject ( prefab, position, rotation);
	}
	
	public GameObject _GetGameObject(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		int key = prefab.GetInstanceID();
		
		//プールになかったら作る。
		if (!pooledGameObjects.ContainsKey(key)) pooledGameObjects.Add(key, new List<GameObject>());
		
		//プール内を検索して、空いているのがあったらそれを返す
		List<GameObject> pool = pooledGameObjects[key];
		GameObject go = null;
		for (int i = 0; i < pool.Count; i++)
		{
			go = pool[i];
			// An object counts as free when it is itself inactive, as a release leaves it; one in
			// use under an inactive parent is not free.
			if (!go.activeSelf)
			{
				go.transform.position = position;
				go.transform.rotation = rotation;
				go.SetActive(true);
					
				return go;
			}
		}

		// The new clone is added to the list, which this code never removes from.
		go = (GameObject) Instantiate (prefab, position, rotation);
		pool.Add(go);
		return go;
	}
	
	public static void ReleaseGameObject(GameObject go, bool poolparent = false)
	{
		ObjectPool.Instance._ReleaseGameObject (go, poolparent);
	}
	
	public void _ReleaseGameObject(GameObject go, bool poolparent)
	{
		go.SetActive (false);

		// Parenting under the pool groups released clones; without it they stay under their
		// current parent.
		if (poolparent) {
			go.transform.parent = this.transform;
		}
	}
	
}
