/*
 * Shows a full-screen banner for a numbered achievement, records it in PlayerPrefs, unlocks a
 * matching level slot and forwards a message to the object tagged GAMECENTER. Callers start
 * achievement_happened as a coroutine. It pauses the game by setting Time.timeScale to 0 and
 * animates the panel with iTween tweens that ignore the time scale. continue_game undoes the pause
 * and hides the panel, and only after the two flagged achievements does it hand control back to
 * pgame_events.
 */
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;
using System;

[Serializable]
public class achievement_event : MonoBehaviour
{
	public float[] LevelsAllowed;

	private float HowManyLevels = 25;

	public UILabel ach_name_label;

	public GameObject ach_label1_go;

	public GameObject ach_label2_go;

	public GameObject lock_icon;

	public GameObject Rays;

	public GameObject ach_root;

	public float local_y;

	public float hide_x;

	public bool FishTankJustHappened = false;

	public bool ForeverAloneJustHappened = false;

	public pgame_events pgame_events_script;

	public GameObject GAMECENTER_FLURRY;

	public GameObject InviButtonRoot;

	public virtual void Start()
	{
		// Sized to 25 here, but UnlockLevel replaces this array with the stored one before using
		// it.
		LevelsAllowed = new float[((int)(HowManyLevels))];
		local_y = 250;
		hide_x = 2000;
		FishTankJustHappened = false;
		GAMECENTER_FLURRY = GameObject.FindWithTag("GAMECENTER");
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// The first wait uses scaled time, so it elapses only while the game is not already paused.
	/// Values 1 to 9 each set the label and a stored Achievement_N_pp flag, and 1 to 8 also unlock
	/// level slot 15 + N. Any other value skips every branch but still shows the panel with the
	/// label text left from before.
	/// </summary>
	public virtual IEnumerator achievement_happened(float achie)
	{
		yield return new WaitForSeconds(0.1f);
		AudioController.Play("GoalExplosion");
		if((achie == 1))
		{
			ach_name_label.text = "Level 0";
			PlayerPrefs.SetFloat("Achievement_1_pp", 1);
			UnlockLevel(1);
			GAMECENTER_FLURRY.SendMessage("Achievement1");
		}
		else
		{
			if((achie == 2))
			{
				FishTankJustHappened = true;
				ach_name_label.text = "Fish Tank";
				PlayerPrefs.SetFloat("Achievement_2_pp", 1);
				UnlockLevel(2);
				GAMECENTER_FLURRY.SendMessage("Achievement2");
			}
			else
			{
				if((achie == 3))
				{
					// Achievement 3 alone waits longer, about one second of scaled time in all,
					// before the banner freezes the game.
					yield return new WaitForSeconds(0.9f);
					ach_name_label.text = "Cheater";
					PlayerPrefs.SetFloat("Achievement_3_pp", 1);
					UnlockLevel(3);
					GAMECENTER_FLURRY.SendMessage("Achievement3");
				}
				else
				{
					if((achie == 4))
					{
						ach_name_label.text = "Hat Trick!";
						PlayerPrefs.SetFloat("Achievement_4_pp", 1);
						UnlockLevel(4);
						GAMECENTER_FLURRY.SendMessage("Achievement4");
					}
					else
					{
						if((achie == 5))
						{
							ach_name_label.text = "Speed Demon";
							PlayerPrefs.SetFloat("Achievement_5_pp", 1);
							UnlockLevel(5);
							GAMECENTER_FLURRY.SendMessage("Achievement5");
						}
						else
						{
							if((achie == 6))
							{
								ForeverAloneJustHappened = true;
								ach_name_label.text = "Forever Alone";
								PlayerPrefs.SetFloat("Achievement_6_pp", 1);
								UnlockLevel(6);
								GAMECENTER_FLURRY.SendMessage("Achievement6");
							}
							else
							{
								if((achie == 7))
								{
									ach_name_label.text = "So Funky";
									PlayerPrefs.SetFloat("Achievement_7_pp", 1);
									UnlockLevel(7);
									GAMECENTER_FLURRY.SendMessage("Achievement7");
								}
								else
								{
									if((achie == 8))
									{
										ach_name_label.text = "Hundredaire";
										PlayerPrefs.SetFloat("Achievement_8_pp", 1);
										UnlockLevel(8);
										GAMECENTER_FLURRY.SendMessage("Achievement8");
									}
									else
									{
										if((achie == 9))
										{
											ach_name_label.text = "The Last Level";
											PlayerPrefs.SetFloat("Achievement_9_pp", 1);
											GAMECENTER_FLURRY.SendMessage("Achievement9");
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Resetting the scales and parking the labels off-screen at x ±2000, y ±250 gives every
		// tween below a fixed starting point.
		lock_icon.transform.localScale = new Vector3(0, 0, 1);
		Rays.transform.localScale = new Vector3(0, 0, 1);
		InviButtonRoot.transform.localScale = new Vector3(0, 0, 1);
		ach_label1_go.transform.localPosition = new Vector3(hide_x, local_y, 0);
		ach_label2_go.transform.localPosition = new Vector3(-hide_x, -local_y, 0);
		// Gameplay stays frozen from here until continue_game sets the scale back to 1; each tween
		// below passes ignoretimescale so it still plays.
		Time.timeScale = 0;
		ach_root.transform.localPosition = new Vector3(0, 0, 0);
		iTween.ScaleTo(lock_icon, new Hashtable(){{"x", 350}, {"y", 350}, {"easetype", "spring"}, {"time", 0.5f}, {"ignoretimescale", true}});
		iTween.ScaleTo(Rays, new Hashtable(){{"x", 1500}, {"y", 1500}, {"easetype", "easeOutQuad"}, {"time", 0.6f}, {"ignoretimescale", true}});
		// The rays turn one full circle every 50 seconds and keep looping.
		iTween.RotateAdd(Rays, new Hashtable(){{"amount", new Vector3(0, 0, -360)}, {"time", 50}, {"easetype", "linear"}, {"looptype", "loop"}, {"ignoretimescale", true}});
		iTween.MoveTo(ach_label1_go, new Hashtable(){{"position", new Vector3(0, local_y, 0)}, {"time", 0.75f}, {"easetype", "easeInOutQuart"}, {"ignoretimescale", true}, {"islocal", true}});
		iTween.MoveTo(ach_label2_go, new Hashtable(){{"position", new Vector3(0, -local_y, 0)}, {"time", 0.75f}, {"easetype", "easeInOutQuart"}, {"ignoretimescale", true}, {"islocal", true}});
		iTween.ScaleTo(InviButtonRoot, new Hashtable(){{"x", 1}, {"y", 1}, {"easetype", "linear"}, {"time", 3}, {"ignoretimescale", true}});
	}

	/// <summary>
	/// Loads the stored array, marks index 15 + unlock as allowed and saves it back; unlock 2, for
	/// example, sets index 17. That index must exist in the stored array, or the assignment throws.
	/// </summary>
	public virtual void UnlockLevel(float unlock)
	{
		LevelsAllowed = PlayerPrefsX.GetFloatArray("LevelsAllowed");
		LevelsAllowed[((int)((15 + unlock)))] = 1;
		PlayerPrefsX.SetFloatArray("LevelsAllowed", LevelsAllowed);
	}

	public virtual void exit_available()
	{
	}

	/// <summary>
	/// Other achievements just unpause and move the panel to y -4000, out of view, without calling
	/// pgame_events.
	/// </summary>
	public virtual void continue_game()
	{
		Time.timeScale = 1;
		ach_root.transform.localPosition = new Vector3(0, -4000, 0);
		if(FishTankJustHappened || ForeverAloneJustHappened)
		{
			pgame_events_script.continue_to_game();
		}
	}
}
