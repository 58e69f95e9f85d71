/*
 * Detects which player reaches the goal first and then drives the win sequence: camera focus,
 * winner labels with the elapsed time, level statistics and a possible achievement. The first
 * qualifying collision, or a call to secondaryGoalObject, clears the no_winners latch so later
 * arrivals are ignored, and both paths go through Camera_And_Goal. Start must run first, because
 * it caches the tagged label and background objects that GiveTime animates and fills won_level
 * from the scene name for GoalHappened. Push counts are read from the RC_Charger on the object
 * tagged RemoteControl, not from this class's own counters.
 */
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;
using System;

[Serializable]
public class goalObject : MonoBehaviour
{
	public virtual void GiveTime()
	{
		// Elapsed time is scaled and offset from the time since the level loaded: 90 s gives 90 *
		// 0.1666 - 5 = 9.994. Up to about 30 s the result is negative.
		timetrack = (Time.timeSinceLevelLoad * 0.1666f) - 5;
		// Winner numbers 1 to 4 each pick a display string; any other value keeps the previous
		// WinnerString.
		if((winner_numb == 1))
		{
			WinnerString = "Rojo";
		}
		else
		{
			if((winner_numb == 2))
			{
				WinnerString = "Edvin";
			}
			else
			{
				if((winner_numb == 3))
				{
					WinnerString = "Guaca";
				}
				else
				{
					if((winner_numb == 4))
					{
						WinnerString = "Tibs";
					}
				}
			}
		}
		// For timetrack 75.5, minutes is 1 and seconds is 15.5; float % in C# keeps the sign, so a
		// negative timetrack gives negative seconds.
		minutes = Mathf.Floor((timetrack / 60));
		seconds = (timetrack % 60);
		Sseconds = (timetrack % 3600);
		// The zero-padded strings are set only for values below 10; otherwise they keep whatever
		// they held before.
		if((minutes >= 10))
		{
		}
		else
		{
			minutes_s = "0" + minutes.ToString();
		}
		if((seconds >= 10))
		{
		}
		else
		{
			seconds_s = "0" + Mathf.RoundToInt(seconds).ToString();
		}
		if((Sseconds >= 10))
		{
		}
		else
		{
			Sseconds_s = "0" + Mathf.RoundToInt(seconds).ToString();
		}
		// Rounding to hundredths turns 4.996 into 5: Round(499.6) / 100, shown as
		// "Rojo  -  5 seconds".
		WinnerLabel1.text = WinnerString + "  -  " + Mathf.Round((100 * timetrack)) / 100 + " seconds";
		WinnerLabel2.text = WinnerString + "  -  " + Mathf.Round((100 * timetrack)) / 100 + " seconds";
		// The backgrounds start flat and grow to height 125 over 5 s. These tweens and the label
		// moves use scaled time, so they stall while an achievement banner holds Time.timeScale at
		// 0.
		WinnerBG1.transform.localScale = new Vector3(2000, 0, 0);
		WinnerBG2.transform.localScale = new Vector3(2000, 0, 0);
		iTween.ScaleTo(WinnerBG1, new Hashtable(){{"scale", new Vector3(2000, 125, 0)}, {"time", 5}, {"islocal", true}, {"easetype", "easeOutQuad"}});
		iTween.ScaleTo(WinnerBG2, new Hashtable(){{"scale", new Vector3(2000, 125, 0)}, {"time", 5}, {"islocal", true}, {"easetype", "easeOutElastic"}});
		// Labels slide from x ±1500, where Start placed them, to x 0 over 10 s after a 3 s delay.
		iTween.MoveTo(WinnerLabel1_root, new Hashtable(){{"position", new Vector3(0, labelHeight, 0)}, {"time", 10}, {"islocal", true}, {"delay", 3}});
		iTween.MoveTo(WinnerLabel2_root, new Hashtable(){{"position", new Vector3(0, -labelHeight, 0)}, {"time", 10}, {"islocal", true}, {"delay", 3}});
	}

	/// <summary>
	/// Called from Camera_And_Goal after the camera and head-growth steps.
	/// </summary>
	public virtual void DisplayWinData()
	{
		GiveTime();
	}

	/// <summary>
	/// Blanks the labels with a space and hides the backgrounds at zero scale, placing each half
	/// labelHeight above or below the centre. All four tagged objects must exist, or the
	/// GetComponent and transform calls throw. whatlevel runs last, so won_level is set before any
	/// goal.
	/// </summary>
	public virtual void Start()
	{
		labelHeight = 150;
		WinnerLabel1_root = GameObject.FindWithTag("WinnerLabel1");
		WinnerLabel2_root = GameObject.FindWithTag("WinnerLabel2");
		WinnerLabel1 = ((UILabel)(WinnerLabel1_root.GetComponent("UILabel")));
		WinnerLabel2 = ((UILabel)(WinnerLabel2_root.GetComponent("UILabel")));
		WinnerLabel1.text = " ";
		WinnerLabel2.text = " ";
		WinnerBG1 = GameObject.FindWithTag("WinnerBG1");
		WinnerBG2 = GameObject.FindWithTag("WinnerBG2");
		WinnerBG1.transform.localScale = new Vector3(0, 0, 0);
		WinnerBG2.transform.localScale = new Vector3(0, 0, 0);
		WinnerBG1.transform.localPosition = new Vector3(0, labelHeight, 0);
		WinnerBG2.transform.localPosition = new Vector3(0, -labelHeight, 0);
		WinnerLabel1_root.transform.localPosition = new Vector3(1500, labelHeight, 0);
		WinnerLabel2_root.transform.localPosition = new Vector3(-1500, -labelHeight, 0);
		p1_push_count = 0;
		p2_push_count = 0;
		p3_push_count = 0;
		p4_push_count = 0;
		whatlevel();
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Turns the scene names level_0 through level_24 into their numbers; any other scene name
	/// leaves won_level unchanged.
	/// </summary>
	public virtual void whatlevel()
	{
		if((Application.loadedLevelName == "level_0"))
		{
			won_level = 0;
		}
		else
		{
			if((Application.loadedLevelName == "level_1"))
			{
				won_level = 1;
			}
			else
			{
				if((Application.loadedLevelName == "level_2"))
				{
					won_level = 2;
				}
				else
				{
					if((Application.loadedLevelName == "level_3"))
					{
						won_level = 3;
					}
					else
					{
						if((Application.loadedLevelName == "level_4"))
						{
							won_level = 4;
						}
						else
						{
							if((Application.loadedLevelName == "level_5"))
							{
								won_level = 5;
							}
							else
							{
								if((Application.loadedLevelName == "level_6"))
								{
									won_level = 6;
								}
								else
								{
									if((Application.loadedLevelName == "level_7"))
									{
										won_level = 7;
									}
									else
									{
										if((Application.loadedLevelName == "level_8"))
										{
											won_level = 8;
										}
										else
										{
											if((Application.loadedLevelName == "level_9"))
											{
												won_level = 9;
											}
											else
											{
												if((Application.loadedLevelName == "level_10"))
												{
													won_level = 10;
												}
												else
												{
													if((Application.loadedLevelName == "level_11"))
													{
														won_level = 11;
													}
													else
													{
														if((Application.loadedLevelName == "level_12"))
														{
															won_level = 12;
														}
														else
														{
															if((Application.loadedLevelName == "level_13"))
															{
																won_level = 13;
															}
															else
															{
																if((Application.loadedLevelName == "level_14"))
																{
																	won_level = 14;
																}
																else
																{
																	if((Application.loadedLevelName == "level_15"))
																	{
																		won_level = 15;
																	}
																	else
																	{
																		if((Application.loadedLevelName == "level_16"))
																		{
																			won_level = 16;
																		}
																		else
																		{
																			if((Application.loadedLevelName == "level_17"))
																			{
																				won_level = 17;
																			}
																			else
																			{
																				if((Application.loadedLevelName == "level_18"))
																				{
																					won_level = 18;
																				}
																				else
																				{
																					if((Application.loadedLevelName == "level_19"))
																					{
																						won_level = 19;
																					}
																					else
																					{
																						if((Application.loadedLevelName == "level_20"))
																						{
																							won_level = 20;
																						}
																						else
																						{
																							if((Application.loadedLevelName == "level_21"))
																							{
																								won_level = 21;
																							}
																							else
																							{
																								if((Application.loadedLevelName == "level_22"))
																								{
																									won_level = 22;
																								}
																								else
																								{
																									if((Application.loadedLevelName == "level_23"))
																									{
																										won_level = 23;
																									}
																									else
																									{
																										if((Application.loadedLevelName == "level_24"))
																										{
																											won_level = 24;
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only the first collision from an object named Player1 to Player4 counts. Other objects leave
	/// the latch set, so a later player hit can still win.
	/// </summary>
	public virtual void OnCollisionEnter(Collision winner)
	{
		if(no_winners)
		{
			if((winner.gameObject.name == "Player1"))
			{
				no_winners = false;
				winner_numb = 1;
				Camera_And_Goal();
			}
			else
			{
				if((winner.gameObject.name == "Player2"))
				{
					no_winners = false;
					winner_numb = 2;
					Camera_And_Goal();
				}
				else
				{
					if((winner.gameObject.name == "Player3"))
					{
						no_winners = false;
						winner_numb = 3;
						Camera_And_Goal();
					}
					else
					{
						if((winner.gameObject.name == "Player4"))
						{
							no_winners = false;
							winner_numb = 4;
							Camera_And_Goal();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Uses the same latch as OnCollisionEnter, but the caller supplies the winner number, so
	/// whichever path fires first decides the winner.
	/// </summary>
	public virtual void secondaryGoalObject(float w_n)
	{
		if(no_winners)
		{
			no_winners = false;
			winner_numb = w_n;
			Camera_And_Goal();
		}
	}

	/// <summary>
	/// The order matters here. The camera is told the winner, the head grows, then the labels and
	/// stats follow. The alone check comes last, so any achievement banner pauses the game after
	/// the win display has started.
	/// </summary>
	public virtual void Camera_And_Goal()
	{
		GameObject midpoint_object = GameObject.FindWithTag("midpoint");
		midpoint midpoint = ((midpoint)midpoint_object.GetComponent(typeof(midpoint)));
		midpoint.followState = winner_numb;
		midpoint.Winner_And_Camera();
		RControl_obj = GameObject.FindWithTag("RemoteControl");
		RControl_script = ((RC_Charger)RControl_obj.GetComponent(typeof(RC_Charger)));
		// For winner 2 with counts 3, 5, 0, 1, winnersPushCount is 5 and push_count_everyone_else
		// is 3 + 0 + 1 = 4.
		if((winner_numb == 1))
		{
			winnersPushCount = RControl_script.p1_push_count;
			push_count_everyone_else = (RControl_script.p2_push_count + (RControl_script.p3_push_count + RControl_script.p4_push_count));
		}
		else
		{
			if((winner_numb == 2))
			{
				winnersPushCount = RControl_script.p2_push_count;
				push_count_everyone_else = (RControl_script.p1_push_count + (RControl_script.p3_push_count + RControl_script.p4_push_count));
			}
			else
			{
				if((winner_numb == 3))
				{
					winnersPushCount = RControl_script.p3_push_count;
					push_count_everyone_else = (RControl_script.p2_push_count + (RControl_script.p1_push_count + RControl_script.p4_push_count));
				}
				else
				{
					if((winner_numb == 4))
					{
						winnersPushCount = RControl_script.p4_push_count;
						push_count_everyone_else = (RControl_script.p2_push_count + (RControl_script.p3_push_count + RControl_script.p1_push_count));
					}
				}
			}
		}
		RControl_script.GrowHead(winner_numb);
		DisplayWinData();
		GoalHappened();
		// When no other player pushed, the stored BoredCheaterPlayer_pp counter goes up by one,
		// whether or not achievement 3 fires.
		if((push_count_everyone_else == 0))
		{
			BoredPlayer = PlayerPrefs.GetFloat("BoredCheaterPlayer_pp");
			BoredPlayer += 1;
			PlayerPrefs.SetFloat("BoredCheaterPlayer_pp", BoredPlayer);
			// Achievement 3 starts only if it is not yet earned, isft_pp is exactly 5 and
			// PlayerStates[1] to [4] add up to 4; index 0 is not in the sum. The coroutine runs on
			// this component, so it stops if this object is disabled or destroyed.
			if(((PlayerPrefs.GetFloat("Achievement_3_pp") == 0) && ((PlayerPrefs.GetFloat("isft_pp") == 5) && (((RControl_script.PlayerStates[1] + (RControl_script.PlayerStates[2] + (RControl_script.PlayerStates[3] + RControl_script.PlayerStates[4]))) == 4)))))
			{
				achievement_event_script = (achievement_event)GameObject.FindWithTag("achievement").GetComponent("achievement_event");
				StartCoroutine(achievement_event_script.achievement_happened(3));
			}
		}
	}

	/// <summary>
	/// Starts the Game_stats coroutine with the level number from whatlevel and the winner number.
	/// </summary>
	public virtual void GoalHappened()
	{
		game_stats_script = ((Game_stats)GameObject.FindWithTag("Game_stats").GetComponent(typeof(Game_stats)));
		StartCoroutine(game_stats_script.LevelWasPlayed(won_level, winner_numb));
	}

	/// <summary>
	/// Holds an int boxed as object, set only by whatlevel.
	/// </summary>
	public object won_level;

	public float winner_numb;

	public float winningTime;

	public float winnersPushCount;

	public float p1_push_count;

	public float p2_push_count;

	public float p3_push_count;

	public float p4_push_count;

	public GameObject winner1_partcl_prefab;

	public UnityEngine.Transform Inst_point;

	private float waitTimeSecs = 10;

	/// <summary>
	/// Stays true until the first winner is recorded; nothing here sets it back.
	/// </summary>
	public bool no_winners = true;

	public float timetrack;

	public UILabel WinnerLabel1;

	public UILabel WinnerLabel2;

	public GameObject WinnerLabel1_root;

	public GameObject WinnerLabel2_root;

	public GameObject WinnerBG1;

	public GameObject WinnerBG2;

	public string WinnerString;

	/// <summary>
	/// Vertical offset of the top half of the banner; the bottom half uses its negative. Start sets
	/// it to 150.
	/// </summary>
	public float labelHeight;

	public float push_count_everyone_else;

	public achievement_event achievement_event_script;

	public Game_stats game_stats_script;

	public float minutes;

	public float seconds;

	public float Sseconds;

	public string minutes_s;

	public string seconds_s;

	public string Sseconds_s;

	public GameObject RControl_obj;

	public RC_Charger RControl_script;

	public float BoredPlayer;
}
