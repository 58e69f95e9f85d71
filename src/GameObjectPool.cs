/*
 * Keeps a stack of inactive clones of one prefab. PrePopulate fills the stack ahead of time, and
 * Spawn pops a clone or instantiates one, then places and activates it. Unspawn deactivates a
 * clone and pushes it back for reuse.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reuses clones of a prefab: Spawn takes an inactive one, or makes a new one, and Unspawn puts it
/// back.
/// </summary>
public class GameObjectPool
{
	private GameObject prefab;
	private Stack<GameObject> available;
	private Action<GameObject> initializer;

	public GameObjectPool (GameObject prefab, int initialCapacity, Action<GameObject> initializer, bool setActiveRecursively)
	{
		this.prefab = prefab;
		// initialCapacity only sizes the stack. No clones exist until PrePopulate or Spawn creates
		// them.
		this.available = new Stack<GameObject>(initialCapacity);
		this.initializer = initializer;
	}

	private GameObject NewObject ()
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		// The initializer runs once per clone, when it is created, and never when a clone is
		// reused.
		if (initializer != null) initializer(go);
		return go;
	}

	public virtual void PrePopulate (int count)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject go = NewObject();
			go.SetActive(false);
			available.Push(go);
		}
	}

	public virtual GameObject Spawn (Vector3 position, Quaternion rotation)
	{
		GameObject go = available.Count > 0 ? available.Pop() : NewObject();
		go.transform.position = position;
		go.transform.rotation = rotation;
		go.SetActive(true);
		return go;
	}

	public virtual void Unspawn (GameObject go)
	{
		go.SetActive(false);
		available.Push(go);
	}
}
