/*
 * Destroys the game object it is attached to when Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class deathWish : MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.Object.Destroy( gameObject );
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
