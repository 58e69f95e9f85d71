/*
 * Loads the OTHER scene when Escape is pressed or GotoOTHER is called, then destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class credits_scene_events : MonoBehaviour
{

	
	public virtual void Start ()
	{

	}
	
	public virtual void  Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			GotoOTHER();
		}
		
	}

	public virtual void  GotoOTHER ()
	{
		Application.LoadLevel("OTHER");
		Destroy(gameObject);
	}
	
	}
