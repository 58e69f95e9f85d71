/*
 * Holds per-level settings on a scene object; levelName_tweens reads Level_Name_String from it.
 */
using System;
using UnityEngine;

[Serializable]
public class level_sensitive_data : MonoBehaviour
{
	
	public string Level_Name_String;
	public float ExtraH;
	public bool Shuffle;

	
	public virtual void Start ()
	{
	}
	
	public virtual void  Update ()
	{
	
	}
	
	}
