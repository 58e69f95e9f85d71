/*
 * Loads the OTHER scene when back_to_other is called, then destroys its own object.
 */
using System;
using UnityEngine;

[Serializable]
public class credits_events : MonoBehaviour
{

	public virtual void Start ()
	{

	}
	
	public virtual void  Update ()
	{
		
	}

	public virtual void  back_to_other ()
	{
		Application.LoadLevel("OTHER");
		Destroy(gameObject);
	}
	
	}
