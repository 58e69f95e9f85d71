/*
 * Runs the pre-game screen where four player slots are each cycled through states 0, 1 and 2
 * before play starts. A push on a slot moves its state on by one, wrapping after MAXSTATES, turns
 * its selector, and blocks further pushes on that slot until the turn's oncomplete callback runs.
 * Whether any slot is non-zero decides between showing the tutorial tip and the start button.
 * StartTheGame, the question screen's handlers and Goto_RealGame_withBots all end in
 * Goto_RealGame, unless an achievement coroutine is started instead. Goto_RealGame saves the slot
 * states to PlayerPrefs, asks the Game_stats object cached in Start for a level and destroys this
 * object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pgame_events : MonoBehaviour
{
	public GameObject stats_obj;
	public Game_stats game_stats_script;
	/// <summary>
	/// Highest slot state; a push on a slot already at this value sends it back to 0.
	/// </summary>
	private float MAXSTATES;
	public float player1_currentState;
	public float player2_currentState;
	public float player3_currentState;
	public float player4_currentState;
	public GameObject Player1_Selector;
	public GameObject Player2_Selector;
	public GameObject Player3_Selector;
	public GameObject Player4_Selector;
	/// <summary>
	/// Cleared when player 1 pushes and set again by p1Allow when the selector turn ends, so pushes
	/// during the 3-second turn leave the state unchanged.
	/// </summary>
	public bool p1_push_allowed;
	public bool p2_push_allowed;
	public bool p3_push_allowed;
	public bool p4_push_allowed;
	public achievement_event achievement_event_script;
	public GameObject ray;
	public GameObject ray_root;
	public GameObject button_ring;
	public GameObject button_demon;
	public GameObject root_start;
	public GameObject tuto_tip1;
	public GameObject bots_question_root;
	/// <summary>
	/// 0 while the start button is hidden, 1 once it has been brought in, so the spring animation
	/// plays only when the first slot leaves state 0, not on every push.
	/// </summary>
	public float start_button_state;
	/// <summary>
	/// Number of slots with a non-zero state, recounted on each StartTheGame call.
	/// </summary>
	public float starting_players;
	public GameObject p1_star_root;
	public GameObject p2_star_root;
	public GameObject p3_star_root;
	public GameObject p4_star_root;
	public UISprite p1_button_sprite;
	public UISprite p2_button_sprite;
	public UISprite p3_button_sprite;
	public UISprite p4_button_sprite;
	public pgame_events()
	{
		// Set here so that pushes cycle 0, 1, 2, 0.
		MAXSTATES = 2;
	}

	public virtual void button_start_animations()
	{
		// Both spins loop forever and ignore the time scale, so they keep moving even with
		// Time.timeScale at 0. The ray turns -360 degrees every 40 seconds, the ring 900 degrees
		// every 50 seconds.
		iTween.RotateAdd(ray, new Hashtable
		{
			{
				"amount",
				new Vector3(0, 0, -360)
			},
			{
				"time",
				40
			},
			{
				"easetype",
				"linear"
			},
			{
				"looptype",
				"loop"
			},
			{
				"ignoretimescale",
				true
			}
		});
		iTween.RotateAdd(button_ring, new Hashtable
		{
			{
				"amount",
				new Vector3(0, 0, 900)
			},
			{
				"time",
				50
			},
			{
				"easetype",
				"linear"
			},
			{
				"looptype",
				"loop"
			},
			{
				"ignoretimescale",
				true
			}
		});
	}

	public virtual void bring_start_button()
	{
		// Moves both roots back to the origin, then grows them from 1% to full size with a spring
		// ease (0.5 s for the button, 0.6 s for the ray).
		root_start.transform.localPosition = new Vector3(0, 0, 0);
		ray_root.transform.localPosition = new Vector3(0, 0, 0);
		root_start.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		iTween.ScaleTo(root_start, new Hashtable
		{
			{
				"x",
				1
			},
			{
				"y",
				1
			},
			{
				"easetype",
				"spring"
			},
			{
				"time",
				0.5f
			},
			{
				"ignoretimescale",
				true
			}
		});
		ray_root.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		iTween.ScaleTo(ray_root, new Hashtable
		{
			{
				"x",
				1
			},
			{
				"y",
				1
			},
			{
				"easetype",
				"spring"
			},
			{
				"time",
				0.6f
			},
			{
				"ignoretimescale",
				true
			}
		});
	}

	public virtual void hide_start_button()
	{
		// Hides by moving both roots to y=-2500 rather than deactivating them, so the looping
		// spins from button_start_animations go on running.
		root_start.transform.localPosition = new Vector3(0, -2500, 0);
		ray_root.transform.localPosition = new Vector3(0, -2500, 0);
	}

	public virtual void bring_tuto()
	{
		// Starts the tip at 1% scale at the origin and springs it to full size over 0.35 s.
		tuto_tip1.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		tuto_tip1.transform.localPosition = new Vector3(0, 0, 0);
		iTween.ScaleTo(tuto_tip1, new Hashtable
		{
			{
				"x",
				1
			},
			{
				"y",
				1
			},
			{
				"easetype",
				"spring"
			},
			{
				"time",
				0.35f
			},
			{
				"ignoretimescale",
				true
			}
		});
	}

	public virtual void hide_tuto()
	{
		tuto_tip1.transform.localPosition = new Vector3(0, -2500, 0);
	}

	public virtual void bring_the_question()
	{
		bots_question_root.transform.localPosition = new Vector3(0, 0, 0);
	}

	public virtual void hide_the_question()
	{
		// Putting the question away brings the start button back with its grow animation.
		bots_question_root.transform.localPosition = new Vector3(0, -2500, 0);
		bring_start_button();
	}

	public virtual void Start()
	{
		// All four star roots start hidden at y=-100, matching the state 0 that
		// Automated_pregame_events sets for every slot.
		p1_star_root.transform.localPosition = new Vector3(0, -100, 0);
		p2_star_root.transform.localPosition = new Vector3(0, -100, 0);
		p3_star_root.transform.localPosition = new Vector3(0, -100, 0);
		p4_star_root.transform.localPosition = new Vector3(0, -100, 0);
		button_start_animations();
		start_button_state = 0;
		p1_push_allowed = true;
		p2_push_allowed = true;
		p3_push_allowed = true;
		p4_push_allowed = true;
		// Must run here: it caches game_stats_script, which Goto_RealGame later calls.
		Automated_pregame_events();
	}

	public virtual void Update()
	{
	}

	public virtual void Automated_pregame_events()
	{
		// Every slot returns to 0 and the zeros are written to the four AI-state PlayerPrefs keys
		// before the level data is reset.
		player1_currentState = 0;
		player2_currentState = 0;
		player3_currentState = 0;
		player4_currentState = 0;
		PlayerPrefs.SetFloat("Player1_AI_State_pp", player1_currentState);
		PlayerPrefs.SetFloat("Player2_AI_State_pp", player2_currentState);
		PlayerPrefs.SetFloat("Player3_AI_State_pp", player3_currentState);
		PlayerPrefs.SetFloat("Player4_AI_State_pp", player4_currentState);
		// If no object has the "Game_stats" tag, stats_obj is null and the GetComponent call
		// throws a NullReferenceException.
		stats_obj = GameObject.FindWithTag("Game_stats");
		game_stats_script = (Game_stats)stats_obj.GetComponent(typeof(Game_stats));
		game_stats_script.resetlevels();
	}

	/// <summary>
	/// Counts the slots that are not in state 0 and picks one of three paths: exactly one slot
	/// shows the question screen, all four in state 2 may raise achievement 2, and anything else,
	/// including zero active slots, goes straight into the game.
	/// </summary>
	public virtual void StartTheGame()
	{
		starting_players = 0;
		if (player1_currentState != 0)
		{
			starting_players += 1;
		}
		if (player2_currentState != 0)
		{
			starting_players += 1;
		}
		if (player3_currentState != 0)
		{
			starting_players += 1;
		}
		if (player4_currentState != 0)
		{
			starting_players += 1;
		}
		// With one slot, for example slot 3 in state 1 and the rest at 0, the start button is
		// swapped for the question screen and no game starts from here.
		if (starting_players == 1)
		{
			hide_start_button();
			bring_the_question();
		}
		else if ((player1_currentState == 2) && (player2_currentState == 2) && (player3_currentState == 2) && (player4_currentState == 2))
		{
			// Achievement 2 is raised only while its PlayerPrefs value is still 0; in that branch
			// this method does not call Goto_RealGame.
			if (PlayerPrefs.GetFloat("Achievement_2_pp") == 0)
			{
				hide_start_button();
				achievement_event_script = (achievement_event)GameObject.FindWithTag("achievement").GetComponent("achievement_event");
				StartCoroutine(achievement_event_script.achievement_happened(2));
			}
			else
			{
				Goto_RealGame();
			}
		}
		else
		{
			Goto_RealGame();
		}
	}

	/// <summary>
	/// Proceeds into the game with the slot states as they are, leaving empty slots at 0.
	/// </summary>
	public virtual void continue_to_game()
	{
		Goto_RealGame();
	}

	public virtual void alone_button()
	{
		// The achievement coroutine starts only when achievement 6 is still 0 and isft_pp equals
		// 5; any other values go directly into the game.
		if ((PlayerPrefs.GetFloat("Achievement_6_pp") == 0) && PlayerPrefs.GetFloat("isft_pp") == 5)
		{
			achievement_event_script = (achievement_event)GameObject.FindWithTag("achievement").GetComponent("achievement_event");
			StartCoroutine(achievement_event_script.achievement_happened(6));
		}
		else
		{
			Goto_RealGame();
		}
	}

	/// <summary>
	/// Updates the BoredPlayer_pp counter, saves the final slot states for the next scene, asks
	/// Game_stats for a level and then destroys this pre-game object.
	/// </summary>
	public virtual void Goto_RealGame()
	{
		float bored_count;
		// This and the next three branches each match exactly one slot in state 1, whatever states
		// 0 or 2 the others hold; for example 1,0,2,0 adds 1 to BoredPlayer_pp.
		if ((player1_currentState == 1) && (player2_currentState != 1) && (player3_currentState != 1) && (player4_currentState != 1))
		{
			bored_count = PlayerPrefs.GetFloat("BoredPlayer_pp");
			bored_count += 1;
			PlayerPrefs.SetFloat("BoredPlayer_pp", bored_count);
		}
		else if ((player1_currentState != 1) && (player2_currentState == 1) && (player3_currentState != 1) && (player4_currentState != 1))
		{
			bored_count = PlayerPrefs.GetFloat("BoredPlayer_pp");
			bored_count += 1;
			PlayerPrefs.SetFloat("BoredPlayer_pp", bored_count);
		}
		else if ((player1_currentState != 1) && (player2_currentState != 1) && (player3_currentState == 1) && (player4_currentState != 1))
		{
			bored_count = PlayerPrefs.GetFloat("BoredPlayer_pp");
			bored_count += 1;
			PlayerPrefs.SetFloat("BoredPlayer_pp", bored_count);
		}
		else if ((player1_currentState != 1) && (player2_currentState != 1) && (player3_currentState != 1) && (player4_currentState == 1))
		{
			bored_count = PlayerPrefs.GetFloat("BoredPlayer_pp");
			bored_count += 1;
			PlayerPrefs.SetFloat("BoredPlayer_pp", bored_count);
		}
		else
		{
			// Any other mix, such as two slots in state 1 or none, sets the counter back to 0.
			PlayerPrefs.SetFloat("BoredPlayer_pp", 0);
		}
		// BoredCheaterPlayer_pp is cleared unless all four slots are in state 1; in that case it
		// keeps its stored value.
		if (!((player1_currentState == 1) && (player2_currentState == 1) && (player3_currentState == 1) && (player4_currentState == 1)))
		{
			PlayerPrefs.SetFloat("BoredCheaterPlayer_pp", 0);
		}
		// The same keys were zeroed in Automated_pregame_events; here they get the values chosen
		// on this screen.
		PlayerPrefs.SetFloat("Player1_AI_State_pp", player1_currentState);
		PlayerPrefs.SetFloat("Player2_AI_State_pp", player2_currentState);
		PlayerPrefs.SetFloat("Player3_AI_State_pp", player3_currentState);
		PlayerPrefs.SetFloat("Player4_AI_State_pp", player4_currentState);
		// A star root is sent back to y=-100 only for a slot still in state 0.
		if (player1_currentState == 0)
		{
			p1_star_root.transform.localPosition = new Vector3(0, -100, 0);
		}
		if (player2_currentState == 0)
		{
			p2_star_root.transform.localPosition = new Vector3(0, -100, 0);
		}
		if (player3_currentState == 0)
		{
			p3_star_root.transform.localPosition = new Vector3(0, -100, 0);
		}
		if (player4_currentState == 0)
		{
			p4_star_root.transform.localPosition = new Vector3(0, -100, 0);
		}
		// Uses the Game_stats reference cached in Automated_pregame_events. Destroy takes effect
		// at the end of the frame, so the rest of this call still runs.
		game_stats_script.RandomizeLevel();
		Destroy(gameObject);
	}

	/// <summary>
	/// Every slot still at 0 is switched to state 2 and its star shown, then the same all-state-2
	/// achievement check as StartTheGame decides between achievement 2 and the game.
	/// </summary>
	public virtual void Goto_RealGame_withBots()
	{
		if (player1_currentState == 0)
		{
			p1_star_root.transform.localPosition = new Vector3(0, 0, 0);
			player1_currentState = 2;
		}
		if (player2_currentState == 0)
		{
			p2_star_root.transform.localPosition = new Vector3(0, 0, 0);
			player2_currentState = 2;
		}
		if (player3_currentState == 0)
		{
			p3_star_root.transform.localPosition = new Vector3(0, 0, 0);
			player3_currentState = 2;
		}
		if (player4_currentState == 0)
		{
			p4_star_root.transform.localPosition = new Vector3(0, 0, 0);
			player4_currentState = 2;
		}
		// After the fill, all four are in state 2 only if no slot had chosen state 1.
		if ((player1_currentState == 2) && (player2_currentState == 2) && (player3_currentState == 2) && (player4_currentState == 2))
		{
			if (PlayerPrefs.GetFloat("Achievement_2_pp") == 0)
			{
				hide_start_button();
				achievement_event_script = (achievement_event)GameObject.FindWithTag("achievement").GetComponent("achievement_event");
				StartCoroutine(achievement_event_script.achievement_happened(2));
			}
			else
			{
				Goto_RealGame();
			}
		}
		else
		{
			Goto_RealGame();
		}
	}

	/// <summary>
	/// Called by iTween through the oncomplete entry in player1_NewStateAction once the selector
	/// turn has finished.
	/// </summary>
	public virtual void p1Allow()
	{
		p1_push_allowed = true;
	}

	public virtual void p2Allow()
	{
		p2_push_allowed = true;
	}

	public virtual void p3Allow()
	{
		p3_push_allowed = true;
	}

	public virtual void p4Allow()
	{
		p4_push_allowed = true;
	}

	/// <summary>
	/// Advances slot 1 by one state if no turn is running, then refreshes the start-button and
	/// tutorial display for all four slots.
	/// </summary>
	public virtual void Player1_Push()
	{
		if (p1_push_allowed)
		{
			p1_push_allowed = false;
			// With MAXSTATES 2, state 2 goes to 0 and hides the star; states 0 and 1 go to 1 and 2
			// and show it.
			if (player1_currentState >= MAXSTATES)
			{
				p1_star_root.transform.localPosition = new Vector3(0, -100, 0);
				player1_currentState = 0;
			}
			else
			{
				p1_star_root.transform.localPosition = new Vector3(0, 0, 0);
				player1_currentState += 1;
			}
			player1_NewStateAction();
		}
		// Runs even when the push was blocked. When every slot is 0, the start button is hidden
		// and the tip shown; otherwise the button is brought in only once, while
		// start_button_state is still 0.
		if ((player1_currentState == 0) && (player2_currentState == 0) && (player3_currentState == 0) && (player4_currentState == 0))
		{
			start_button_state = 0;
			hide_start_button();
			bring_tuto();
		}
		else if (start_button_state == 0)
		{
			start_button_state = 1;
			hide_tuto();
			bring_start_button();
		}
	}

	/// <summary>
	/// Same as Player1_Push, for slot 2 and its own flag, star and selector.
	/// </summary>
	public virtual void Player2_Push()
	{
		if (p2_push_allowed)
		{
			p2_push_allowed = false;
			if (player2_currentState >= MAXSTATES)
			{
				p2_star_root.transform.localPosition = new Vector3(0, -100, 0);
				player2_currentState = 0;
			}
			else
			{
				p2_star_root.transform.localPosition = new Vector3(0, 0, 0);
				player2_currentState += 1;
			}
			player2_NewStateAction();
		}
		if ((player1_currentState == 0) && (player2_currentState == 0) && (player3_currentState == 0) && (player4_currentState == 0))
		{
			start_button_state = 0;
			hide_start_button();
			bring_tuto();
		}
		else if (start_button_state == 0)
		{
			start_button_state = 1;
			hide_tuto();
			bring_start_button();
		}
	}

	/// <summary>
	/// Same as Player1_Push, for slot 3.
	/// </summary>
	public virtual void Player3_Push()
	{
		if (p3_push_allowed)
		{
			p3_push_allowed = false;
			if (player3_currentState >= MAXSTATES)
			{
				p3_star_root.transform.localPosition = new Vector3(0, -100, 0);
				player3_currentState = 0;
			}
			else
			{
				p3_star_root.transform.localPosition = new Vector3(0, 0, 0);
				player3_currentState += 1;
			}
			player3_NewStateAction();
		}
		if ((player1_currentState == 0) && (player2_currentState == 0) && (player3_currentState == 0) && (player4_currentState == 0))
		{
			start_button_state = 0;
			hide_start_button();
			bring_tuto();
		}
		else if (start_button_state == 0)
		{
			start_button_state = 1;
			hide_tuto();
			bring_start_button();
		}
	}

	/// <summary>
	/// Same as Player1_Push, for slot 4.
	/// </summary>
	public virtual void Player4_Push()
	{
		if (p4_push_allowed)
		{
			p4_push_allowed = false;
			if (player4_currentState >= MAXSTATES)
			{
				p4_star_root.transform.localPosition = new Vector3(0, -100, 0);
				player4_currentState = 0;
			}
			else
			{
				p4_star_root.transform.localPosition = new Vector3(0, 0, 0);
				player4_currentState += 1;
			}
			player4_NewStateAction();
		}
		if ((player1_currentState == 0) && (player2_currentState == 0) && (player3_currentState == 0) && (player4_currentState == 0))
		{
			start_button_state = 0;
			hide_start_button();
			bring_tuto();
		}
		else if (start_button_state == 0)
		{
			start_button_state = 1;
			hide_tuto();
			bring_start_button();
		}
	}

	/// <summary>
	/// Each state turns the selector -120 degrees over 3 seconds, so a full 0-1-2-0 cycle adds up
	/// to -360 and the selector ends where it started. Each branch names p1Allow as the callback
	/// that unlocks the next push.
	/// </summary>
	public virtual void player1_NewStateAction()
	{
		if (player1_currentState == 0)
		{
			iTween.RotateAdd(Player1_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p1Allow"
				}
			});
			// Only states 0 and 2 set the sprite; state 1 keeps the one set for state 0 and plays
			// the "p1_cho" sound instead.
			p1_button_sprite.spriteName = "playerButton_button";
		}
		else if (player1_currentState == 1)
		{
			AudioController.Play("p1_cho");
			iTween.RotateAdd(Player1_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p1Allow"
				}
			});
		}
		else if (player1_currentState == 2)
		{
			iTween.RotateAdd(Player1_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p1Allow"
				}
			});
			p1_button_sprite.spriteName = "playerButton_button_robot";
		}
	}

	/// <summary>
	/// Same as player1_NewStateAction, for slot 2 with p2Allow and "p2_cho".
	/// </summary>
	public virtual void player2_NewStateAction()
	{
		if (player2_currentState == 0)
		{
			iTween.RotateAdd(Player2_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p2Allow"
				}
			});
			p2_button_sprite.spriteName = "playerButton_button";
		}
		else if (player2_currentState == 1)
		{
			AudioController.Play("p2_cho");
			iTween.RotateAdd(Player2_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p2Allow"
				}
			});
		}
		else if (player2_currentState == 2)
		{
			iTween.RotateAdd(Player2_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p2Allow"
				}
			});
			p2_button_sprite.spriteName = "playerButton_button_robot";
		}
	}

	/// <summary>
	/// Same as player1_NewStateAction, for slot 3 with p3Allow and "p3_cho".
	/// </summary>
	public virtual void player3_NewStateAction()
	{
		if (player3_currentState == 0)
		{
			iTween.RotateAdd(Player3_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p3Allow"
				}
			});
			p3_button_sprite.spriteName = "playerButton_button";
		}
		else if (player3_currentState == 1)
		{
			AudioController.Play("p3_cho");
			iTween.RotateAdd(Player3_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p3Allow"
				}
			});
		}
		else if (player3_currentState == 2)
		{
			iTween.RotateAdd(Player3_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p3Allow"
				}
			});
			p3_button_sprite.spriteName = "playerButton_button_robot";
		}
	}

	/// <summary>
	/// Same as player1_NewStateAction, for slot 4 with p4Allow and "p4_cho".
	/// </summary>
	public virtual void player4_NewStateAction()
	{
		if (player4_currentState == 0)
		{
			iTween.RotateAdd(Player4_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p4Allow"
				}
			});
			p4_button_sprite.spriteName = "playerButton_button";
		}
		else if (player4_currentState == 1)
		{
			AudioController.Play("p4_cho");
			iTween.RotateAdd(Player4_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p4Allow"
				}
			});
		}
		else if (player4_currentState == 2)
		{
			iTween.RotateAdd(Player4_Selector, new Hashtable
			{
				{
					"amount",
					new Vector3(0, 0, -120)
				},
				{
					"time",
					3
				},
				{
					"oncompletetarget",
					gameObject
				},
				{
					"oncomplete",
					"p4Allow"
				}
			});
			p4_button_sprite.spriteName = "playerButton_button_robot";
		}
	}

	/// <summary>
	/// Loads the scene named "QUIT_SCENE" by name.
	/// </summary>
	public virtual void QuitIt()
	{
		Application.LoadLevel("QUIT_SCENE");
	}

	public virtual void Main()
	{
	}
}
