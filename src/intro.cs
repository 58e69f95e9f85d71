/*
 * Runs the startup scene. It clears the bored-player flag and seeds default PlayerPrefs on a first
 * start. It then either destroys the purchase object or tells it to start, and loads MENU 18
 * seconds later. ResetPP writes every default key, including the per-level array built by
 * resetlevels.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class intro : MonoBehaviour
{
	
	public float[] LevelsAllowed;
	private int HowManyLevels = 25;
	
	public GameObject AudioControllerObject;
	public GameObject IAP_COMM;
	public intro () 
	{
		HowManyLevels = 25;
	}
	
	
	public virtual void Start ()
	{
		PlayerPrefs.SetFloat("BoredPlayer_pp",0);
		LevelsAllowed = new float[HowManyLevels];
		
		
		
		// GetFloat returns 0 for a missing key, so this also runs on a fresh install. ResetPP
		// itself stores 0 here, so the reset repeats each launch while the value stays 0.
		if (PlayerPrefs.GetFloat("RoundsPlayed_pp") == 0) //ON FIRST START
		{
			ResetPP();
		}
		
			
		// Only the exact value 5 removes IAP_COMM; any other value, including a missing key, sends
		// it StartUnibill.
		if (PlayerPrefs.GetFloat("isft_pp") == 5)
		{
			Debug.Log("Tuhoa IP ja MAINOSTAJA");
			Destroy(IAP_COMM);
		}
		else
		{
			Debug.Log("Käynnistä MAINOSTAJA");
			IAP_COMM.SendMessage("StartUnibill");
		}
		
			StartCoroutine(LoadMenuScreen());

	}
	
	public virtual void  Update ()
	{
	
	}
	
	/// <summary>
	/// Waits 13 seconds, spawns the audio controller at the origin, waits 5 more, then loads MENU,
	/// 18 seconds after Start.
	/// </summary>
	public virtual IEnumerator LoadMenuScreen()
	{
		
		yield return new WaitForSeconds(13);
		Instantiate(AudioControllerObject, new Vector3(0,0,0),Quaternion.identity);
		yield return new WaitForSeconds(5);
		
		Application.LoadLevel("MENU");
	}
	
	
	public virtual void  ResetPP ()
	{
		
		PlayerPrefs.SetFloat("isft_pp", 0);
		
		
		PlayerPrefs.SetFloat("BoredCheaterPlayer_pp",0);
		PlayerPrefs.SetFloat("BoredPlayer_pp",0);
		
		PlayerPrefs.SetFloat("DemonDashVersion_pp", 1);
		PlayerPrefs.SetFloat("RoundsPlayed_pp", 0);
		PlayerPrefs.SetFloat("shuffle_pp", 1);
		
		PlayerPrefs.SetFloat("song1_pp", 1);
		PlayerPrefs.SetFloat("song2_pp", 2);
		PlayerPrefs.SetFloat("song3_pp", 2);
		PlayerPrefs.SetFloat("song4_pp", 0);
		
		PlayerPrefs.SetFloat("MixerSet1_pp", 0);
		PlayerPrefs.SetFloat("MixerSet2_pp", 0);
		PlayerPrefs.SetFloat("MixerSet3_pp", 0);
		
		PlayerPrefs.SetFloat("CashCount_pp", 0);
		
		
		
			// The array must be filled before it is saved on the next line; index 0 keeps the 0
			// from Start's allocation.
			resetlevels();
					
			PlayerPrefsX.SetFloatArray("LevelsAllowed", LevelsAllowed);
			
		
		//D-PAD PERFECT
		PlayerPrefs.SetFloat("SpinModeState_pp", 2);
		PlayerPrefs.SetFloat("AutoSpinSpeed_pp", 1.55f);
		
		
		PlayerPrefs.SetFloat("MAXCHARGE_pp", 1500);//default 1500
		PlayerPrefs.SetFloat("ChargeTime_pp", 3.75f);
		
		
		PlayerPrefs.SetFloat("PlayerDRAG_pp", 0.35f);
		PlayerPrefs.SetFloat("Bounciness_pp", 0.44f);
		PlayerPrefs.SetFloat("Material_friction_pp", 0.05f);
		
		
		//ACHIEVEMENTS
		PlayerPrefs.SetFloat("Achievement_1_pp", 0);
		PlayerPrefs.SetFloat("Achievement_2_pp", 0);
		PlayerPrefs.SetFloat("Achievement_3_pp", 0);
		PlayerPrefs.SetFloat("Achievement_4_pp", 0);
		PlayerPrefs.SetFloat("Achievement_5_pp", 0);
		PlayerPrefs.SetFloat("Achievement_6_pp", 0);
		PlayerPrefs.SetFloat("Achievement_7_pp", 0);
		PlayerPrefs.SetFloat("Achievement_8_pp", 0);
		PlayerPrefs.SetFloat("Achievement_9_pp", 0);
		
		PlayerPrefs.SetFloat("SpeedDemonHappened_pp", 0); //achievement 6
		
		
		PlayerPrefs.SetFloat("SETTINGS_IsRandom_pp", 0); //used for confirmation mostly
	}
	
	
	
	
	   /// <summary>
	   /// Levels 1 to 3 get 1, 4 to 15 get 2 and 16 to 24 get 3, so the 2 range starts at index 4
	   /// here, while the level-select reset starts it at 6.
	   /// </summary>
	   public virtual void  resetlevels ()
	{
		for(int i  = 1 ; i< HowManyLevels ; i++) 
		{
			//free
			  if (i >= 16 )
			  {
				  LevelsAllowed[i] = 3;
			  }
			  //buyable
			  else if (i >= 4 &&  i <= 15)
			  {
				  LevelsAllowed[i] = 2;
			  }
			  else
			  {
				//locked
				LevelsAllowed[i] = 1; 
			  }
		}
	} 
	}
