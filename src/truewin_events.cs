/*
 * Builds the end-of-round results screen. Start reads the saved diamond total and each player's AI
 * state, copies win counts from Game_stats into PStars[11..14], and adds 3 diamonds per player
 * whose state is exactly 1. It then saves the total, fires achievements and the leaderboard
 * message, and marks absent players before calling ArrangeOrder. ArrangeOrder turns win counts
 * into places and calls SendVizMessages, which shows each place and schedules label slides, a
 * diamond count-up and ShowTheAD. Start ends by destroying the Game_stats and score UI objects, so
 * every read from them must come first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class truewin_events : MonoBehaviour
{
	public	GameObject Game_stats_obj;

	public	Game_stats Game_stats_script;
	public	GameObject ScoreUI;
	public	UILabel Money_label;
	public	UILabel Total_money_label;

	public	GameObject MoneyLabelsRoot_1;
	public	GameObject MoneyLabelsRoot_2;

	public	GameObject InviEscButton;

	public	GameObject P1_viz;
	public	GameObject P2_viz;
	public	GameObject P3_viz;
	public	GameObject P4_viz;

	public	playerwinviz P1_viz_script;
	public	playerwinviz P2_viz_script;
	public	playerwinviz P3_viz_script;
	public	playerwinviz P4_viz_script;

	/// <summary>
	/// PlayerPlace uses indices 1–4, one per player. PStars holds win counts at 11–14, and
	/// ArrangeOrder reads up to ±3 from those, so slots 8–10 and 15–17 stay 0 and still take part
	/// in its comparisons.
	/// </summary>
	public	float[] PlayerPlace;
	public	float[] PStars;

	public	bool place1_found = false;
	public	bool place2_found = false;
	public	bool place3_found = false;
	public	bool place4_found = false;

	/// <summary>
	/// These are tie markers set by ArrangeOrder. sharedIIplace 2 means second place is shared, and
	/// 3 means the fourth-ranked player also gets place 2. sharedIIIplace 2 means third place is
	/// shared.
	/// </summary>
	public	float sharedIIplace;
	public	float sharedIIIplace;

	public	float MoneyEarned;
	public	float TotalMoney;
	public	achievement_event achievement_event_script;

	public	bool EditTesting = false;

	public	float p1_ai_state;
	public	float p2_ai_state;
	public	float p3_ai_state;
	public	float p4_ai_state;

	public	float how_many_players;

	public	GameObject GAMECENTER_FLURRY;
	public	float WinnerForFlurry;

	public	float diamCount;
	public	int DiamondCountUp;

	public	GameObject IAP_COMM;

	
	public virtual void Start ()
	{
	
		if (PlayerPrefs.GetFloat("CashCount_pp") != null) {
			TotalMoney = PlayerPrefs.GetFloat("CashCount_pp");
		} else {
			PlayerPrefs.SetFloat("CashCount_pp",0);
			TotalMoney = PlayerPrefs.GetFloat("CashCount_pp");
		}

		float RoundsPlayedCounter = PlayerPrefs.GetFloat("RoundsPlayed_pp");
		PlayerPrefs.SetFloat("RoundsPlayed_pp",RoundsPlayedCounter + 1);

	
		how_many_players = 4;
		sharedIIplace = 1;
		sharedIIIplace = 1;

		Money_label = (UILabel)GameObject.Find("money_numb_label").GetComponent("UILabel");
		Total_money_label = (UILabel)GameObject.Find("money_total_numb_label").GetComponent("UILabel");

		P1_viz = GameObject.Find("P1_statevis");
		P2_viz = GameObject.Find("P2_statevis");
		P3_viz = GameObject.Find("P3_statevis");
		P4_viz = GameObject.Find("P4_statevis");

		P1_viz_script = (playerwinviz)P1_viz.GetComponent("playerwinviz");
		P2_viz_script = (playerwinviz)P2_viz.GetComponent("playerwinviz");
		P3_viz_script = (playerwinviz)P3_viz.GetComponent("playerwinviz");
		P4_viz_script = (playerwinviz)P4_viz.GetComponent("playerwinviz");


		//REINIT
		place1_found = false;
		place2_found = false;
		place3_found = false;
		place4_found = false;

		PStars = new float[20];
		PlayerPlace = new float[5];


		EditTesting = false;

		if (!EditTesting) {
	
			p1_ai_state = PlayerPrefs.GetFloat("Player1_AI_State_pp");
			p2_ai_state = PlayerPrefs.GetFloat("Player2_AI_State_pp");
			p3_ai_state = PlayerPrefs.GetFloat("Player3_AI_State_pp");
			p4_ai_state = PlayerPrefs.GetFloat("Player4_AI_State_pp");

			ScoreUI = GameObject.Find("Score_NGUI");
			Game_stats_obj = GameObject.Find("Game_stats");

			Game_stats_script = (Game_stats)Game_stats_obj.GetComponent("Game_stats");

			PStars[11] = Game_stats_script.player1_winned_games;
			PStars[12] = Game_stats_script.player2_winned_games;
			PStars[13] = Game_stats_script.player3_winned_games;
			PStars[14] = Game_stats_script.player4_winned_games;

			MoneyEarned = Game_stats_script.WonMoney;
			
			// Example: WonMoney 10 with AI states 1, 1, 2, 0 gives 10 + 3 + 3 = 16. Only state 1
			// earns the bonus.
			float moneyme = 3;


			if (p1_ai_state == 1) {
				MoneyEarned = MoneyEarned + moneyme;
			}
		
			if (p2_ai_state == 1) {
				MoneyEarned = MoneyEarned + moneyme;
			}
		
			if (p3_ai_state == 1) {
				MoneyEarned = MoneyEarned + moneyme;
			}
		
			if (p4_ai_state == 1) {
				MoneyEarned = MoneyEarned + moneyme;
			}


		} else {
		
		
			p1_ai_state = 1;
			p2_ai_state = 1;
			p3_ai_state = 1;
			p4_ai_state = 1;
		
			PStars[11] = 2;
			PStars[12] = 3;
			PStars[13] = 1;
			PStars[14] = 0;
			

			MoneyEarned = 5;

			MoneyEarned = 22;


		}


	
		TotalMoney = TotalMoney + MoneyEarned;
	
		PlayerPrefs.SetFloat("CashCount_pp",TotalMoney);

//ACHIEVEMENT
		if (TotalMoney >= 100) {
			if (PlayerPrefs.GetFloat("Achievement_8_pp") == 0) {
				achievement_event_script = (achievement_event)(
					(GameObject)GameObject.FindWithTag("achievement")).GetComponent("achievement_event");
				StartCoroutine(achievement_event_script.achievement_happened(8));
			}
		}


		// The earned label starts at 0 and UpdateScoreDisplay counts it up later, while the total
		// label already includes this round.
		Money_label.text = string.Empty + "0" + " :diam:";
		Total_money_label.text = string.Empty + TotalMoney + " :diam:";


//FLURRY
		GAMECENTER_FLURRY = GameObject.FindWithTag("GAMECENTER");
	

		int	val = (int)TotalMoney;
		int	val2 = (int)WinnerForFlurry;
		GAMECENTER_FLURRY.SendMessage("UpdateDiamondsLeaderboard",val);
	
		// diamCount is the count-up length in seconds, and it also delays the second label slide.
		// Earning 30 or more gives 10, 23 to 29 gives 8, and anything less gives 5.
		if (MoneyEarned >= 30) {
		
			diamCount = 10;
		
		} else if (MoneyEarned >= 23) {
		
			diamCount = 8;
		
		} else {
		
			diamCount = 5;
		
		}


		// An absent player (state 0) gets a distinct negative score, so it ranks below any player
		// with zero or more wins. Each absent player also lowers how_many_players, which limits
		// how many places ArrangeOrder fills.
		if (p1_ai_state == 0) {
			PStars[11] = -1;
			how_many_players -= 1;
		} 
	
		if (p2_ai_state == 0) {
			PStars[12] = -2;
			how_many_players -= 1;
		}
	
		if (p3_ai_state == 0) {
			PStars[13] = -3;
			how_many_players -= 1;
		}
	
		if (p4_ai_state == 0) {
			PStars[14] = -4;
			how_many_players -= 1;
		}

//ACHIEVEMENT
		if (	PStars[11] + PStars[12] + PStars[13] + PStars[14] == 3
		    && p1_ai_state >= 1 && p2_ai_state >= 1
		    && p3_ai_state >= 1 && p4_ai_state >= 1) {
			if (PlayerPrefs.GetFloat("Achievement_4_pp") == 0) {
				achievement_event_script = (achievement_event)(
					(GameObject)GameObject.FindWithTag("achievement")).GetComponent("achievement_event");
				StartCoroutine(achievement_event_script.achievement_happened(4));
			}
		}

		ArrangeOrder();

		
		// FirstTime_pp values 0 and 1 both become 2, and any other value is left unchanged.
		if (PlayerPrefs.GetFloat("FirstTime_pp") == 2) {
	
		}else{
	
			if (PlayerPrefs.GetFloat("FirstTime_pp") == 1) {
		
				PlayerPrefs.SetFloat("FirstTime_pp",2);
		
			}else{
		
				if (PlayerPrefs.GetFloat("FirstTime_pp") == 0) {
			
					PlayerPrefs.SetFloat("FirstTime_pp",2);
			
				}
			}
		}
	
		DestroyEverythinOld();
	
	
	}

	
	public virtual void Update ()
	{
	
	}

	
	/// <summary>
	/// Every place starts at 4. The loop checks players 1–4 (i = 11..14). The first player whose
	/// score is at least every current score takes the next open place, its score is set to -1 so
	/// it drops out, and i resets to 10 to rescan from player 1. Among tied scores, the
	/// lowest-numbered player is placed first.
	/// </summary>
	public virtual void ArrangeOrder ()
	{
	
		PlayerPlace[1] = 4; PlayerPlace[2] = 4; PlayerPlace[3] = 4; PlayerPlace[4] = 4;
        int i = 10;
	
	
		while (i <= 13) {
		
			i++;
		
				if (	(PStars[i] >= PStars[11]) && (PStars[i] >= PStars[12]) && (PStars[i] >= PStars[13]) && (PStars[i] >= PStars[14]) && !place1_found) {
			
				place1_found = true;
				WinnerForFlurry = i - 10;
			
				PlayerPlace[	i-10] = 1;
			
				PStars[i] = -1;
			
				i = 10;
			
			} else if (	(PStars[i] >= PStars[11]) && (PStars[i] >= PStars[12]) && (PStars[i] >= PStars[13]) && (PStars[i] >= PStars[14])&& place1_found && !place2_found && how_many_players >= 2) {
			
				//2 PLACE DETERMINATION
				if (	(PStars[i] > PStars[i+1]) && (PStars[i] > PStars[i+2]) && (PStars[i] > PStars[i+3]) && (PStars[i] > PStars[i-1]) && (PStars[i] > PStars[i-2]) && (PStars[i] > PStars[i-3])) {
				} else {
					// This runs when the second-placed player is not strictly above every score
					// within three slots, which covers the other players and the zero slots.
					// Example: with wins 3,2,2,1, P1 is first, and P2's 2 is not above P3's 2, so
					// second place is shared.
					sharedIIplace = 2;
				}
					
				place2_found = true;
				
				PlayerPlace[i-10] = 2;
				
				PStars[i] = -1;
				
				i = 10;
			
			} else if (	(PStars[i] >= PStars[11]) && (PStars[i] >= PStars[12]) && (PStars[i] >= PStars[13]) && (PStars[i] >= PStars[14]) && place2_found && !place3_found && how_many_players >= 3) {
			
					////3 PLACE DETERMINATION
				if ((sharedIIplace == 2)) {
                    if ((PStars[i] > PStars[i+1]) && (PStars[i] > PStars[i+2]) && (PStars[i] > PStars[i+3]) && (PStars[i] > PStars[i-1]) && (PStars[i] > PStars[i-2]) && (PStars[i] > PStars[i-3])) {
                    } else {
                        sharedIIplace = 3;
                    }

					place3_found = true;

					// With second place shared, the third-ranked player also gets place 2. In the
					// 3,2,2,1 example, P3 gets 2 and is strictly ahead of the rest, so
					// sharedIIplace stays 2 and P4 gets 3.
					PlayerPlace[	i-10] = 2;
					PStars[i] = -1;

					i = 10;
					
				} else {
		  	
					if ((PStars[i] > PStars[i+1]) && (PStars[i] > PStars[i+2]) && (PStars[i] > PStars[i+3]) && (PStars[i] > PStars[i-1]) && (PStars[i] > PStars[i-2]) && (PStars[i] > PStars[i-3])) {
					} else {
						sharedIIIplace = 2;
					}

					place3_found = true;

					PlayerPlace[	i-10] = 3;
					PStars[i] = -1;

					i = 10;
				}
			
			} else if ((PStars[i] >= PStars[11]) && (PStars[i] >= PStars[12]) && (PStars[i] >= PStars[13]) && (PStars[i] >= PStars[14]) && place3_found && !place4_found && how_many_players >= 4) {
			
			//4 PLACE DETERMINATION
				if (sharedIIplace == 3) {
				
					
					// No score clearing or rescan follows the last place, because the loop ends
					// once i passes 14.
					place4_found = true;
					
					PlayerPlace[	i-10] = 2;
					
				} else if (sharedIIplace == 2) {
				
					place4_found = true;
					
					PlayerPlace[	i-10] = 3;
					
				} else if (sharedIIIplace == 2) {
				
					
					place4_found = true;
					
						PlayerPlace[	i-10] = 3;
					
				} else {
					
					
					place4_found = true;
					
					// The last player gets 4 only when no tie was recorded. Example: wins 3,2,1,0
					// give places 1,2,3,4.
					PlayerPlace[	i-10] = 4;
					
				}
			
			}
		}
	
	
	
	
		SendVizMessages();
	
	}

	
	public virtual void SendVizMessages ()
	{
	
			// Only present players (state 1 or higher) are shown a place, and absent players keep
			// the unseen default of 4.
			if (p1_ai_state >= 1) {
				StartCoroutine(P1_viz_script.MyPlaceWas(PlayerPlace[1]));
			}
		
		if (p2_ai_state >= 1) {
			StartCoroutine(P2_viz_script.MyPlaceWas(PlayerPlace[2]));
		}
		
		if (p3_ai_state >= 1) {
			StartCoroutine(P3_viz_script.MyPlaceWas(PlayerPlace[3]));
		}
		
		if (p4_ai_state >= 1) {
			StartCoroutine(P4_viz_script.MyPlaceWas(PlayerPlace[4]));
		}
	
		// Sequence: root 1 slides in from 10 to 15 s, the count-up runs from 15 s for diamCount
		// seconds, and then root 2 slides and calls ShowTheAD. Example: 25 earned gives diamCount
		// 8, so ShowTheAD runs at about 28 s.
		GameObject tmpTweenGameObject = MoneyLabelsRoot_1;
		
		Hashtable tmpTweenHashTable = new Hashtable();
		
		tmpTweenHashTable.Add("position", new Vector3(0f,0f,0f));
		
		tmpTweenHashTable.Add("time", 5f);
		
		tmpTweenHashTable.Add("delay", 10f);
		
		tmpTweenHashTable.Add("islocal", true);
		
		iTween.MoveTo(tmpTweenGameObject,tmpTweenHashTable); 		 
	
		
		GameObject gameObject = this.gameObject;

		Hashtable tmpITweenHashtable = new Hashtable();
		
		tmpITweenHashtable.Add("from", 0);
		
		tmpITweenHashtable.Add("to", MoneyEarned);
		
		tmpITweenHashtable.Add("time", diamCount);

		tmpITweenHashtable.Add("delay", 15f);

		tmpITweenHashtable.Add("onUpdate", "UpdateScoreDisplay");

		iTween.ValueTo(gameObject, tmpITweenHashtable);
	
		DiamondCountUp = 0;

			
		
		GameObject tmpTween2GameObject = MoneyLabelsRoot_2;
		
		Hashtable tmpTween2HashTable = new Hashtable();
		
		tmpTween2HashTable.Add("position", new Vector3(0f,0f,0f));
		
		tmpTween2HashTable.Add("time", 5f);
		
		tmpTween2HashTable.Add("delay", 15f + diamCount);
		
		tmpTween2HashTable.Add("islocal", true);

		tmpTween2HashTable.Add("oncompletetarget", this.gameObject);
		
		tmpTween2HashTable.Add("oncomplete", "ShowTheAD");
		
		iTween.MoveTo(tmpTween2GameObject,tmpTween2HashTable); 		 
		

    }

	
	public virtual void ShowTheAD ()
	{

		// The ad request is skipped only when isft_pp is 5, and the escape button slides in either
		// way.
		if (PlayerPrefs.GetFloat("isft_pp") != 5) {
			IAP_COMM = GameObject.FindWithTag("IAP_COMM");
			IAP_COMM.SendMessage("ShowAdd");
		}
		
	
		GameObject tmpTween2GameObject = InviEscButton;
		
		Hashtable tmpTween2HashTable = new Hashtable();
		
		tmpTween2HashTable.Add("position", new Vector3(0f,0f,0f));
		
		tmpTween2HashTable.Add("time", 0.1f);
		
		tmpTween2HashTable.Add("delay", 0.5f);
		
		tmpTween2HashTable.Add("islocal", true);
		
		iTween.MoveTo(tmpTween2GameObject,tmpTween2HashTable); 		
		
    }

	
	public virtual void UpdateScoreDisplay (float newValue)
	{
		int newScore = (int)newValue;
        Money_label.text = string.Empty + newScore.ToString() + " :diam:";
		
		// DiamondCountUp holds the next expected integer. The sound plays each time the shown
		// value lands on it, so it plays at most once per whole diamond.
		if (DiamondCountUp == newScore) {
		
			DiamondCountUp++;
			AudioController.Play("diamond");

		}
    }

	
	public virtual void Back_to_MainMenu ()
	{
        Application.LoadLevel("MENU");
		Destroy(this.gameObject);
	}

	
	public virtual void DestroyEverythinOld ()
	{
		Destroy(Game_stats_obj);
		Destroy(ScoreUI);
	}

	
	public virtual void Main ()
	{

	}
	
}
