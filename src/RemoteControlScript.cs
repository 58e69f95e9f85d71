using UnityEngine;
using System.Collections;

public class RemoteControlScript : MonoBehaviour 
{
	public float forwardSpeed = 50;    // The Speed of the car Going forward
	public float backwardSpeed = 0.3f;   // The Speed of the car Going backwards (-)
	public float turnSpeed = 2;     // The Speed of the car Turning. - Currently not in use. 

	/////////
	public float p1_push = 0.0f;    // Value of the amount that you are pressing forward for the car
	public float p2_push = 0.0f;
	public float p3_push = 0.0f;
	public float p4_push = 0.0f;

	/// <summary>
	/// With transSpeed 20 and trans_wait_time 0.05, push climbs 0, 0.2 … 1.0 and reaches full after
	/// five waits, 0.25 s. It must be positive or push never rises above 0. A step that does not
	/// divide 100 tops out lower: 30 gives 0.9.
	/// </summary>
	public float transSpeed = 20;  // you can play with this value to change how smooth the acceleration feels
	private float trans_wait_time = 0.05f;
									  // total amount of time for full acceleration = 100/transSpeed * wait_time

	// BOOLEANS
	public bool p1_gas_bool;
	public bool p2_gas_bool;
	public bool p3_gas_bool;
	public bool p4_gas_bool;
	bool PlayerButton1Pressed;
	bool PlayerButton2Pressed;
	bool PlayerButton3Pressed;
	bool PlayerButton4Pressed;
	//------------------------------------------

	public GameObject PlayerOneCAR;
	public GameObject PlayerTwoCAR;
	public GameObject PlayerTreCAR;
	public GameObject PlayerFouCAR;
	
	public float forwardMoveAmount_p1;
	public float forwardMoveAmount_p2;
	public float forwardMoveAmount_p3;
	public float forwardMoveAmount_p4;

	//BOOL
	bool PlayerCarControl_1;
	bool PlayerCarControl_2;
	bool PlayerCarControl_3;
	bool PlayerCarControl_4;


	// StartBonus_stuff
	private float StartBonusSpeed = 50;
	private float StartBoostTime = 3;
	private float Player1BonusSpeed;
	private float Player2BonusSpeed;
	private float Player3BonusSpeed;
	private float Player4BonusSpeed;
	public bool startTrial = true;

	public GameObject SL_obj;
	public StartLights_OLD StartLights_script;


	// Use this for initialization
	void Start () 
	{
		SL_obj = GameObject.Find("0_START_LIGHTS");
		StartLights_script = (StartLights_OLD)SL_obj.GetComponent(typeof(StartLights_OLD));
	}

	void Update()
	{
		// Force is applied along the car's local -x. At zero push and no bonus the amount is
		// -backwardSpeed, so a small +x force still acts every frame.
		forwardMoveAmount_p1 = (p1_push * forwardSpeed - backwardSpeed + Player1BonusSpeed); // car moving forward  // backwardSpeed is subtracted
		forwardMoveAmount_p2 = (p2_push * forwardSpeed - backwardSpeed + Player2BonusSpeed); // car moving forward
		forwardMoveAmount_p3 = (p3_push * forwardSpeed - backwardSpeed + Player3BonusSpeed); // car moving forward
		forwardMoveAmount_p4 = (p4_push * forwardSpeed - backwardSpeed + Player4BonusSpeed); // car moving forward

		PlayerOneCAR.rigidbody.AddRelativeForce(-forwardMoveAmount_p1 , 0, 0);
		PlayerTwoCAR.rigidbody.AddRelativeForce(-forwardMoveAmount_p2 , 0, 0); 
		PlayerTreCAR.rigidbody.AddRelativeForce(-forwardMoveAmount_p3 , 0, 0); 
		PlayerFouCAR.rigidbody.AddRelativeForce(-forwardMoveAmount_p4 , 0, 0); 
	}


	public IEnumerator p1_gas()
	{
		// Stays true while the button is held, so PlayerControls_Active can restart the ramp for a
		// button already down when control is given.
		p1_gas_bool = true;

		if(PlayerCarControl_1 == true)
		{
			// Just needed a count i from 0 to 100
			for(float i=0; i <= 100 && p1_gas_bool == true ; i = i+transSpeed)
			{
				p1_push = i*0.01f;
				yield return new WaitForSeconds(trans_wait_time);
				// A release, or a newer press, has written the push since: this ramp is over.
				if (p1_push != i*0.01f) break;
			}
		}
		
		else
		{
			// Before controls are active a press only counts as a start attempt, and only while
			// startTrial is set.
			if(startTrial == true)
			{
				StartLights_script.P1_TRY();
			}
		}
	}

	public void p1_gas_stop()
	{
		p1_gas_bool = false; 
		p1_push = 0;
	}




	public IEnumerator p2_gas()
	{
		p2_gas_bool = true;

		if(PlayerCarControl_2 == true)
		{
			
			for(float i=0; i <= 100 && p2_gas_bool == true; i = i+transSpeed)
			{
				p2_push = i*0.01f;
				yield return new WaitForSeconds(trans_wait_time);
				if (p2_push != i*0.01f) break;
			}
		}
		else
		{
			if(startTrial == true)
			{
				StartLights_script.P2_TRY();
			}
		}
	}

	public void p2_gas_stop()
	{
		p2_gas_bool = false; // stops coroutine
		p2_push = 0;
	}




	public IEnumerator p3_gas()
	{
		p3_gas_bool = true;

		if(PlayerCarControl_3 == true)
		{
			for(float i=0; i <= 100 && p3_gas_bool == true; i = i+transSpeed)
			{
				p3_push = i*0.01f;
				yield return new WaitForSeconds(trans_wait_time);
				if (p3_push != i*0.01f) break;
			}
		}
		else
		{
			if(startTrial == true)
			{
				StartLights_script.P3_TRY();
			}
		}
	}

	public void p3_gas_stop()
	{
		p3_gas_bool = false; 
		p3_push = 0;
	}




	public IEnumerator p4_gas()
	{
		p4_gas_bool = true;

		if(PlayerCarControl_1 == true)
		{
			for(float i=0; i <= 100 && p4_gas_bool == true; i = i+transSpeed)
			{
				p4_push = i*0.01f;
				yield return new WaitForSeconds(trans_wait_time);
				if (p4_push != i*0.01f) break;
			}
		}
		else
		{
			if(startTrial == true)
			{
				StartLights_script.P4_TRY();
			}
		}
	}

	public void p4_gas_stop()
	{
		p4_gas_bool = false; 
		p4_push = 0;
	}



	public void PlayerControls_Active()
	{
		PlayerCarControl_1 = true;
		PlayerCarControl_2 = true;
		PlayerCarControl_3 = true;
		PlayerCarControl_4 = true;
		// From here on presses drive the car and are no longer reported as start attempts.
		startTrial = false;

		// Buttons held through the start were only logged as attempts, so their ramp begins now.
		if(p1_gas_bool == true)
		{
			StartCoroutine(p1_gas());
		}
		if(p2_gas_bool == true)
		{
			StartCoroutine(p2_gas());
		}
		if(p3_gas_bool == true)
		{
			StartCoroutine(p3_gas());
		}
		if(p4_gas_bool == true)
		{
			StartCoroutine(p4_gas());
		}
	}




// ----------------- STart Bonuses -------------- //

	public IEnumerator GivePlayer1_StartBonus()
	{
		// The bonus is added to the force in Update until StopStartBonus1 clears it StartBoostTime
		// (3 s) later.
		Player1BonusSpeed = StartBonusSpeed;
		yield return StartCoroutine(StopStartBonus1());
	}
	
	public IEnumerator GivePlayer2_StartBonus()
	{
		Player2BonusSpeed = StartBonusSpeed;
		yield return StartCoroutine(StopStartBonus2());
	}
	
	public IEnumerator GivePlayer3_StartBonus()
	{
		Player3BonusSpeed = StartBonusSpeed;
		yield return StartCoroutine(StopStartBonus3());
	}
	
	public IEnumerator GivePlayer4_StartBonus()
	{
		Player4BonusSpeed = StartBonusSpeed;
		yield return StartCoroutine(StopStartBonus4());
	}
	
	public IEnumerator StopStartBonus1()
	{
		yield return new WaitForSeconds(StartBoostTime);
		Player1BonusSpeed = 0.0f;
	}
	
	public IEnumerator StopStartBonus2()
	{
		yield return new WaitForSeconds(StartBoostTime);
		Player2BonusSpeed = 0.0f;
	}
	
	public IEnumerator StopStartBonus3()
	{
		yield return new WaitForSeconds(StartBoostTime);
		Player3BonusSpeed = 0.0f;
	}
	
	public IEnumerator StopStartBonus4()
	{
		yield return new WaitForSeconds(StartBoostTime);
		Player4BonusSpeed = 0.0f;
	}

	void OnGUI()
	{
		GUI.Label(new Rect(10,20,150,30), "Speed:" + forwardSpeed.ToString());
	}
}
