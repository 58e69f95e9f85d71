/*
 * Unity component whose Start, Update and Main hooks are all empty.
 */
using UnityEngine;

[System.Serializable]
public class Options_events : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
