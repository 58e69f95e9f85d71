/*
 * Spins its object endlessly around local Y. Start optionally turns it to a random angle first,
 * picks the spin direction from Rotate_CCW, and starts one looping iTween rotation that makes a
 * full turn every Rotate_time seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class Electrode_tween : MonoBehaviour
{
    public float Rotate_time;
    public bool Rotate_CCW;
    public Vector3 Rotate_Vector;
    public bool start = true;
    public bool StatsFound;
    public bool tweenStarted;
    public GameObject RC_obj;
    public RC_Charger RC_script;
	public bool RandomStartRotation;


    public void Start()
    {
		
		if (RandomStartRotation == true)
		{
			// The integer Range excludes its maximum.
			int ToRotate = UnityEngine.Random.Range(10,360); 

	        Quaternion NewRotation = gameObject.transform.localRotation;
			// Turns the start rotation by 10 to 359 degrees around the local Y axis.
			NewRotation = NewRotation * Quaternion.Euler(0, ToRotate, 0);
			gameObject.transform.localRotation = NewRotation;
		}

		if (Rotate_CCW == true)
		{


            // A positive 360 for CCW and a negative 360 otherwise; this is the amount added on
            // each loop.
            Rotate_Vector = new Vector3(0,360,0);

		}
		else
		{
            Rotate_Vector = new Vector3(0,-360,0);  
		}



        start = true;
        StatsFound = false;
        tweenStarted = false;
        StartRotation();

    }

	public void Update()
    {


    }

	public void FixedUpdate()
    {
    }

	public void StartRotation()
    {
	    // Linear easing keeps the speed constant across the loop seam, and islocal makes the turn
	    // relative to the parent.
	    iTween.RotateAdd(gameObject, iTween.Hash("amount",Rotate_Vector,"easetype","linear","time",Rotate_time, "islocal",true,"looptype", "loop"));     
    }

	public void Main()
    {
    }
}
