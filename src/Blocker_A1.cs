/*
 * Moves its object back and forth between its starting local position and locationB's local
 * position once a remote-control trial stops. FixedUpdate first finds "!RemoteControl" and caches
 * its RC_Charger, then copies its startTrial into start on later ticks. When start turns false,
 * TweenToLocationB runs once, and each finished leg's oncomplete callback starts the opposite leg.
 * Each leg waits 5 s, then eases over 10 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Blocker_A1 : MonoBehaviour
{
	public Transform locationA;
	public Transform locationB;

	public Vector3 posA;
	public Vector3 posB;

	public float GoinTo;

	public bool start = true;

	public bool StatsFound = false;

	public bool tweenStarted = false;

	public GameObject RC_obj;

	public RC_Charger RC_script;

	public virtual void Start ()
	{
		start = true;
	
		StatsFound = false;
		tweenStarted = false;
	
		locationA = this.gameObject.transform;

		// Both positions are captured once here. Both legs use islocal, so posB is read in this
		// object's parent space, and it matches locationB's spot only if the two share a parent.
		posA = new Vector3(locationA.localPosition.x, locationA.localPosition.y, locationA.localPosition.z); 
		posB = new Vector3(locationB.localPosition.x, locationB.localPosition.y, locationB.localPosition.z); 

	}



	public virtual void Update ()
	{

	
	}

	public virtual void FixedUpdate ()
	{

		if (!start && !tweenStarted) {
			tweenStarted = true;
			TweenToLocationB();
		} else {
			if (StatsFound) {
				start = RC_script.startTrial;
			} else {
				if (!StatsFound) {
					RC_obj = GameObject.Find("!RemoteControl");
					RC_script = (RC_Charger) RC_obj.GetComponent(typeof(RC_Charger));
					StatsFound = true;
				}
			}

		
		}

	}

	
	public virtual void TweenToLocationA ()
	{
	
		GoinTo = 1;

	
		Hashtable tweenArgs = new Hashtable();
	
		tweenArgs.Add("position", posA);
		tweenArgs.Add("delay", 5f);
		tweenArgs.Add("easetype", "easeInOutExpo");
		tweenArgs.Add("time", 10f);
		tweenArgs.Add("islocal", true);
		tweenArgs.Add("oncompletetarget", this.gameObject);
		tweenArgs.Add("oncomplete", "TweenToLocationB");
		
		iTween.MoveTo(this.gameObject, tweenArgs);
	
	}

	
	public virtual void TweenToLocationB ()
	{
	
		GoinTo = 2;
	
		Hashtable tweenArgs = new Hashtable();
	
		tweenArgs.Add("position", posB);
		tweenArgs.Add("delay", 5f);
		tweenArgs.Add("easetype", "easeInOutExpo");
		tweenArgs.Add("time", 10f);
		tweenArgs.Add("islocal", true);
		tweenArgs.Add("oncompletetarget", this.gameObject);
		tweenArgs.Add("oncomplete", "TweenToLocationA");
		
		iTween.MoveTo(this.gameObject, tweenArgs);
	}

	
	public virtual void StopTween ()
	{
	
		iTween.Stop(this.gameObject);
	
		// GoinTo 1 means the object is heading to A, so the new leg goes to B. If GoinTo is still
		// 0, the tween stops and nothing restarts.
		if (GoinTo == 1) {
			TweenToLocationB();
		} else {
			if (GoinTo == 2) {
				TweenToLocationA();
			}
		}

	}

	
	public virtual void Main ()
	{

	}
	
}
