/*
 * Holds one level-select button's state and, on click, toggles its selection, buys the level for
 * 25 saved cash, or shows the secret note. Each change is reported to LevelSelect_Events.
 */
using System;
using UnityEngine;

/// <summary>
/// One level-select button; its level number comes from its name, "lvl05_button" being level 5.
/// State: 0 deselected, 1 selected, 2 buyable, 3 secret and locked.
/// </summary>
[Serializable]
public class lvl_button : MonoBehaviour
{
	public float ButtonState;
	public float LevelNumber;
	public LevelSelect_Events LevelSelect_Events_script;

	public virtual void Awake ()
	{
		// Characters 3 and 4 of the name give the number: "lvl05_button" yields "05", which parses
		// to 5.
		LevelNumber = float.Parse(gameObject.name.Substring(3, 2));
	}

	public virtual void RecStartButtonState (float state)
	{
		ButtonState = state;
	}

	/// <summary>
	/// SelectAll and SelectNone only change state 0 or 1, so buyable and locked buttons are left
	/// alone.
	/// </summary>
	public virtual void SelectAll ()
	{
		if (ButtonState == 0)
		{
			ButtonState = 1;
			LevelSelect_Events_script.SelectLevel(LevelNumber);
		}
	}

	public virtual void SelectNone ()
	{
		if (ButtonState == 1)
		{
			ButtonState = 0;
			LevelSelect_Events_script.DeSelectLevel(LevelNumber);
		}
	}

	public virtual void GotoStateON_LastLevel ()
	{
		ButtonState = 1;
	}

	public virtual void OnClick ()
	{
		if (ButtonState == 0)
		{
			SelectAll();
		}
		else if (ButtonState == 1)
		{
			SelectNone();
		}
		else if (ButtonState == 2)
		{
			float cash = PlayerPrefs.GetFloat("CashCount_pp");
			// With less than 25 in CashCount_pp, the button stays buyable and an error sound
			// plays.
			if (cash >= 25)
			{
				PlayerPrefs.SetFloat("CashCount_pp", cash - 25);
				ButtonState = 1;
				LevelSelect_Events_script.SelectLevelBought(LevelNumber);
			}
			else
			{
				AudioController.Play("error");
			}
		}
		else if (ButtonState == 3)
		{
			LevelSelect_Events_script.BringSecretNote();
		}
	}
}
