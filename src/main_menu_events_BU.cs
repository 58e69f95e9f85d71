/*
 * Runs the game's main menu. On Start it loads saved progress from PlayerPrefs, fills the tip,
 * comment and link tables, picks one random line for the tip label, and staggers the logo and
 * button intro tweens. The tip picker and TipPunch share ButtonAction_numb: the picker records
 * which link, if any, is showing, and a later tap on the tip head reads it to open that link's URL
 * or just shake the head. The other public methods are hooks for menu actions: scene changes,
 * cheat/reset buttons that rewrite saved keys, and an achievement trigger.
 */
using System;
using System.Collections;

[Serializable]
public class main_menu_events_BU : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Per-level values saved under "LevelsAllowed". Start allocates the array with HowManyLevels
	/// slots, and resetlevels or resetlevels_toplayed fills it before ResetPP or
	/// activate_Everything saves it. Slot 0 is never written, so it keeps the 0 from allocation.
	/// </summary>
	public float[] LevelsAllowed;
	/// <summary>
	/// Size of LevelsAllowed. Both level loops run from 1 to HowManyLevels - 1, so with 25 the
	/// levels written are 1 through 24.
	/// </summary>
	private int HowManyLevels = 25;
	
	public UnityEngine.GameObject Button_Block;
	
	
	/// <summary>
	/// Found in Start by the "achievement" tag and used by achievementHappened.
	/// </summary>
	public achievement_event achie_event_script;
	/// <summary>
	/// Looked up by the same tag as achie_event_script, but only when Start detects the pending
	/// achievement 5.
	/// </summary>
	public achievement_event achievement_event_script;
	
	public UnityEngine.GameObject curtain;
	/// <summary>
	/// Nothing in this class reads or writes this value.
	/// </summary>
	public float curtain_state;
	public UnityEngine.GameObject DD_Logo;
	public UnityEngine.GameObject button1;
	public UnityEngine.GameObject button2;
	public UnityEngine.GameObject button3;
	public UnityEngine.GameObject button4;
	public UnityEngine.GameObject TipTextLabel;
	/// <summary>
	/// Loaded from "RoundsPlayed_pp" in Start and reloaded on every RandomTip_function call. It
	/// picks the tip tier and decides in MenuStartTweens whether the tip label slides in.
	/// </summary>
	public float RoundsPlayed;
	
	//variables for AudioObject
	public AudioObject CurrentAudioObj;
	/// <summary>
	/// Holds the audioID of the music playing when RandomTip_function draws type 4, and is compared
	/// against a few fixed song IDs.
	/// </summary>
	public string CurrentSongPlaying;
	
	//base values for tips to be shown
	public float Tier1;
	/// <summary>
	/// Round-count thresholds are overwritten in Start with 15, 25 and 35, so Inspector values
	/// never reach the tip picker.
	/// </summary>
	public float Tier2;
	public float Tier3;
	
	//variables for labels. Tier1 is the easiest, Tier3 is the max
	public string[] Tier1_Tips;
	/// <summary>
	/// Every tip table is filled from index 1 upward, and the pickers only produce indices starting
	/// at 1, so slot 0 is never shown.
	/// </summary>
	public string[] Tier1_Comment;
	public string[] Tier2_Tips;
	public string[] Tier2_Comment;
	public string[] Tier3_Tips;
	public string[] Tier3_Comment;
	/// <summary>
	/// Display titles and their URLs are paired by index. The same index is stored in
	/// ButtonAction_numb so TipPunch can open Links_URL at that position.
	/// </summary>
	public string[] Links;
	public string[] Links_URL;
	
	public UILabel RandomTip;
	public UISprite TipHead;
	public UnityEngine.GameObject TipHead_OBJ;
	/// <summary>
	/// Records what a tap on the tip head does. 0 means shake the head, 1 to 25 means open
	/// Links_URL at that index, and 100 opens a fixed channel URL. RandomTip_function resets it to
	/// 0 before each draw.
	/// </summary>
	public int ButtonAction_numb;
	
	/// <summary>
	/// Loaded once in Start from "BoredPlayer_pp". A value of 6 or more unlocks the link tips. It
	/// is not reloaded later, unlike RoundsPlayed.
	/// </summary>
	public float BoredPlayer;
	/// <summary>
	/// Upper bound for the first draw once the player is past Tier3. See the branch that sets it.
	/// </summary>
	public float TheLastRandom;
	
	/// <summary>
	/// Accumulates the nine saved achievement flags and is then turned into the count of
	/// achievements not yet earned, which Tier1 tip 3 displays.
	/// </summary>
	public float achieved;
	
	/// <summary>
	/// Scratch values for PlusOneRound. They only carry PlayerPrefs values between a read and the
	/// write back.
	/// </summary>
	public float PlusMoney;
	public float PlusRounds;
	
	/// <summary>
	/// Order matters here. The tier thresholds and tables must be filled before RandomTip_function
	/// reads them, and RoundsPlayed must be loaded before MenuStartTweens checks it. LevelsAllowed
	/// is allocated here, so ResetPP and activate_Everything only work after Start has run.
	/// </summary>
	public virtual void Start()
	{
		// A missing key reads as 0, so a fresh install starts with BoredPlayer 0 and RoundsPlayed
		// 0, which gives the Tier1 tips and hides the tip label.
		BoredPlayer = UnityEngine.PlayerPrefs.GetFloat("BoredPlayer_pp");
		RoundsPlayed = UnityEngine.PlayerPrefs.GetFloat("RoundsPlayed_pp");
		Tier1 = 15;
		Tier2 = 25;
		Tier3 = 35;
		
		Tier1_Tips = new string[10];
		Tier1_Comment = new string[10];
		Tier2_Tips = new string[10];
		Tier2_Comment = new string[10];
		Tier3_Tips = new string[10];
		Tier3_Comment = new string[10];
		Links = new string[30];
		Links_URL = new string[30];
		
		// Each flag is expected to be 0 or 1. The sum is added onto the field's current value
		// rather than assigned.
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_1_pp");
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_2_pp");
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_3_pp");
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_4_pp");
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_5_pp");
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_6_pp");
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_7_pp");
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_8_pp");
		achieved += UnityEngine.PlayerPrefs.GetFloat("Achievement_9_pp");
		
		// Converts earned achievements into remaining ones. For example, flags 1, 4 and 7 set
		// gives 3 earned, so the value becomes 9 - 3 = 6.
		achieved = 9 - achieved;
		
		Tier1_Tips[1] = "Playing with friends generates more diamonds!";
		Tier1_Tips[2] = "Use the Mixer to modify the game";
		// The string is built once here, so the count shown is fixed when Start runs. An
		// achievement earned later in the same menu session won't change it.
		Tier1_Tips[3] = "There are " + achieved + " Secret Levels to be discovered";
		Tier1_Tips[4] = "Use diamonds to get more funky songs to the game";
		
		Tier2_Tips[1] = "It feels like playing on Ice  -  Power = 0, Slipperiness = 0";
		Tier2_Tips[2] = "You can find Level 0, if you try to enter no level at all";
		Tier2_Tips[3] = "Embrace the chaos and check the random from the Mixer.";
		// Also fixed at Start time. RoundsPlayed changed later by PlusOneRound won't show here
		// until the next Start.
		Tier2_Tips[4] = "You have played " + RoundsPlayed + " games so far";
		
		Tier3_Tips[1] = "Snail Race!  -  Power = 0, Slipperiness = 100";
		Tier3_Tips[2] = "Watching 4 bots play is almost like watching a fish tank";
		Tier3_Tips[3] = "Demon Dash was originally made to be played with only Chaos Mode.";
		
		Tier1_Comment[1] = "Rojo means Red in spanish";
		Tier1_Comment[2] = "A dash a day keeps the doctor away";
		Tier1_Comment[3] = "I wish this game was about Jumping";
		
		Tier2_Comment[1] = "My name should be EdWIN as I have scored the most stars world wide";
		Tier2_Comment[2] = "Did you enjoy playing? Rate the game, maybe";
		Tier2_Comment[3] = "Playing with friends is always more fun";
		Tier2_Comment[4] = "Play alone long enough and you start to see links here";
		
		Tier3_Comment[1] = "Do you have great ideas for a level? #DemonDash";
		Tier3_Comment[2] = "Sign up for the Demon Dash world tournament 2014";
		Tier3_Comment[3] = "The Last Level was actually one of the first levels made.";
		
		//LINK LIST
		Links[1] = "Random Article on Wikipedia";
		Links_URL[1] = "http://en.wikipedia.org/wiki/Special:Random";
		
		Links[2] = "Don’t Hug Me I’m Scared";
		Links_URL[2] = "http://www.youtube.com/watch?v=9C_HReR_McQ";
		
		Links[3] = "Creepy Commercial from 1960’s";
		Links_URL[3] = "https://www.youtube.com/watch?v=O2vBJt1iG60";
		
		Links[4] = "How to make Paper Shuriken";
		Links_URL[4] = "http://www.youtube.com/watch?v=4IzUXJSvB_g";
		
		Links[5] = "How to make Paper Claws";
		Links_URL[5] = "http://www.youtube.com/watch?v=HXjzq7Od8Y8";
		
		Links[6] = "How to make Train Whistle";
		Links_URL[6] = "http://www.youtube.com/watch?v=43nYG_HQxE8";
		
		Links[7] = "This is… Japan World Cup 3";
		Links_URL[7] = "http://www.youtube.com/watch?v=sdmsRcsl_xA";
		
		Links[8] = "GeoGuessr - Let’s explore the world!";
		Links_URL[8] = "http://geoguessr.com/";
		
		Links[9] = "Halloween Scare Prank #1";
		Links_URL[9] = "http://www.youtube.com/watch?v=tsL_JDtVbww";
		
		Links[10] = "Halloween Scare Prank #2";
		Links_URL[10] = "http://www.youtube.com/watch?v=5NgGFKlim6Q";
		
		Links[11] = "Halloween Scare Prank #3";
		Links_URL[11] = "http://www.youtube.com/watch?v=pFOp5K7mghc";
		
		Links[12] = "Bears Bears Bears";
		Links_URL[12] = "http://www.youtube.com/watch?v=phnv3qwZKAo";
		
		Links[13] = "Under The Sea";
		Links_URL[13] = "http://www.youtube.com/watch?v=771injTWvvc";
		
		Links[14] = "Awesome Banjo Play";
		Links_URL[14] = "http://www.youtube.com/watch?v=VKnPRvdeT0s";
		
		Links[15] = "Mike Myers says...";
		Links_URL[15] = "http://www.youtube.com/watch?v=RIevazPIPzU";
		
		Links[16] = "Hang drums have an enchanting sound";
		Links_URL[16] = "http://www.youtube.com/watch?v=8jvlDlWBu40";
		
		Links[17] = "Voodoo Chile - Jimi Hendrix / Gayageum ver. by Luna";
		Links_URL[17] = "http://www.youtube.com/watch?v=NfOHjeI-Bns";
		
		Links[18] = "Arnold - But That Cookie Down";
		Links_URL[18] = "http://www.youtube.com/watch?v=_IROZqyCmn0";
		
		Links[19] = "X-Manatees";
		Links_URL[19] = "http://www.pleated-jeans.com/2013/10/24/x-manatees-the-x-men-as-manatees-8-pics/";
		
		Links[20] = "Sail - Awolnation on Musical Tesla coil";
		Links_URL[20] = "http://www.youtube.com/watch?v=v3D_uG2ET2s";
		
		Links[21] = "Mechanical singing bird";
		Links_URL[21] = "http://www.youtube.com/watch?v=tPKFT_t2rL0";
		
		Links[22] = "Grandfather clock";
		Links_URL[22] = "http://www.youtube.com/watch?v=RN5WA17rFVw";
		
		Links[23] = "Kid Snippets: Math Class";
		Links_URL[23] = "http://www.youtube.com/watch?v=KdxEAt91D7k";
		
		Links[24] = "THePETEBOX Future Loops - Panther Dance";
		Links_URL[24] = "http://www.youtube.com/watch?v=2ji6sJLFc8A";
		
		Links[25] = "Fastest Guitarist in the world?";
		Links_URL[25] = "http://www.youtube.com/watch?v=zx00BCUqI7U";
		
		// Picks the first tip only after every table above is filled. An earlier call would assign
		// null strings to the label.
		RandomTip_function();
		MenuStartTweens();
		achie_event_script = UnityEngine.GameObject.FindGameObjectWithTag("achievement").GetComponent<achievement_event>();
		// Allocated after the tip and tween setup. Only the reset methods read it, and none of
		// them run during Start.
		LevelsAllowed = new float[HowManyLevels];
		activate_mixer_n_levels();
		
		// Fires achievement 5 when the saved "SpeedDemonHappened_pp" flag is 1 but achievement 5
		// is still 0. The coroutine runs on this menu object.
		if (UnityEngine.PlayerPrefs.GetFloat("SpeedDemonHappened_pp") == 1 && UnityEngine.PlayerPrefs.GetFloat("Achievement_5_pp") == 0)
		{
			UnityEngine.Debug.Log("SHOW The LAST LEVEL!!!");
			achievement_event_script = UnityEngine.GameObject.FindWithTag("achievement").GetComponent<achievement_event>();
			StartCoroutine(achievement_event_script.achievement_happened(5));
		}
	}
	
	public virtual void Update()
	{
	}
	
	
	/// <summary>
	/// Draws one random line for the tip label and sets the head sprite to match. It starts by
	/// choosing a random head (1 to 4). At most 35 rounds it draws a type: 1 picks a tip from the
	/// player's tier, 2 picks a comment from that tier, 3 picks a link, and 4 reacts to the current
	/// song. Past 35 rounds it draws from a combined pool of all tips and comments, or from the
	/// links if the player is bored.
	/// </summary>
	public virtual void RandomTip_function()
	{
		ButtonAction_numb = 0;
		RoundsPlayed = UnityEngine.PlayerPrefs.GetFloat("RoundsPlayed_pp");
		// Random.Range includes both ends and Mathf.Round rounds halves to even. So [0.55, 4.45]
		// gives 1 for [0.55, 1.5), 2 for [1.5, 2.5], 3 for (2.5, 3.5) and 4 for [3.5, 4.45]. That
		// makes four roughly even outcomes of width about 1. The same 0.55/.45 bounds are used for
		// every draw below.
		float RandomHead = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 4.45f));
		if (RandomHead == 1)
		{
			TipHead.spriteName = "tiphead_001";
		}
		else
		{
			if (RandomHead == 2)
			{
				TipHead.spriteName = "tiphead_002";
			}
			else
			{
				if (RandomHead == 3)
				{
					TipHead.spriteName = "tiphead_003";
				}
				else
				{
					if (RandomHead == 4)
					{
						TipHead.spriteName = "tiphead_004";
					}
				}
			}
		}
		// 35 or fewer rounds uses the tiered picks. Anything higher falls to the combined pool at
		// the bottom.
		if (RoundsPlayed <= Tier3)
		{
			// This upper bound is 3.6, not 3.45 or 4.45. Types 1 to 3 each get a width of about 1,
			// while 4 only comes from [3.5, 3.6]. That makes the song reaction roughly 3 percent
			// of draws.
			float RandomType = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 3.6f));
			if (RandomType == 1)
			{
				// The tiers nest, so the lowest matching threshold wins. For example, RoundsPlayed
				// 20 fails the 15 check, passes the 25 check and gets a Tier2 tip. RoundsPlayed 30
				// reaches the Tier3 check.
				if (RoundsPlayed <= Tier1)
				{
					float TipType = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 4.45f));
					if (TipType == 1)
					{
						RandomTip.text = Tier1_Tips[1];
					}
					else
					{
						if (TipType == 2)
						{
							RandomTip.text = Tier1_Tips[2];
						}
						else
						{
							if (TipType == 3)
							{
								RandomTip.text = Tier1_Tips[3];
							}
							else
							{
								if (TipType == 4)
								{
									RandomTip.text = Tier1_Tips[4];
								}
							}
						}
					}
				}
				else
				{
					if (RoundsPlayed <= Tier2)
					{
						float TipNump2 = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 4.45f));
						if (TipNump2 == 1)
						{
							RandomTip.text = Tier2_Tips[1];
						}
						else
						{
							if (TipNump2 == 2)
							{
								RandomTip.text = Tier2_Tips[2];
							}
							else
							{
								if (TipNump2 == 3)
								{
									RandomTip.text = Tier2_Tips[3];
								}
								else
								{
									if (TipNump2 == 4)
									{
										RandomTip.text = Tier2_Tips[4];
									}
								}
							}
						}
					}
					else
					{
						if (RoundsPlayed <= Tier3)
						{
							// A bound of 3.45 rounds to at most 3, matching the three Tier3 tips
							// that are filled.
							float TipNump3 = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 3.45f));
							if (TipNump3 == 1)
							{
								RandomTip.text = Tier3_Tips[1];
							}
							else
							{
								if (TipNump3 == 2)
								{
									RandomTip.text = Tier3_Tips[2];
								}
								else
								{
									if (TipNump3 == 3)
									{
										RandomTip.text = Tier3_Tips[3];
									}
								}
							}
						}
					}
				}
			}
			else
			{
				if (RandomType == 2)
				{
					if (RoundsPlayed <= Tier1)
					{
						// Only three Tier1 comments exist, so the bound is 3.45. Comments 1 and 3
						// replace the random head with a fixed sprite, while comment 2 keeps the
						// head drawn above.
						float TipNump = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 3.45f));
						if (TipNump == 1)
						{
							RandomTip.text = Tier1_Comment[1];
							TipHead.spriteName = "tiphead_001";
						}
						else
						{
							if (TipNump == 2)
							{
								RandomTip.text = Tier1_Comment[2];
							}
							else
							{
								if (TipNump == 3)
								{
									RandomTip.text = Tier1_Comment[3];
									TipHead.spriteName = "tiphead_003";
								}
							}
						}
					}
					else
					{
						if (RoundsPlayed <= Tier2)
						{
							// Tier2 has four comments, so the full 1 to 4 range is used. Only
							// comment 1 forces a specific head sprite.
							float TipNum = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 4.45f));
							if (TipNum == 1)
							{
								RandomTip.text = Tier2_Comment[1];
								TipHead.spriteName = "tiphead_002";
							}
							else
							{
								if (TipNum == 2)
								{
									RandomTip.text = Tier2_Comment[2];
								}
								else
								{
									if (TipNum == 3)
									{
										RandomTip.text = Tier2_Comment[3];
									}
									else
									{
										if (TipNum == 4)
										{
											RandomTip.text = Tier2_Comment[4];
										}
									}
								}
							}
						}
						else
						{
							if (RoundsPlayed <= Tier3)
							{
								float TipNums = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 3.45f));
								if (TipNums == 1)
								{
									RandomTip.text = Tier3_Comment[1];
								}
								else
								{
									if (TipNums == 2)
									{
										RandomTip.text = Tier3_Comment[2];
									}
									else
									{
										if (TipNums == 3)
										{
											RandomTip.text = Tier3_Comment[3];
										}
									}
								}
							}
						}
					}
				}
				else
				{
					if (RandomType == 3)
					{
						// Links only show to a bored player. If BoredPlayer is under 6, the whole
						// function is run again from the top. That redraws the head and resets
						// ButtonAction_numb, so a different line replaces the link.
						if (BoredPlayer >= 6)
						{
							// Default link head. Links 1, 8 and 19 override it below with their
							// own sprites.
							TipHead.spriteName = "tiphead_005";
							// Rounds to 1 through 25, one value per filled link. The matching
							// ButtonAction_numb is what lets TipPunch open the right URL.
							float TipNumLink = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 25.45f));
							if (TipNumLink == 1)
							{
								ButtonAction_numb = 1;
								RandomTip.text = Links[1];
								TipHead.spriteName = "tiphead_011";
							}
							else
							{
								if (TipNumLink == 2)
								{
									ButtonAction_numb = 2;
									RandomTip.text = Links[2];
								}
								else
								{
									if (TipNumLink == 3)
									{
										ButtonAction_numb = 3;
										RandomTip.text = Links[3];
									}
									else
									{
										if (TipNumLink == 4)
										{
											ButtonAction_numb = 4;
											RandomTip.text = Links[4];
										}
										else
										{
											if (TipNumLink == 5)
											{
												ButtonAction_numb = 5;
												RandomTip.text = Links[5];
											}
											else
											{
												if (TipNumLink == 6)
												{
													ButtonAction_numb = 6;
													RandomTip.text = Links[6];
												}
												else
												{
													if (TipNumLink == 7)
													{
														ButtonAction_numb = 7;
														RandomTip.text = Links[7];
													}
													else
													{
														if (TipNumLink == 8)
														{
															ButtonAction_numb = 8;
															RandomTip.text = Links[8];
															TipHead.spriteName = "tiphead_010";
														}
														else
														{
															if (TipNumLink == 9)
															{
																ButtonAction_numb = 9;
																RandomTip.text = Links[9];
															}
															else
															{
																if (TipNumLink == 10)
																{
																	ButtonAction_numb = 10;
																	RandomTip.text = Links[10];
																}
																else
																{
																	if (TipNumLink == 11)
																	{
																		ButtonAction_numb = 11;
																		RandomTip.text = Links[11];
																	}
																	else
																	{
																		if (TipNumLink == 12)
																		{
																			ButtonAction_numb = 12;
																			RandomTip.text = Links[12];
																		}
																		else
																		{
																			if (TipNumLink == 13)
																			{
																				ButtonAction_numb = 13;
																				RandomTip.text = Links[13];
																			}
																			else
																			{
																				if (TipNumLink == 14)
																				{
																					ButtonAction_numb = 14;
																					RandomTip.text = Links[14];
																				}
																				else
																				{
																					if (TipNumLink == 15)
																					{
																						ButtonAction_numb = 15;
																						RandomTip.text = Links[15];
																					}
																					else
																					{
																						if (TipNumLink == 16)
																						{
																							ButtonAction_numb = 16;
																							RandomTip.text = Links[16];
																						}
																						else
																						{
																							if (TipNumLink == 17)
																							{
																								ButtonAction_numb = 17;
																								RandomTip.text = Links[17];
																							}
																							else
																							{
																								if (TipNumLink == 18)
																								{
																									ButtonAction_numb = 18;
																									RandomTip.text = Links[18];
																								}
																								else
																								{
																									if (TipNumLink == 19)
																									{
																										ButtonAction_numb = 19;
																										RandomTip.text = Links[19];
																										TipHead.spriteName = "tiphead_010";
																									}
																									else
																									{
																										if (TipNumLink == 20)
																										{
																											ButtonAction_numb = 20;
																											RandomTip.text = Links[20];
																										}
																										else
																										{
																											if (TipNumLink == 21)
																											{
																												ButtonAction_numb = 21;
																												RandomTip.text = Links[21];
																											}
																											else
																											{
																												if (TipNumLink == 22)
																												{
																													ButtonAction_numb = 22;
																													RandomTip.text = Links[22];
																												}
																												else
																												{
																													if (TipNumLink == 23)
																													{
																														ButtonAction_numb = 23;
																														RandomTip.text = Links[23];
																													}
																													else
																													{
																														if (TipNumLink == 24)
																														{
																															ButtonAction_numb = 24;
																															RandomTip.text = Links[24];
																														}
																														else
																														{
																															if (TipNumLink == 25)
																															{
																																ButtonAction_numb = 25;
																																RandomTip.text = Links[25];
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
						else
						{
							// Only type 3 recurses. Since each new pass draws type 3 with about a
							// one-in-three chance, repeated recursion becomes rare quickly.
							RandomTip_function();
						}
					}
					else
					{
						if (RandomType == 4)
						{
							// Reads the ID of the music the AudioController is playing right now.
							// The text depends only on that ID, not on the player's tier.
							CurrentAudioObj = AudioController.GetCurrentMusic();
							CurrentSongPlaying = CurrentAudioObj.audioID;
							if (CurrentSongPlaying == "Slapstick")
							{
								// Three song IDs share one message and head, and value 100 tells
								// TipPunch to open the fixed channel URL. The "GameG" song also
								// sets 100, so tapping it opens the same channel.
								ButtonAction_numb = 100;
								RandomTip.text = "Go to Youtube and listen more music from WaterFlame";
								TipHead.spriteName = "tiphead_008";
							}
							else
							{
								if (CurrentSongPlaying == "PrototypeRaptor")
								{
									ButtonAction_numb = 100;
									RandomTip.text = "Go to Youtube and listen more music from WaterFlame";
									TipHead.spriteName = "tiphead_008";
								}
								else
								{
									if (CurrentSongPlaying == "TheFatRat")
									{
										ButtonAction_numb = 100;
										RandomTip.text = "Go to Youtube and listen more music from WaterFlame";
										TipHead.spriteName = "tiphead_008";
									}
									else
									{
										if (CurrentSongPlaying == "GameG")
										{
											ButtonAction_numb = 100;
											RandomTip.text = "This song is remixed from one of the Gamegrumps videos";
											TipHead.spriteName = "tiphead_008";
										}
										else
										{
											// Any other song shows a plain line and leaves
											// ButtonAction_numb at 0, so a tap only shakes the
											// head.
											RandomTip.text = "So quiet here...";
										}
									}
								}
							}
						}
					}
				}
			}
		}
		else
		{
			// Past 35 rounds, the second outcome (links) is only reachable when bored. A bound of
			// 2.45 rounds to 1 or 2, while 1.45 always rounds to 1.
			if (BoredPlayer >= 6)
			{
				TheLastRandom = 2.45f;
			}
			else
			{
				TheLastRandom = 1.45f;
			}
			// For example, with BoredPlayer 7 the draw lands in [0.55, 2.45]: values below 1.5
			// give 1 (the text pool) and 1.5 or more give 2 (links). With BoredPlayer 3 it is
			// always 1.
			float TipNums1 = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, TheLastRandom));
			if (TipNums1 == 1)
			{
				// Combined pool of 20 entries, mapped in order: Tier1 tips 1 to 3, Tier2 tips 1 to
				// 3, Tier3 tips 1 to 3, the nine tier comments, then Tier2 tip 4 and Tier2 comment
				// 4 at 19 and 20. Tier1 tip 4 is not in this pool.
				float RandomLastText = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 20.45f));
				if (RandomLastText == 1)
				{
					RandomTip.text = Tier1_Tips[1];
				}
				else
				{
					if (RandomLastText == 2)
					{
						RandomTip.text = Tier1_Tips[2];
					}
					else
					{
						if (RandomLastText == 3)
						{
							RandomTip.text = Tier1_Tips[3];
						}
						else
						{
							if (RandomLastText == 4)
							{
								RandomTip.text = Tier2_Tips[1];
							}
							else
							{
								if (RandomLastText == 5)
								{
									RandomTip.text = Tier2_Tips[2];
								}
								else
								{
									if (RandomLastText == 6)
									{
										RandomTip.text = Tier2_Tips[3];
									}
									else
									{
										if (RandomLastText == 7)
										{
											RandomTip.text = Tier3_Tips[1];
										}
										else
										{
											if (RandomLastText == 8)
											{
												RandomTip.text = Tier3_Tips[2];
											}
											else
											{
												if (RandomLastText == 9)
												{
													RandomTip.text = Tier3_Tips[3];
												}
												else
												{
													if (RandomLastText == 10)
													{
														RandomTip.text = Tier1_Comment[1];
														// The same head overrides as in the tiered comment
														// branches, so a line keeps its head whichever path
														// shows it.
														TipHead.spriteName = "tiphead_001";
													}
													else
													{
														if (RandomLastText == 11)
														{
															RandomTip.text = Tier1_Comment[2];
														}
														else
														{
															if (RandomLastText == 12)
															{
																RandomTip.text = Tier1_Comment[3];
																TipHead.spriteName = "tiphead_003";
															}
															else
															{
																if (RandomLastText == 13)
																{
																	RandomTip.text = Tier2_Comment[1];
																	TipHead.spriteName = "tiphead_002";
																}
																else
																{
																	if (RandomLastText == 14)
																	{
																		RandomTip.text = Tier2_Comment[2];
																	}
																	else
																	{
																		if (RandomLastText == 15)
																		{
																			RandomTip.text = Tier2_Comment[3];
																		}
																		else
																		{
																			if (RandomLastText == 16)
																			{
																				RandomTip.text = Tier3_Comment[1];
																			}
																			else
																			{
																				if (RandomLastText == 17)
																				{
																					RandomTip.text = Tier3_Comment[2];
																				}
																				else
																				{
																					if (RandomLastText == 18)
																					{
																						RandomTip.text = Tier3_Comment[3];
																					}
																					else
																					{
																						if (RandomLastText == 19)
																						{
																							RandomTip.text = Tier2_Tips[4];
																						}
																						else
																						{
																							if (RandomLastText == 20)
																							{
																								RandomTip.text = Tier2_Comment[4];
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
			else
			{
				// This repeats the link table from the bored branch above, with the same sprite
				// overrides and ButtonAction_numb values.
				if (TipNums1 == 2)
				{
					TipHead.spriteName = "tiphead_005";
					float TipNumLink = UnityEngine.Mathf.Round(UnityEngine.Random.Range(0.55f, 25.45f));
					if (TipNumLink == 1)
					{
						ButtonAction_numb = 1;
						RandomTip.text = Links[1];
						TipHead.spriteName = "tiphead_011";
					}
					else
					{
						if (TipNumLink == 2)
						{
							ButtonAction_numb = 2;
							RandomTip.text = Links[2];
						}
						else
						{
							if (TipNumLink == 3)
							{
								ButtonAction_numb = 3;
								RandomTip.text = Links[3];
							}
							else
							{
								if (TipNumLink == 4)
								{
									ButtonAction_numb = 4;
									RandomTip.text = Links[4];
								}
								else
								{
									if (TipNumLink == 5)
									{
										ButtonAction_numb = 5;
										RandomTip.text = Links[5];
									}
									else
									{
										if (TipNumLink == 6)
										{
											ButtonAction_numb = 6;
											RandomTip.text = Links[6];
										}
										else
										{
											if (TipNumLink == 7)
											{
												ButtonAction_numb = 7;
												RandomTip.text = Links[7];
											}
											else
											{
												if (TipNumLink == 8)
												{
													ButtonAction_numb = 8;
													RandomTip.text = Links[8];
													TipHead.spriteName = "tiphead_010";
												}
												else
												{
													if (TipNumLink == 9)
													{
														ButtonAction_numb = 9;
														RandomTip.text = Links[9];
													}
													else
													{
														if (TipNumLink == 10)
														{
															ButtonAction_numb = 10;
															RandomTip.text = Links[10];
														}
														else
														{
															if (TipNumLink == 11)
															{
																ButtonAction_numb = 11;
																RandomTip.text = Links[11];
															}
															else
															{
																if (TipNumLink == 12)
																{
																	ButtonAction_numb = 12;
																	RandomTip.text = Links[12];
																}
																else
																{
																	if (TipNumLink == 13)
																	{
																		ButtonAction_numb = 13;
																		RandomTip.text = Links[13];
																	}
																	else
																	{
																		if (TipNumLink == 14)
																		{
																			ButtonAction_numb = 14;
																			RandomTip.text = Links[14];
																		}
																		else
																		{
																			if (TipNumLink == 15)
																			{
																				ButtonAction_numb = 15;
																				RandomTip.text = Links[15];
																			}
																			else
																			{
																				if (TipNumLink == 16)
																				{
																					ButtonAction_numb = 16;
																					RandomTip.text = Links[16];
																				}
																				else
																				{
																					if (TipNumLink == 17)
																					{
																						ButtonAction_numb = 17;
																						RandomTip.text = Links[17];
																					}
																					else
																					{
																						if (TipNumLink == 18)
																						{
																							ButtonAction_numb = 18;
																							RandomTip.text = Links[18];
																						}
																						else
																						{
																							if (TipNumLink == 19)
																							{
																								ButtonAction_numb = 19;
																								RandomTip.text = Links[19];
																								TipHead.spriteName = "tiphead_010";
																							}
																							else
																							{
																								if (TipNumLink == 20)
																								{
																									ButtonAction_numb = 20;
																									RandomTip.text = Links[20];
																								}
																								else
																								{
																									if (TipNumLink == 21)
																									{
																										ButtonAction_numb = 21;
																										RandomTip.text = Links[21];
																									}
																									else
																									{
																										if (TipNumLink == 22)
																										{
																											ButtonAction_numb = 22;
																											RandomTip.text = Links[22];
																										}
																										else
																										{
																											if (TipNumLink == 23)
																											{
																												ButtonAction_numb = 23;
																												RandomTip.text = Links[23];
																											}
																											else
																											{
																												if (TipNumLink == 24)
																												{
																													ButtonAction_numb = 24;
																													RandomTip.text = Links[24];
																												}
																												else
																												{
																													if (TipNumLink == 25)
																													{
																														ButtonAction_numb = 25;
																														RandomTip.text = Links[25];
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
			}
		}
	}
	
	
	/// <summary>
	/// Handles a tap on the tip head. It reads ButtonAction_numb as left by the last
	/// RandomTip_function call. Each value from 1 to 25 opens Links_URL at that index, 100 opens a
	/// fixed channel URL, and 0 plays a head-shake tween with a sound.
	/// </summary>
	public virtual void TipPunch()
	{
		if (ButtonAction_numb == 0)
		{
			// With no link showing, a tap gives a 5-second rotation punch of -25 around z plus the
			// shake sound.
			UnityEngine.GameObject headObject = TipHead_OBJ;
			Hashtable headPunchArgs = new Hashtable();
			headPunchArgs.Add("z", -25);
			headPunchArgs.Add("time", 5);
			iTween.PunchRotation(headObject, headPunchArgs);
			AudioController.Play("headshake_menu");
		}
		else
		{
			if (ButtonAction_numb == 1)
			{
				UnityEngine.Application.OpenURL(Links_URL[1]);
			}
			else
			{
				if (ButtonAction_numb == 2)
				{
					UnityEngine.Application.OpenURL(Links_URL[2]);
				}
				else
				{
					if (ButtonAction_numb == 3)
					{
						UnityEngine.Application.OpenURL(Links_URL[3]);
					}
					else
					{
						if (ButtonAction_numb == 4)
						{
							UnityEngine.Application.OpenURL(Links_URL[4]);
						}
						else
						{
							if (ButtonAction_numb == 5)
							{
								UnityEngine.Application.OpenURL(Links_URL[5]);
							}
							else
							{
								if (ButtonAction_numb == 6)
								{
									UnityEngine.Application.OpenURL(Links_URL[6]);
								}
								else
								{
									if (ButtonAction_numb == 7)
									{
										UnityEngine.Application.OpenURL(Links_URL[7]);
									}
									else
									{
										if (ButtonAction_numb == 8)
										{
											UnityEngine.Application.OpenURL(Links_URL[8]);
										}
										else
										{
											if (ButtonAction_numb == 9)
											{
												UnityEngine.Application.OpenURL(Links_URL[9]);
											}
											else
											{
												if (ButtonAction_numb == 10)
												{
													UnityEngine.Application.OpenURL(Links_URL[10]);
												}
												else
												{
													if (ButtonAction_numb == 11)
													{
														UnityEngine.Application.OpenURL(Links_URL[11]);
													}
													else
													{
														if (ButtonAction_numb == 12)
														{
															UnityEngine.Application.OpenURL(Links_URL[12]);
														}
														else
														{
															if (ButtonAction_numb == 13)
															{
																UnityEngine.Application.OpenURL(Links_URL[13]);
															}
															else
															{
																if (ButtonAction_numb == 14)
																{
																	UnityEngine.Application.OpenURL(Links_URL[14]);
																}
																else
																{
																	if (ButtonAction_numb == 15)
																	{
																		UnityEngine.Application.OpenURL(Links_URL[15]);
																	}
																	else
																	{
																		if (ButtonAction_numb == 16)
																		{
																			UnityEngine.Application.OpenURL(Links_URL[16]);
																		}
																		else
																		{
																			if (ButtonAction_numb == 17)
																			{
																				UnityEngine.Application.OpenURL(Links_URL[17]);
																			}
																			else
																			{
																				if (ButtonAction_numb == 18)
																				{
																					UnityEngine.Application.OpenURL(Links_URL[18]);
																				}
																				else
																				{
																					if (ButtonAction_numb == 100)
																					{
																						UnityEngine.Application.OpenURL("http://www.youtube.com/user/waterflame89");
																					}
																					else
																					{
																						// Values 19 to 25 go through one range check and
																						// index Links_URL directly. The result is the same
																						// as the separate branches for 1 to 18. Values
																						// outside 0 to 25 and other than 100 do nothing.
																						if (ButtonAction_numb >= 19 && ButtonAction_numb <= 25)
																						{
																							UnityEngine.Application.OpenURL(Links_URL[ButtonAction_numb]);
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
	/// Builds the intro animation from each object's current layout. It records the target scale or
	/// position, moves the object away, then tweens it back. The scene's resting layout therefore
	/// has to be in place before this runs, which is why Start calls it once.
	/// </summary>
	public virtual void MenuStartTweens()
	{
		// Saves the logo's scale before it is zeroed, since the tween below needs those values as
		// its target.
		float scalex = DD_Logo.transform.localScale.x;
		float scaley = DD_Logo.transform.localScale.y;
		// Setting x to 0 and then y to 0 collapses the logo. After a 1-second delay it grows back
		// to the saved size over 5 seconds with an elastic ease.
		DD_Logo.transform.localScale = new UnityEngine.Vector3(0, DD_Logo.transform.localScale.y, DD_Logo.transform.localScale.z);
		DD_Logo.transform.localScale = new UnityEngine.Vector3(DD_Logo.transform.localScale.x, 0, DD_Logo.transform.localScale.z);
		Hashtable logoScaleArgs = new Hashtable();
		logoScaleArgs.Add("x", scalex);
		logoScaleArgs.Add("y", scaley);
		logoScaleArgs.Add("time", 5);
		logoScaleArgs.Add("easetype", "easeOutElastic");
		logoScaleArgs.Add("delay", 1);
		iTween.ScaleTo(DD_Logo, logoScaleArgs);
		Hashtable logoPunchArgs = new Hashtable();
		logoPunchArgs.Add("z", 15);
		logoPunchArgs.Add("time", 5);
		logoPunchArgs.Add("delay", 1);
		iTween.PunchRotation(DD_Logo, logoPunchArgs);
		// Buttons end where they were placed in the scene. Each is shifted 1400 units along x
		// here, then slides back to its saved local position.
		UnityEngine.Vector3 b1pos = button1.transform.localPosition;
		UnityEngine.Vector3 b2pos = button2.transform.localPosition;
		UnityEngine.Vector3 b3pos = button3.transform.localPosition;
		UnityEngine.Vector3 b4pos = button4.transform.localPosition;
		button1.transform.localPosition += new UnityEngine.Vector3(1400, 0, 0);
		button2.transform.localPosition += new UnityEngine.Vector3(1400, 0, 0);
		button3.transform.localPosition += new UnityEngine.Vector3(1400, 0, 0);
		button4.transform.localPosition += new UnityEngine.Vector3(1400, 0, 0);
		// Timing in seconds. Each slide lasts anim_speed (4), and each punch starts delay2 (0.5)
		// after its own slide ends.
		float stagger = 1;
		float delay = 2;
		float anim_speed = 4;
		float anim_speed2 = 8;
		float delay2 = 0.5f;
		Hashtable button1MoveArgs = new Hashtable();
		button1MoveArgs.Add("position", b1pos);
		button1MoveArgs.Add("time", anim_speed);
		button1MoveArgs.Add("easetype", "easeInQuad");
		button1MoveArgs.Add("islocal", true);
		// One stagger apart, so the buttons start sliding back at 3, 4, 5 and 6 s.
		button1MoveArgs.Add("delay", delay + stagger);
		iTween.MoveTo(button1, button1MoveArgs);
		Hashtable button2MoveArgs = new Hashtable();
		button2MoveArgs.Add("position", b2pos);
		button2MoveArgs.Add("time", anim_speed);
		button2MoveArgs.Add("easetype", "easeInQuad");
		button2MoveArgs.Add("islocal", true);
		button2MoveArgs.Add("delay", delay + 2 * stagger);
		iTween.MoveTo(button2, button2MoveArgs);
		Hashtable button3MoveArgs = new Hashtable();
		button3MoveArgs.Add("position", b3pos);
		button3MoveArgs.Add("time", anim_speed);
		button3MoveArgs.Add("easetype", "easeInQuad");
		button3MoveArgs.Add("islocal", true);
		button3MoveArgs.Add("delay", delay + 3 * stagger);
		iTween.MoveTo(button3, button3MoveArgs);
		Hashtable button4MoveArgs = new Hashtable();
		button4MoveArgs.Add("position", b4pos);
		button4MoveArgs.Add("time", anim_speed);
		button4MoveArgs.Add("easetype", "easeInQuad");
		button4MoveArgs.Add("islocal", true);
		button4MoveArgs.Add("delay", delay + 4 * stagger);
		iTween.MoveTo(button4, button4MoveArgs);
		Hashtable button1PunchArgs = new Hashtable();
		button1PunchArgs.Add("x", -0.1f);
		button1PunchArgs.Add("y", 0.1f);
		button1PunchArgs.Add("time", anim_speed2);
		// For example, button 1 starts sliding at 2 + 1 = 3 s, stops at 7 s, and punches at 4 + 2
		// + 1 + 0.5 = 7.5 s. Buttons 2 to 4 punch at 8.5, 9.5 and 10.5 s.
		button1PunchArgs.Add("delay", anim_speed + delay + (1 * stagger) + delay2);
		iTween.PunchScale(button1, button1PunchArgs);
		Hashtable button2PunchArgs = new Hashtable();
		button2PunchArgs.Add("x", -0.1f);
		button2PunchArgs.Add("y", 0.1f);
		button2PunchArgs.Add("time", anim_speed2);
		button2PunchArgs.Add("delay", anim_speed + delay + (2 * stagger) + delay2);
		iTween.PunchScale(button2, button2PunchArgs);
		Hashtable button3PunchArgs = new Hashtable();
		button3PunchArgs.Add("x", -0.1f);
		button3PunchArgs.Add("y", 0.1f);
		button3PunchArgs.Add("time", anim_speed2);
		button3PunchArgs.Add("delay", anim_speed + delay + (3 * stagger) + delay2);
		iTween.PunchScale(button3, button3PunchArgs);
		Hashtable button4PunchArgs = new Hashtable();
		button4PunchArgs.Add("x", -0.1f);
		button4PunchArgs.Add("y", 0.1f);
		button4PunchArgs.Add("time", anim_speed2);
		button4PunchArgs.Add("delay", anim_speed + delay + (4 * stagger) + delay2);
		iTween.PunchScale(button4, button4PunchArgs);
		// The tip label only animates in after at least 5 saved rounds. It starts 2000 units to
		// the left and slides back from 4 + 2 + 3 = 9 s, while the third button is still sliding.
		if (RoundsPlayed >= 5)
		{
			// b1pos is reused here to hold the label's resting position. Button 1's tween has
			// already taken its own copy of that value.
			b1pos = TipTextLabel.transform.localPosition;
			TipTextLabel.transform.localPosition += new UnityEngine.Vector3(-2000, 0, 0);
			Hashtable tipLabelMoveArgs = new Hashtable();
			tipLabelMoveArgs.Add("position", b1pos);
			tipLabelMoveArgs.Add("time", 5);
			tipLabelMoveArgs.Add("easetype", "easeOutQuad");
			tipLabelMoveArgs.Add("islocal", true);
			tipLabelMoveArgs.Add("delay", anim_speed + delay + 3 * stagger);
			iTween.MoveTo(TipTextLabel, tipLabelMoveArgs);
		}
		else
		{
			// Under 5 rounds the label is placed at a fixed local x of -2500 and never tweened, so
			// no tip shows for new players.
			TipTextLabel.transform.localPosition = new UnityEngine.Vector3(-2500, 0, 0);
		}
	}
	
	public virtual void GoIntoDashMixer()
	{
		// Each scene method requests the load and then destroys this menu object along with it.
		UnityEngine.Application.LoadLevel("SETTINGS");
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public virtual void LetsPrePlay()
	{
		UnityEngine.Application.LoadLevel("PRE_GAME_SCREEN");
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public virtual void GotoLevelSelect()
	{
		UnityEngine.Application.LoadLevel("LEVEL_SELECT");
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public virtual void GotoLevelOptions()
	{
		UnityEngine.Application.LoadLevel("OTHER");
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Adds 25 to the saved "CashCount_pp" and 1 to the saved "RoundsPlayed_pp". The RoundsPlayed
	/// field isn't touched, but RandomTip_function rereads the key, so the next tip draw sees the
	/// new count.
	/// </summary>
	public virtual void PlusOneRound()
	{
		AudioController.Play("headshake_menu");
		PlusMoney = UnityEngine.PlayerPrefs.GetFloat("CashCount_pp");
		PlusMoney += 25;
		UnityEngine.PlayerPrefs.SetFloat("CashCount_pp", PlusMoney);
		PlusRounds = UnityEngine.PlayerPrefs.GetFloat("RoundsPlayed_pp");
		PlusRounds += 1;
		UnityEngine.PlayerPrefs.SetFloat("RoundsPlayed_pp", PlusRounds);
	}
	
	/// <summary>
	/// Writes a fixed default value to each saved key it covers. Achievements, the
	/// "SpeedDemonHappened_pp" flag, cash, rounds and BoredPlayer go back to 0. The level table is
	/// rebuilt and saved. It needs Start to have allocated LevelsAllowed first.
	/// </summary>
	public virtual void ResetPP()
	{
		UnityEngine.PlayerPrefs.SetFloat("DemonDashVersion_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("BoredPlayer_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("RoundsPlayed_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("shuffle_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("song1_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("song2_pp", 2);
		UnityEngine.PlayerPrefs.SetFloat("song3_pp", 2);
		UnityEngine.PlayerPrefs.SetFloat("song4_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("MixerSet1_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("MixerSet2_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("MixerSet3_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("CashCount_pp", 0);
		// Must run before the save on the next line, since that saves whatever LevelsAllowed
		// currently holds.
		resetlevels();
		PlayerPrefsX.SetFloatArray("LevelsAllowed", LevelsAllowed);
		UnityEngine.PlayerPrefs.SetFloat("SpinModeState_pp", 2);
		UnityEngine.PlayerPrefs.SetFloat("AutoSpinSpeed_pp", 1.55f);
		UnityEngine.PlayerPrefs.SetFloat("MAXCHARGE_pp", 1500);
		UnityEngine.PlayerPrefs.SetFloat("ChargeTime_pp", 3.75f);
		UnityEngine.PlayerPrefs.SetFloat("PlayerDRAG_pp", 0.35f);
		UnityEngine.PlayerPrefs.SetFloat("Bounciness_pp", 0.44f);
		UnityEngine.PlayerPrefs.SetFloat("Material_friction_pp", 0.05f);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_1_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_2_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_3_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_4_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_5_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_6_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_7_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_8_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_9_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("SpeedDemonHappened_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("SETTINGS_IsRandom_pp", 0);
	}
	
	/// <summary>
	/// Sets the saved state to an unlocked profile: every song, mixer set and achievement flag at
	/// 1, RoundsPlayed at 10, every level at 1, plus different physics values. Cash is set to 0 and
	/// BoredPlayer is not written, so link tips stay locked unless that key was already 6 or more.
	/// </summary>
	public virtual void activate_Everything()
	{
		UnityEngine.PlayerPrefs.SetFloat("RoundsPlayed_pp", 10);
		UnityEngine.PlayerPrefs.SetFloat("shuffle_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("song1_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("song2_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("song3_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("song4_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("MixerSet1_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("MixerSet2_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("MixerSet3_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("CashCount_pp", 0);
		resetlevels_toplayed();
		PlayerPrefsX.SetFloatArray("LevelsAllowed", LevelsAllowed);
		UnityEngine.PlayerPrefs.SetFloat("ChargeTime_pp", 7.5f);
		UnityEngine.PlayerPrefs.SetFloat("MAXCHARGE_pp", 2700);
		UnityEngine.PlayerPrefs.SetFloat("PlayerDRAG_pp", 0.3f);
		UnityEngine.PlayerPrefs.SetFloat("Bounciness_pp", 0.4f);
		UnityEngine.PlayerPrefs.SetFloat("AutoSpinSpeed_pp", 0.15f);
		UnityEngine.PlayerPrefs.SetFloat("Material_friction_pp", 0.2f);
		UnityEngine.PlayerPrefs.SetFloat("SpinModeState_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_1_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_2_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_3_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_4_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_5_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_6_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_7_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_8_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("Achievement_9_pp", 1);
		UnityEngine.PlayerPrefs.SetFloat("SpeedDemonHappened_pp", 0);
		UnityEngine.PlayerPrefs.SetFloat("SETTINGS_IsRandom_pp", 0);
	}
	
	/// <summary>
	/// Fills LevelsAllowed by index band: 1 to 4 get 1, 5 to 15 get 2, and 16 to 24 get 3. For
	/// example, level 5 gets 2 and level 16 gets 3. Index 0 is left as it is.
	/// </summary>
	public virtual void resetlevels()
	{
		{
			int firstLevel = 1;
			int levelCount = HowManyLevels;
			for (int LD = firstLevel; LD < levelCount; LD++)
			{
				if (LD >= 16)
				{
					LevelsAllowed[LD] = 3;
				}
				else
				{
					if (LD >= 5 && LD <= 15)
					{
						LevelsAllowed[LD] = 2;
					}
					else
					{
						LevelsAllowed[LD] = 1;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets every level from 1 to 24 to 1, the value resetlevels gives only to levels 1 to 4.
	/// </summary>
	public virtual void resetlevels_toplayed()
	{
		{
			int firstLevel = 1;
			int levelCount = HowManyLevels;
			for (int LD = firstLevel; LD < levelCount; LD++)
			{
				LevelsAllowed[LD] = 1;
			}
		}
	}
	
	/// <summary>
	/// Called from Start, so Button_Block is always moved to the fixed local position (-100, -1500,
	/// 0) when the menu opens.
	/// </summary>
	public virtual void activate_mixer_n_levels()
	{
		Button_Block.transform.localPosition = new UnityEngine.Vector3(-100, -1500, 0);
	}
	
	public virtual void Tools_Switch()
	{
		// Moves curtain to the same fixed local position that activate_mixer_n_levels uses for
		// Button_Block.
		curtain.transform.localPosition = new UnityEngine.Vector3(-100, -1500, 0);
	}
	
	public virtual void achievementHappened()
	{
		// Needs Start to have found achie_event_script. It always fires achievement 5, the same
		// one Start triggers from the saved flag.
		StartCoroutine(achie_event_script.achievement_happened(5));
	}
	public virtual void Main(){}
}
