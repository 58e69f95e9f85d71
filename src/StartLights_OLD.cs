/*
 * Runs a four-light start countdown with GUITextures and judges each player's reaction to the
 * green light. Start hides the lights and picks one random interval. Lights then shows three reds
 * and a green one interval apart, while HIT_ZONE opens a timed press window. P1_TRY to P4_TRY
 * record each press as lost (outside the window) or won (inside it). GiveBonuses runs once the
 * lights shut down: it enables player controls and grants a start bonus to each player who won and
 * never lost.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartLights_OLD : MonoBehaviour
{
	public GUITexture red_1;
	public GUITexture red_2;
	public GUITexture red_3;
	public GUITexture green_4;
	
	private float StartTime;
	private float WaitTime=2;
	private float HitZoneTime=0.5f;
	/// <summary>
	/// This starts false, so every press counts as too early until HIT_ZONE opens the window.
	/// </summary>
	public bool HIT_ZONE_BOOLEAN=false;
	
	public bool UseStartLights=true;
	/// <summary>
	/// Chooses which component on the remote-control object GiveBonuses drives: RC_Charger when
	/// true, RemoteControlScript when false.
	/// </summary>
	public bool Charger=true;
	
	// start lost/won booleans!									// atleast sets one of these true! P1,2,3,4_start_lost/won
	public bool player1_start_lost;
	public bool player2_start_lost;
	public bool player3_start_lost;
	public bool player4_start_lost;
	
	public bool player1_start_won;
	public bool player2_start_won;
	public bool player3_start_won;
	public bool player4_start_won;
	
	public bool pressed;
	
	
	
	public void Start ()
	{
		red_1.enabled = false;
		red_2.enabled = false;
		red_3.enabled = false;
		green_4.enabled = false;
		
		StartTime = 1;
		// The int overload of Random.Range excludes its upper bound, so the interval is 2, 3 or 4
		// s. With 3 s the lights come on at 1, 4, 7 and 10 s.
		WaitTime = Random.Range(2, 5);
		// The press window stays open for one interval.
		HitZoneTime = WaitTime;
		StartCoroutine(Lights());
	}
	public void Update ()
	{
	}
	public void Count_1 ()
	{
		red_1.enabled = true;
	}
	public void Count_2 ()
	{
		red_2.enabled = true;
	}
	public void Count_3 ()
	{
		red_3.enabled = true;
	}
	public void Count_4 ()
	{
		green_4.enabled = true;
	}
	

	
	public IEnumerator Shut_Down_lights ()
	{
		red_1.enabled = false;
		red_2.enabled = false;
		red_3.enabled = false;
		green_4.enabled = false;
		yield return new WaitForSeconds (1f);
		// This removes only this component; the GUITextures stay in the scene, hidden.
		Destroy (this);
	}
	
	public IEnumerator HIT_ZONE ()
	{
		// The 0.1 s delay keeps the window shut for the first instant after green. With a 3 s
		// interval the window runs from 10.1 s to 13.1 s.
		yield return new WaitForSeconds (0.1f);
		HIT_ZONE_BOOLEAN = true;
		yield return new WaitForSeconds (HitZoneTime);
		HIT_ZONE_BOOLEAN = false;
	}
	
	public IEnumerator Lights()
	{
		yield return new WaitForSeconds(StartTime);
		Count_1 ();
		
		yield return new WaitForSeconds(WaitTime);
		Count_2 ();
		// Any press before green opens the window counts as too early.
		HIT_ZONE_BOOLEAN = false;
		
		yield return new WaitForSeconds(WaitTime);
		Count_3 ();
		
		yield return new WaitForSeconds(WaitTime);
		// HIT_ZONE is started just before the green light is shown, but its own delay opens the
		// window 0.1 s after green.
		StartCoroutine(HIT_ZONE());
		Count_4 ();
		
		// GiveBonuses runs after this wait, which is 0.1 s before the window closes. A press in
		// that last 0.1 s is still recorded but comes too late to earn a bonus.
		yield return new WaitForSeconds(WaitTime);
		StartCoroutine(Shut_Down_lights());
		
		// Runs after StartCoroutine has begun Shut_Down_lights, which hides the lights
		// straight away but destroys this component only 1 s later, so this call still runs now.
		GiveBonuses ();
	}
	
	
	
	public void GiveBonuses()
	{
		
		
		// Needs a scene object named exactly "!RemoteControl" that carries the component chosen by
		// Charger.
		GameObject RC = GameObject.Find("!RemoteControl");
		RC_Charger charger = null;
		RemoteControlScript RC_script = null;
		
		
		if (Charger)
		{
			charger = (RC_Charger)RC.GetComponent (typeof(RC_Charger));
			charger.PlayerControls_Active ();	
		}
		else
		{
			RC_script = (RemoteControlScript)RC.GetComponent (typeof(RemoteControlScript));
			RC_script.PlayerControls_Active ();
		}
		
		// A bonus needs a win and no loss. Since nothing here clears a lost flag, one early press
		// rules a player out even if they later press inside the window.
		if (player1_start_won)
			if (!player1_start_lost)
			{
				if (Charger)
					charger.GivePlayer1_StartBonus ();
				else
					StartCoroutine(RC_script.GivePlayer1_StartBonus ());
			}
		
		if (player2_start_won)
			if (!player2_start_lost)
			{
				if (Charger)
					charger.GivePlayer2_StartBonus ();
				else
					StartCoroutine(RC_script.GivePlayer2_StartBonus ());
			}
		
		if (player3_start_won)
			if (!player3_start_lost)
			{
				if (Charger)
					charger.GivePlayer3_StartBonus ();
				else
					StartCoroutine(RC_script.GivePlayer3_StartBonus ());
			}
		
		if (player4_start_won)
			if (!player4_start_lost)
			{
				if (Charger)
					charger.GivePlayer4_StartBonus ();
				else
					StartCoroutine(RC_script.GivePlayer4_StartBonus ());
			}
		
	}
	
	
	public void P1_TRY ()
	{
		
		
		Debug.Log("p1_TRY");
		
		if (!HIT_ZONE_BOOLEAN)
		{
			Debug.Log("p1_was_too_fast");
			player1_start_lost=true;
		}
		
		// player pressed at hit_zone!
		if (HIT_ZONE_BOOLEAN && !player1_start_lost)
		{		
			Debug.Log("p1_WON!!!");
			player1_start_won=true;
		}
		
	}
	
	
	/// <summary>
	/// P2_TRY to P4_TRY apply the same rule as P1_TRY, without logging.
	/// </summary>
	public void P2_TRY()
	{
		
		
		if (!HIT_ZONE_BOOLEAN)
			player2_start_lost=true;
		
		// player pressed at hit_zone!
		if (HIT_ZONE_BOOLEAN && !player2_start_lost)		
			player2_start_won=true;		
	}
	
	public void P3_TRY()
	{
		
		
		if (!HIT_ZONE_BOOLEAN)
			player3_start_lost=true;
		
		// player pressed at hit_zone!
		if (HIT_ZONE_BOOLEAN && !player3_start_lost)		
			player3_start_won=true;
		
	}
	
	public void P4_TRY()
	{
		
		
		if (!HIT_ZONE_BOOLEAN)
			player4_start_lost=true;
		
		// player pressed at hit_zone!
		if (HIT_ZONE_BOOLEAN && !player4_start_lost)		
			player4_start_won=true;
		
	}
	
	
	
	// Not used, just here so if needed in future! -->
	public void Main()
	{
		
	}
	
	
}
