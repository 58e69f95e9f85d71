using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class RunningGoal_infinity : MonoBehaviour
{
	public GameObject GoalRoot_OBJ;
	public GameObject GoalPosition1;
	public GameObject GoalPosition2;
	public GameObject GoalPosition3;
	public GameObject GoalPosition4;
	public GameObject GoalPosition5;
	public GameObject GoalPosition6;
	public float GoalEscapeTime;
	public float StateWaitTime;
	public float goalState;
	public bool OnTheRun;
	
	public virtual void Start()
	{
		// Start overwrites any Inspector values, so both times are always 5 seconds when play
		// begins.
		GoalEscapeTime = 5;
		StateWaitTime = 5;
		OnTheRun = false;
	}
	
	public virtual void Update()
	{
	}
	
	/// <summary>
	/// goalState only changes after StateWaitTime seconds; OnTheRun keeps the triggers out until
	/// then, so each stage is counted once.
	/// </summary>
	public virtual IEnumerator NextState()
	{
		OnTheRun = true;
		yield return new WaitForSeconds(StateWaitTime);
		OnTheRun = false;
		// Wraps from the sixth position back to 1; any other value, including 0 or a fraction,
		// just gains 1.
		if (goalState == 6)
		{
			goalState = 1;
		}
		else
		{
			goalState += 1;
		}
	}
	
	/// <summary>
	/// Acts only when triggerNumb equals the current goalState and the goal is not on the run;
	/// every other trigger is ignored.
	/// </summary>
	public virtual void Run_Goal_Run( float triggerNumb  )
	{
		if (OnTheRun)
			return;
		if (goalState == 1f && triggerNumb == 1f)
		{
			// The stage change is scheduled before the move starts, and by default both take 5
			// seconds.
			StartCoroutine( NextState() );
			iTween.MoveTo( GoalRoot_OBJ, new Hashtable {{"position", GoalPosition1.transform.position}, {"time", GoalEscapeTime}});
		}
		else if (goalState == 2f && triggerNumb == 2f)
		{
			StartCoroutine( NextState() );
			iTween.MoveTo( GoalRoot_OBJ, new Hashtable {{"position", GoalPosition2.transform.position}, {"time", GoalEscapeTime}});
		}
		else if (goalState == 3f && triggerNumb == 3f)
		{
			StartCoroutine( NextState() );
			iTween.MoveTo( GoalRoot_OBJ, new Hashtable {{"position", GoalPosition3.transform.position}, {"time", GoalEscapeTime}});
		}
		else if (goalState == 4f && triggerNumb == 4f)
		{
			StartCoroutine( NextState() );
			iTween.MoveTo( GoalRoot_OBJ, new Hashtable {{"position", GoalPosition4.transform.position}, {"time", GoalEscapeTime}});
		}
		else if (goalState == 5f && triggerNumb == 5f)
		{
			StartCoroutine( NextState() );
			iTween.MoveTo( GoalRoot_OBJ, new Hashtable {{"position", GoalPosition5.transform.position}, {"time", GoalEscapeTime}});
		}
		else if (goalState == 6f && triggerNumb == 6f)
		{
			StartCoroutine( NextState() );
			iTween.MoveTo( GoalRoot_OBJ, new Hashtable {{"position", GoalPosition6.transform.position}, {"time", GoalEscapeTime}});
		}
	}
	
	public virtual void Main()
	{
	}
}
