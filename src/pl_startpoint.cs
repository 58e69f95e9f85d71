using System;
using UnityEngine;

/// <summary>
/// A player's root object at its start point; an empty seat takes its player out of play.
/// </summary>
[Serializable]
public class pl_startpoint : MonoBehaviour
{
	public virtual void send_to_nowhere ()
	{
		gameObject.SetActive(false);
	}

	public virtual void ok_to_start ()
	{
		gameObject.SetActive(true);
	}
}
