/*
 * Runs a three-light start countdown on two mirrored NGUI panels, then hands control to the
 * players. Start slides both panel roots up from y -250 and launches the Lights coroutine. Lights
 * waits 3 s, then calls Count_1, Count_2 and Count_3 five seconds apart, playing a sound with
 * each, so the lights change at 3, 8 and 13 s. At the green light GiveBonuses enables player
 * controls on the remote-control object, and 5.5 s later the GameObject is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartLights_NGUI : MonoBehaviour
{
	/// <summary>
	/// The sl_* fields make up one light set and the matching *B fields a second set; each step
	/// applies the same change to both.
	/// </summary>
	public GameObject sl_root;
	public GameObject slB_root;

	public GameObject sl1_obj;
	public GameObject sl2_obj;
	public GameObject sl3_obj;
	public GameObject sl1B_obj;
	public GameObject sl2B_obj;
	public GameObject sl3B_obj;

	public UISprite sl1_UISprite;
	public UISprite sl2_UISprite;
	public UISprite sl3_UISprite;
	public UISprite sl1B_UISprite;
	public UISprite sl2B_UISprite;
	public UISprite sl3B_UISprite;

	/// <summary>
	/// These are overwritten in Start, so values set in the Inspector have no effect; each off
	/// colour is a dim version of its on colour.
	/// </summary>
	public Color32 color_red_off;
	public Color32 color_red_on;
	public Color32 color_green_off;
	public Color32 color_green_on;

	private float StartTime;
	/// <summary>
	/// These defaults are replaced in Start before Lights reads them.
	/// </summary>
	private float WaitTime=2;
	private float HitZoneTime=0.5f;
	public bool HIT_ZONE_BOOLEAN=true;

	public bool UseStartLights=true;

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

	// player charger values
	public float p1_charg;
	public float p2_charg;
	public float p3_charg;
	public float p4_charg;




	public void Start ()
	{
		color_red_off = new Color32(32, 1, 1, 255);
		color_red_on = new Color32(255, 10, 10, 255);

		color_green_off = new Color32(1, 32, 1, 255);
		color_green_on = new Color32(10, 255, 10, 255);


		// Both roots start 250 units below their resting place and rise to local zero over 5 s,
		// finishing 2 s after the first light comes on at 3 s.
		sl_root.transform.localPosition=new Vector3(0,-250,0);
		sl1_UISprite.color = color_red_off;
		sl2_UISprite.color = color_red_off;
		sl3_UISprite.color = color_green_off;

		slB_root.transform.localPosition=new Vector3(0,-250,0);
		sl1B_UISprite.color = color_red_off;
		sl2B_UISprite.color = color_red_off;
		sl3B_UISprite.color = color_green_off;


		iTween.MoveTo(sl_root,iTween.Hash("position",new Vector3(0,0,0),"time",5,"easetype","easeOutQuad","islocal",true));
		iTween.MoveTo(slB_root,iTween.Hash("position",new Vector3(0,0,0),"time",5,"easetype","easeOutQuad","islocal",true));

		// Custom time!
		StartTime = 3f;
		// The timings are fixed here, so every countdown runs the same 3, 8, 13 and 18.5 s
		// schedule.
		WaitTime=5;
		HitZoneTime = WaitTime;
		StartCoroutine(Lights());
	}

	public void Update ()
	{
	}

	public void Count_1 ()
	{

		// Start counting lights -->
		iTween.PunchScale(sl1_obj, iTween.Hash("amount", new Vector3(0.25F, 0.25F, 0.25F), "time", 5));
		sl1_UISprite.color = color_red_on;
		iTween.PunchScale(sl1B_obj, iTween.Hash("amount", new Vector3(0.25F, 0.25F, 0.25F), "time", 5));
		sl1B_UISprite.color = color_red_on;

	}
	public void Count_2 ()
	{
		iTween.PunchScale(sl2_obj, iTween.Hash("amount", new Vector3(0.25F, 0.25F, 0.25F), "time", 5));
		sl2_UISprite.color = color_red_on;
		iTween.PunchScale(sl2B_obj, iTween.Hash("amount", new Vector3(0.25F, 0.25F, 0.25F), "time", 5));
		sl2B_UISprite.color = color_red_on;
	}
	public void Count_3 ()
	{
		iTween.PunchScale(sl3_obj, iTween.Hash("amount", new Vector3(0.25F, 0.25F, 0.25F), "time", 5));
		sl3_UISprite.color = color_green_on;
		// Once the light turns green, the panel slides back down to -250 over 10 s.
		iTween.MoveTo(sl_root,iTween.Hash("position",new Vector3(0,-250,0),"time",10,"easetype","easeOutQuad","islocal",true));

		iTween.PunchScale(sl3B_obj, iTween.Hash("amount", new Vector3(0.25F, 0.25F, 0.25F), "time", 5));
		sl3B_UISprite.color = color_green_on;
		iTween.MoveTo(slB_root,iTween.Hash("position",new Vector3(0,-250,0),"time",10,"easetype","easeOutQuad","islocal",true));

	}
	public void Count_4 ()
	{
	}


	public IEnumerator Shut_Down_lights ()
	{
		yield return new WaitForSeconds (0.5f);
		// This destroys the GameObject this component sits on, not only the component.
		Destroy (gameObject);
	}

	public IEnumerator HIT_ZONE ()
	{
		yield return new WaitForSeconds (0.1f);
		HIT_ZONE_BOOLEAN = true;
		yield return new WaitForSeconds (HitZoneTime);
		HIT_ZONE_BOOLEAN = false;
	}

	public IEnumerator Lights()
	{
		yield return new WaitForSeconds(StartTime);
		AudioController.Play("startlight_red");
		Count_1 ();

		yield return new WaitForSeconds(WaitTime);
		AudioController.Play("startlight_red");
		Count_2 ();
		HIT_ZONE_BOOLEAN = false;

		yield return new WaitForSeconds(WaitTime);
		AudioController.Play("startlight_green");
		Count_3 ();
		// Controls are enabled in the same frame the green light shows.
		GiveBonuses ();

		yield return new WaitForSeconds(WaitTime);
		StartCoroutine(Shut_Down_lights());

	}



	public void GiveBonuses()
	{
			
		// Needs a scene object named exactly "!RemoteControl" that carries RC_Charger.
		// PlayerControls_Active is called before AfterStartLights.
		GameObject RC = GameObject.Find("!RemoteControl");
		RC_Charger charger = (RC_Charger)RC.GetComponent (typeof(RC_Charger));
		charger.PlayerControls_Active ();
		charger.AfterStartLights();
	}




	public void P1_TRY ()
	{
	}


	public void P2_TRY()
	{
	}

	public void P3_TRY()
	{
	}

	public void P4_TRY()
	{
	}





	// Not used, just here so if needed in future! -->
	public void Main()
	{
		
	}


}
