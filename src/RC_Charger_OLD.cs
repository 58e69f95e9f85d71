/*
 * Turns held gas buttons for four cars into charged shots. Each p*_gas coroutine raises that
 * player's push value in steps while the button is held. Update turns push into a force amount and
 * into the size of the charge bars, and p*_gas_stop fires that force along the car's negative
 * local x axis and clears the charge. While startTrial is true the cars are locked and presses go
 * to the StartLights script instead; PlayerControls_Active unlocks all four cars and restarts
 * charging for anyone still holding. When Start runs, saved settings can replace the charge rate,
 * the maximum charge and the drag, and PauseResumeGame toggles the time scale and slides the pause
 * menu.
 */
using System;
using System.Collections;

[Serializable]
public class RC_Charger_OLD : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Current charge for each player, from 0 up to MAXPOWER; the gas coroutines write it and every
	/// release sets it back to 0.
	/// </summary>
	public float p1_push;
	public float p2_push;
	public float p3_push;
	public float p4_push;
	
	/// <summary>
	/// Number of releases for each player, start bonuses included; Start sets them to 0.
	/// </summary>
	public float p1_push_count;
	public float p2_push_count;
	public float p3_push_count;
	public float p4_push_count;
	
	/// <summary>
	/// Fraction of MAXPOWER added per step, so with the defaults each step adds 0.02 * 1000 = 20,
	/// and a full charge takes 50 steps of trans_wait_time, about 5 seconds.
	/// </summary>
	private float transSpeed = 0.02f;
	private float trans_wait_time = 0.1f;
	/// <summary>
	/// Top charge, and also the divisor Update uses to turn push into the 0..1 fraction that sizes
	/// the indicator bars.
	/// </summary>
	private float MAXPOWER = 1000;
	
	/// <summary>
	/// True while that player's button is held; the charge loop runs only while it stays true, and
	/// PlayerControls_Active reads it to resume charging for a held button.
	/// </summary>
	public bool p1_gas_bool;
	public bool p2_gas_bool;
	public bool p3_gas_bool;
	public bool p4_gas_bool;
	
	private bool PlayerButton1Pressed;
	private bool PlayerButton2Pressed;
	private bool PlayerButton3Pressed;
	private bool PlayerButton4Pressed;
	
	public UnityEngine.GameObject PlayerOneCAR;
	public UnityEngine.GameObject PlayerTwoCAR;
	public UnityEngine.GameObject PlayerTreCAR;
	public UnityEngine.GameObject PlayerFouCAR;
	
	public UnityEngine.GameObject Player1_Charge_indicator;
	public UnityEngine.GameObject Player1B_Charge_indicator;
	public UnityEngine.GameObject Player2_Charge_indicator;
	public UnityEngine.GameObject Player3_Charge_indicator;
	public UnityEngine.GameObject Player4_Charge_indicator;

	public float forwardMoveAmount_p1;
	public float forwardMoveAmount_p2;
	public float forwardMoveAmount_p3;
	public float forwardMoveAmount_p4;
	/// <summary>
	/// False until PlayerControls_Active runs; while false, a press goes to StartLights instead of
	/// charging.
	/// </summary>
	private bool PlayerCarControl_1;
	private bool PlayerCarControl_2;
	private bool PlayerCarControl_3;
	private bool PlayerCarControl_4;
	
	/// <summary>
	/// Multiplier of MAXPOWER for the start-bonus shot; 1 gives a full-strength shot of 1000 with
	/// the default maximum.
	/// </summary>
	private float StartBonusSpeed = 1;
	private float StartBoostTime = 3;
	
	private float Player1BonusSpeed;
	private float Player2BonusSpeed;
	private float Player3BonusSpeed;
	private float Player4BonusSpeed;
	
	/// <summary>
	/// While true, releases fire nothing and presses count as start attempts; only
	/// PlayerControls_Active clears it.
	/// </summary>
	public bool startTrial = true;
	public UnityEngine.GameObject SL_obj;
	public StartLights StartLights_script;
	
	/// <summary>
	/// 0 while running and 1 while paused; PauseResumeGame ignores any other value.
	/// </summary>
	public float pauseState;
	public UnityEngine.GameObject pauseMenu_obj;	
	
	public virtual void Start()
	{
		PlayerCarControl_1 = false;
		PlayerCarControl_2 = false;
		PlayerCarControl_3 = false;
		PlayerCarControl_4 = false;
		
		p1_push_count = 0;
		p2_push_count = 0;
		p3_push_count = 0;
		p4_push_count = 0;
		
		pauseMenu_obj = UnityEngine.GameObject.Find("pauseMenu");		

		// The SETTINGS level has no start lights, so controls go live at once there, and the
		// 0_START_LIGHTS lookup needed by the P*_TRY calls runs only in other levels.
		if(UnityEngine.Application.loadedLevelName != "SETTINGS")
		{
			UnityEngine.Debug.Log("StartLightsShouldWork");
			SL_obj = UnityEngine.GameObject.Find("0_START_LIGHTS");
			StartLights_script = (StartLights)SL_obj.GetComponent(typeof(StartLights));
		}
		else
		{
			PlayerControls_Active();
		}
		// Runs after the start-light setup. Once settings are saved, it replaces
		// transSpeed and MAXPOWER, which sets both the charge rate and the bar scaling.
		Get_PlayerPrefs();
	}
	
	public virtual void Update()
	{
		// Recomputed every frame, so a value set directly by a start bonus lasts only until the
		// next Update; the bonus call fires it before then.
		forwardMoveAmount_p1 = p1_push + Player1BonusSpeed;
		forwardMoveAmount_p2 = p2_push + Player2BonusSpeed;
		forwardMoveAmount_p3 = p3_push + Player3BonusSpeed;
		forwardMoveAmount_p4 = p4_push + Player4BonusSpeed;
		
		// Bar size follows the fraction push / MAXPOWER. At full charge, player 1's two bars reach
		// (1.2, 1, 2.25) and (1.4, 1, 2.75). The other bars stretch only on z, from 0 to 5; for
		// example, 500 of 1000 gives 2.5.
		Player1_Charge_indicator.transform.localScale = new UnityEngine.Vector3(1 + 0.2f * (p1_push / MAXPOWER), 1, 1 + 1.25f * (p1_push / MAXPOWER));
		Player1B_Charge_indicator.transform.localScale = new UnityEngine.Vector3(1 + 0.4f * (p1_push / MAXPOWER),1, 1 + 1.75f * (p1_push / MAXPOWER));
		Player2_Charge_indicator.transform.localScale = new UnityEngine.Vector3(0.3f, 1, 5 * (p2_push / MAXPOWER));
		Player3_Charge_indicator.transform.localScale = new UnityEngine.Vector3(0.3f, 1, 5 * (p3_push / MAXPOWER));
		Player4_Charge_indicator.transform.localScale = new UnityEngine.Vector3(0.3f, 1, 5 * (p4_push / MAXPOWER));
	}
	
	public virtual void Get_PlayerPrefs()
	{
		// Only ChargeTime_pp is checked; the other keys are read on the assumption that they were
		// saved together with it.
		if((UnityEngine.PlayerPrefs.HasKey("ChargeTime_pp")))
		{
			transSpeed = UnityEngine.PlayerPrefs.GetFloat("ChargeTime_pp");
			MAXPOWER = UnityEngine.PlayerPrefs.GetFloat("MAXCHARGE_pp");
			
			// One saved value sets both the linear and the angular drag of all four cars.
			PlayerOneCAR.rigidbody.angularDrag = UnityEngine.PlayerPrefs.GetFloat("PlayerDRAG_pp");
			PlayerOneCAR.rigidbody.drag = UnityEngine.PlayerPrefs.GetFloat("PlayerDRAG_pp");
			
			PlayerTwoCAR.rigidbody.angularDrag = UnityEngine.PlayerPrefs.GetFloat("PlayerDRAG_pp");
			PlayerTwoCAR.rigidbody.drag = UnityEngine.PlayerPrefs.GetFloat("PlayerDRAG_pp");
			
			PlayerTreCAR.rigidbody.angularDrag = UnityEngine.PlayerPrefs.GetFloat("PlayerDRAG_pp");
			PlayerTreCAR.rigidbody.drag = UnityEngine.PlayerPrefs.GetFloat("PlayerDRAG_pp");
			
			PlayerFouCAR.rigidbody.angularDrag = UnityEngine.PlayerPrefs.GetFloat("PlayerDRAG_pp");
			PlayerFouCAR.rigidbody.drag = UnityEngine.PlayerPrefs.GetFloat("PlayerDRAG_pp");
		}
	}	
	
	public virtual void ReleaseCharge_p1()
	{
		// The force equals charge plus bonus. Clearing push afterwards also makes a running charge
		// coroutine see a changed value and stop.
		PlayerOneCAR.rigidbody.AddRelativeForce(-forwardMoveAmount_p1, 0, 0);
		
		p1_push = 0;
		
		p1_push_count += 1;
	}
	public virtual void ReleaseCharge_p2()
	{
		PlayerTwoCAR.rigidbody.AddRelativeForce(-forwardMoveAmount_p2, 0, 0); 
		
		p2_push = 0;
		p2_push_count += 1;	
	}
	public virtual void ReleaseCharge_p3()
	{
		PlayerTreCAR.rigidbody.AddRelativeForce(-forwardMoveAmount_p3, 0, 0);
		
		p3_push = 0;
		p3_push_count += 1;
		
	}
	public virtual void ReleaseCharge_p4()
	{
		PlayerFouCAR.rigidbody.AddRelativeForce(-forwardMoveAmount_p4, 0, 0);
		
		p4_push = 0;
		p4_push_count += 1;
		
	}
	
	// Player 1 gas control
	public virtual System.Collections.IEnumerator p1_gas()
	{
		// Set before the lock check, so a press held through the start can be resumed by
		// PlayerControls_Active.
		p1_gas_bool = true;
		
		if (PlayerCarControl_1)
		{
			float charge = 0;
			
			// The loop ends on release or once charge passes MAXPOWER. The last value written is
			// at most MAXPOWER, so with the defaults push holds at 1000 while the button stays
			// down.
			while (charge <= MAXPOWER && p1_gas_bool)
			{
				p1_push = charge;
				
				yield return new UnityEngine.WaitForSeconds(trans_wait_time);
				// A release, or a newer press, has written the charge since: this one is over.
				if (p1_push != charge) break;
				charge += (transSpeed * MAXPOWER);
			}		
		}
		else if (startTrial)
		{
			// While the car is locked, the press is only reported to the start lights and charges
			// nothing.
			StartLights_script.P1_TRY();
		}
	}	
	public virtual void p1_gas_stop()
	{
		p1_gas_bool = false;
		
		// A release fires only after play has begun; during the start phase no charge was built.
		if(startTrial == false)
		{
			ReleaseCharge_p1();
		}
	}
	// Player 2 gas control
	public virtual System.Collections.IEnumerator p2_gas()
	{
		p2_gas_bool = true;
		
		if (PlayerCarControl_2)
		{
			float charge = 0;
			
			while (charge <= MAXPOWER && p2_gas_bool)
			{
				p2_push = charge;
				
				yield return new UnityEngine.WaitForSeconds(trans_wait_time);
				if (p2_push != charge) break;
				charge += (transSpeed * MAXPOWER);
			}
		}
		else if(startTrial)
		{
			StartLights_script.P2_TRY();
		}
	}
	public virtual void p2_gas_stop()
	{
		p2_gas_bool = false;
		
		if(startTrial == false)
		{
			ReleaseCharge_p2();
		}
	}
	//Player 3 gas control
	public virtual System.Collections.IEnumerator p3_gas()
	{
		p3_gas_bool = true;
		
		if (PlayerCarControl_3)
		{
			float charge = 0;
			
			while (charge <= MAXPOWER && p3_gas_bool)
			{
				p3_push = charge;
				
				yield return new UnityEngine.WaitForSeconds(trans_wait_time);
				if (p3_push != charge) break;
				charge += (transSpeed * MAXPOWER);
			}
		}
		else if(startTrial)
		{
			StartLights_script.P3_TRY();
		}
	}
	public virtual void p3_gas_stop()
	{
		p3_gas_bool = false;
		
		if(startTrial == false)
		{
			ReleaseCharge_p3();
		}
	}
	//Player 4 gas control
	public virtual System.Collections.IEnumerator p4_gas()
	{
		p4_gas_bool = true;
		
		if (PlayerCarControl_4)
		{
			float charge = 0;
			
			while (charge <= MAXPOWER && p4_gas_bool)
			{
				p4_push = charge;
				
				yield return new UnityEngine.WaitForSeconds(trans_wait_time);
				if (p4_push != charge) break;
				charge += (transSpeed * MAXPOWER);
			}
		}
		else if(startTrial)
		{
			StartLights_script.P4_TRY();
		}
	}
	public virtual void p4_gas_stop()
	{
		p4_gas_bool = false;
		
		if(startTrial == false)
		{
			ReleaseCharge_p4();
		}
	}
	
	public virtual void PlayerControls_Active()
	{
		PlayerCarControl_1 = true;
		PlayerCarControl_2 = true;
		PlayerCarControl_3 = true;
		PlayerCarControl_4 = true;
		// Clearing startTrial makes later releases fire. The checks below start a fresh charge
		// from 0 for each button held through the start.
		startTrial = false;
		
		if(p1_gas_bool)
		{
			this.StartCoroutine(p1_gas());
		}
		if(p2_gas_bool)
		{
			this.StartCoroutine(p2_gas());
		}
		if(p3_gas_bool)
		{
			this.StartCoroutine(p3_gas());
		}
		if(p4_gas_bool)
		{
			this.StartCoroutine(p4_gas());
		}
	}
	
	public virtual void GivePlayer1_StartBonus()
	{
		// Fires a fixed shot of StartBonusSpeed * MAXPOWER (1000 by default) at once, whatever the
		// current charge, then clears the charge as a normal release does.
		forwardMoveAmount_p1 = StartBonusSpeed * MAXPOWER;
		ReleaseCharge_p1();
	}
	
	public virtual void GivePlayer2_StartBonus()
	{
		forwardMoveAmount_p2 = StartBonusSpeed * MAXPOWER;
		ReleaseCharge_p2();
	}
	
	public virtual void GivePlayer3_StartBonus()
	{
		forwardMoveAmount_p3 = StartBonusSpeed * MAXPOWER;
		ReleaseCharge_p3();
	}
	
	public virtual void GivePlayer4_StartBonus()
	{
		forwardMoveAmount_p4 = StartBonusSpeed * MAXPOWER;
		ReleaseCharge_p4();
	}
	
	public virtual void PauseResumeGame()
	{
		if(pauseState == 0)
		{
			pauseState = 1;
			// ignoretimescale keeps the one-second slide running while timeScale is 0; pausing
			// raises the menu by 2 units and resuming lowers it by 2.
			iTween.MoveAdd(pauseMenu_obj, 
			new Hashtable {{"ignoretimescale", true}, {"time", 1}, {"amount", new UnityEngine.Vector3(0,2,0)}});
			// With timeScale at 0, the WaitForSeconds in the charge coroutines also stalls, so
			// charging freezes while the game is paused.
			UnityEngine.Time.timeScale = 0;
		}
		else if(pauseState == 1)
		{
			pauseState = 0;
			iTween.MoveAdd(pauseMenu_obj, 
			new Hashtable {{"ignoretimescale", true}, {"time", 1}, {"amount", new UnityEngine.Vector3(0,-2,0)}});
			UnityEngine.Time.timeScale = 1;
		}
	}
	
	public virtual void Main()
	{
	}
}
