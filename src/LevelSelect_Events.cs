/*
 * Runs the level-select screen. Start finds the 25 level buttons by name, loads the stored
 * per-level array, sends each value to its button, shows the cash and sets the select toggle.
 * Buttons call SelectLevel, DeSelectLevel and SelectLevelBought, which change only the in-memory
 * array; BackToMainMenu or SetAllowedLevels saves it. Index 0 is skipped by every loop except
 * FindButtons.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelect_Events : MonoBehaviour
{
	
	public float[] LevelsAllowed;
	private int HowManyLevels = 25;
	
	public float HowMuchCash;
	public UILabel MoneyNumbViz;
	public GameObject[] LevelButtonObjs;
	
	public float TellCount;
	
	public GameObject SecretNote_root;
	
	public achievement_event achievement_event_script;


	public float thelastlevel_counter;
	public bool SelectAll_atStart;
	
	public bool select_bool;
	public UILabel Select_Button_Label;

	
	public virtual void Start ()
	{
	
	
	TellCount = 0;
	LevelButtonObjs = new GameObject[HowManyLevels];
	FindButtons();
	// GetAllowedLevels replaces this array, so the stored one must hold at least 25 entries for
	// the loops that index up to 24.
	LevelsAllowed = new float[HowManyLevels];
	
	GetAllowedLevels();
	TellButtonStates();
	UpdateMoneyVisuals();
	Make_SelectAll_Check();
	
	

	}
	
	public virtual void  Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			BackToMainMenu();
		}
		
	}

	

	public virtual void  HideSecretNote ()
	{	
	    SecretNote_root.transform.localPosition = new Vector3(0, -3000 , 0);
	}
	
	public virtual void  BringSecretNote ()
	{	
		SecretNote_root.transform.localPosition = new Vector3(0, 0 , 0);
	}
	
	public virtual void  Check_N_Update_Money ()
	{
		if (PlayerPrefs.GetFloat("CashCount_pp") != null) //normally
		{
			HowMuchCash = PlayerPrefs.GetFloat("CashCount_pp");
		}
		else
		{
			PlayerPrefs.SetFloat("CashCount_pp", 0);
			HowMuchCash = PlayerPrefs.GetFloat("CashCount_pp");
		}
	}
	
	public virtual void  TellButtonStates ()
	{
			SelectAll_atStart = false;
		//Start from 1 , 0 is intro level, so skip it
		for(int i = 1 ; i < HowManyLevels ; i++) 
		{
			 LevelButtonObjs[i].SendMessage("RecStartButtonState" , LevelsAllowed[i]);
		}
	}
	
	public virtual void  Make_SelectAll_Check ()
	{
		// If any level from 1 to 24 is 0 (deselected), the toggle offers Select All; otherwise it
		// offers Select None, and select_bool records which action the next press takes.
		SelectAll_atStart = false;
		for(int i = 1 ; i < HowManyLevels ; i++) 
		{
			 if (LevelsAllowed[i] == 0) SelectAll_atStart = true;
		}
		
		if (SelectAll_atStart == false)
		{
		    Select_Button_Label.text = "Select None";
			 select_bool = true;
		}
		else
		{
			Select_Button_Label.text = "Select All";
			 select_bool = false;
		}
	
	
	}
	
		public virtual void  SelectAllNone ()
	{
		
		// Each press performs the action shown on the label, then relabels the button with the
		// opposite one.
		if (select_bool) //Select None
		{
			SelectNone();
			Select_Button_Label.text = "Select All";
			select_bool = false;
		}
		else 
		if (select_bool == false) //select all 
		{
			SelectAll();
			Select_Button_Label.text = "Select None";
			select_bool = true;
		}
	
	}
	
	public virtual void  SelectAll ()
	{
		for(int i = 1 ; i < HowManyLevels ; i++) 
		{
			  LevelButtonObjs[i].SendMessage("SelectAll");
		}
	}
	
	
	public virtual void  SelectNone ()
	{
		for(int i = 1 ; i < HowManyLevels ; i++) 
		{
			  LevelButtonObjs[i].SendMessage("SelectNone" );
		}
	}
	
	public virtual void  FindButtons ()
	{
		// i = 5 finds lvl05_button and i = 12 finds lvl12_button; a missing object leaves a null
		// slot.
		for(int i = 0 ; i < HowManyLevels ; i++) 
		{
			if (i <= 9)
			{
				 LevelButtonObjs[i] = GameObject.Find("lvl0"+i+"_button");
			}
			else
			{
				LevelButtonObjs[i] = GameObject.Find("lvl"+i+"_button");
			}
			
		}
	}
	
	public virtual void  resetlevels ()
	{
		// Levels 16 to 24 get 3, 6 to 15 get 2 and 1 to 5 get 1; index 0 is left as it was.
		for(int i  = 1 ; i< HowManyLevels ; i++) 
		{
			//free
			  if (i >= 16 )
			  {
				  LevelsAllowed[i] = 3;
			  }
			  //buyable
			  else if (i >= 6 &&  i <= 15)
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
	
	public virtual void  LastLevelCheck ()
	{
		
		thelastlevel_counter = 0;
		// Counts levels 1 to 15 whose value is not 2. When all 15 qualify and achievement 9 is
		// still 0, it starts the achievement 9 coroutine, switches level 24 on and selects it.
		for(int i = 1 ; i < 16 ; i++)  
		{
			if (LevelsAllowed[i] != 2) thelastlevel_counter = thelastlevel_counter + 1;
		}

		     if (thelastlevel_counter == 15 && PlayerPrefs.GetFloat("Achievement_9_pp") == 0)
			 {
					achievement_event_script = (achievement_event)GameObject.FindWithTag("achievement").GetComponent("achievement_event");
			  		StartCoroutine(achievement_event_script.achievement_happened(9));
					LevelButtonObjs[24].SendMessage("GotoStateON_LastLevel"); 
					LevelsAllowed[24] = 1;
     				SelectLevel(24);
			 }
		
	}
	
	public virtual void  SelectLevel (float lvl_numb)
	{
		AudioController.Play("level_on");
		LevelsAllowed[((int)(lvl_numb))] = 1;	
	}

	public virtual void  SelectLevelBought (float lvl_numb)
	{
		LevelsAllowed[((int)(lvl_numb))] = 1;
		UpdateMoneyVisuals();
		// A purchase can be the one that leaves no 2 among levels 1 to 15, so the last-level check
		// runs here.
		LastLevelCheck();
	}
	
	public virtual void  DeSelectLevel (float lvl_numb)
	{
		AudioController.Play("level_off");
		LevelsAllowed[((int)(lvl_numb))] = 0;	
	}
	
	
	public virtual void  UpdateMoneyVisuals ()
	{
		
		HowMuchCash = PlayerPrefs.GetFloat("CashCount_pp");
		MoneyNumbViz.text = string.Empty+ HowMuchCash + " :diam:";
	}
	
	
	public virtual void  SetAllowedLevels ()
	{
		PlayerPrefsX.SetFloatArray("LevelsAllowed", LevelsAllowed);
	}
	
	public virtual void  GetAllowedLevels ()
	{
		LevelsAllowed = PlayerPrefsX.GetFloatArray("LevelsAllowed");
	}
	
	public virtual void  FillPPWithZeros ()
	{
		// Writes the resetlevels defaults rather than zeros, then saves them.
		resetlevels();
		SetAllowedLevels();
	}
	
	
	public virtual void  ResetLevelsEdit ()
	{
		
		FillPPWithZeros();
		GetAllowedLevels();
	}
	
	public virtual void  BackToMainMenu ()
	{
		// This save is what keeps the selection changes made on this screen.
		PlayerPrefsX.SetFloatArray("LevelsAllowed", LevelsAllowed);
		
		Application.LoadLevel("MENU");
		Destroy(gameObject);
	}
	
	}
