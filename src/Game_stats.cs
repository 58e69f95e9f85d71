using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// The match: round wins, won diamonds and the levels already played. Lives on the lobby's
/// "Game_stats" object and survives level loads until the match ends.
/// </summary>
[Serializable]
public class Game_stats : MonoBehaviour
{
	public float player1_winned_games;
	public float player2_winned_games;
	public float player3_winned_games;
	public float player4_winned_games;

	public float WonMoney;
	public int previous_winner;

	public float[] LevelsAllowed;
	/// <summary>
	/// 1 for each level already played in this match, indexed by level number.
	/// </summary>
	public float[] LevelsPlayed;
	private int HowManyLevels = 25;

	public virtual void Awake ()
	{
		DontDestroyOnLoad(this);
		LevelsPlayed = new float[HowManyLevels];
	}

	public virtual void OnLevelWasLoaded (int level)
	{
		if (Application.loadedLevelName == "level_0" && PlayerPrefs.GetFloat("Achievement_1_pp") == 0)
		{
			achievement_event achievement_event_script = (achievement_event)GameObject.FindWithTag("achievement").GetComponent("achievement_event");
			StartCoroutine(achievement_event_script.achievement_happened(1));
		}
	}

	public virtual void resetlevels ()
	{
		LevelsPlayed = new float[HowManyLevels];
	}

	/// <summary>
	/// Loads a random selected level not yet played in this match; once all were played it starts
	/// over, and with none selected it loads level_0.
	/// </summary>
	public virtual void RandomizeLevel ()
	{
		LevelsAllowed = PlayerPrefsX.GetFloatArray("LevelsAllowed");
		ArrayList selected = new ArrayList();
		ArrayList unplayed = new ArrayList();
		for (int i = 1; i < HowManyLevels && i < LevelsAllowed.Length; i++)
		{
			if (LevelsAllowed[i] == 1)
			{
				selected.Add(i);
				if (LevelsPlayed[i] == 0) unplayed.Add(i);
			}
		}
		if (selected.Count == 0)
		{
			Application.LoadLevel("level_0");
			return;
		}
		if (unplayed.Count == 0)
		{
			resetlevels();
			unplayed = selected;
		}
		Application.LoadLevel("level_" + unplayed[UnityEngine.Random.Range(0, unplayed.Count)]);
	}

	/// <summary>
	/// Records the round, waits while the winner banners show, then goes to the match results
	/// when the winner has 3 wins, else to the score screen.
	/// </summary>
	public virtual IEnumerator LevelWasPlayed (object won_level, float winner)
	{
		if (won_level != null) LevelsPlayed[Convert.ToInt32(won_level)] = 1;
		float wins = 0;
		if (winner == 1) wins = player1_winned_games += 1;
		else if (winner == 2) wins = player2_winned_games += 1;
		else if (winner == 3) wins = player3_winned_games += 1;
		else if (winner == 4) wins = player4_winned_games += 1;
		previous_winner = (int)winner;
		WonMoney += 3;
		yield return new WaitForSeconds(10);
		if (wins >= 3)
			Application.LoadLevel("TRUEWIN");
		else
			Application.LoadLevel("SCORE");
	}

	/// <summary>
	/// The round is skipped and not counted; the current level counts as played, so the next one
	/// is drawn.
	/// </summary>
	public virtual void SkipIt ()
	{
		LevelsPlayed[int.Parse(Application.loadedLevelName.Substring(6))] = 1;
		RandomizeLevel();
	}

	public virtual void QuitIt ()
	{
		Application.LoadLevel("QUIT_SCENE");
	}

	public virtual void Back_to_MainMenu ()
	{
		Application.LoadLevel("MENU");
		Destroy(GameObject.Find("Score_NGUI"));
		Destroy(gameObject);
	}
}
