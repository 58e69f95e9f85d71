/*
 * Exercises the pre-game lobby and the match bookkeeping behind it. LobbyTests open
 * PRE_GAME_SCREEN through Lobby_, click seat and start buttons, and check seat states, button
 * positions, the saved Player{n}_AI_State_pp prefs, achievements and which scene follows.
 * MatchTests take the Game_stats object from the same screen and call RandomizeLevel and
 * LevelWasPlayed directly, checking which level scene loads and how wins are counted.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class LobbyTests : Game
{
	static pgame_events Lobby { get { return Get<pgame_events>("PreGame"); } }

	/// <summary>
	/// Selects levels 1 and 2, opens the lobby, then clicks each listed seat once. The 3.1 s wait
	/// after each click outlasts the lock shown in the first test, so every click counts: Lobby_(1,
	/// 2) leaves seats 1 and 2 at state 1.
	/// </summary>
	static void Lobby_(params int[] pushes)
	{
		Levels(1, 2);
		Open("PRE_GAME_SCREEN");
		foreach (int seat in pushes) { Click("Seat" + seat); Wait(3.1f); }
	}

	[Fact]
	public void SeatsStartEmptyAndCycleEmptyHumanRobotWhileTheSelectorLocksThem()
	{
		// Seats are preset before the lobby opens, yet all four saved states read 0 once it is
		// open.
		Seats(1, 2, 1, 1);
		Lobby_();
		Assert.Equal(new float[] { 0, 0, 0, 0 }, Enumerable.Range(1, 4).Select(i => Pref("Player" + i + "_AI_State_pp")));
		// With no seat taken, the start button sits at (0, -2500, 0). It moves to the origin when
		// seat 1 turns human, and tuto_tip1 moves the opposite way.
		Assert.Equal(new Vector3(0, -2500, 0), Find("Button_Start").transform.localPosition);
		Click("Seat1");
		Assert.Equal(1, Lobby.player1_currentState);
		Assert.True(Played("p1_cho"));
		Assert.Equal(Vector3.zero, Find("Button_Start").transform.localPosition);
		Assert.Equal(new Vector3(0, -2500, 0), Find("tuto_tip1").transform.localPosition);
		// A second click straight after the first is ignored, and the state stays 1 until the 3.1
		// s wait has passed.
		Click("Seat1");
		Assert.Equal(1, Lobby.player1_currentState);
		Wait(3.1f);
		Click("Seat1");
		Assert.Equal(2, Lobby.player1_currentState);
		Assert.Equal("playerButton_button_robot", Find("Seat1").GetComponent<UISprite>().spriteName);
		Wait(3.1f);
		// The third click wraps robot back to empty, so the cycle is 0 → 1 → 2 → 0.
		Click("Seat1");
		Assert.Equal(0, Lobby.player1_currentState);
		Assert.Equal("playerButton_button", Find("Seat1").GetComponent<UISprite>().spriteName);
		Assert.Equal(new Vector3(0, -2500, 0), Find("Button_Start").transform.localPosition);
		Assert.Equal(Vector3.zero, Find("tuto_tip1").transform.localPosition);
		NoErrors();
	}

	[Fact]
	public void OneSeatAsksAboutRobotsAndRobotsFillTheEmptySeats()
	{
		Lobby_(2);
		// With one human seat, Start stays in the lobby and shows RobotsQuestion. Answering Robots
		// puts state 2 in the three empty seats and sets BoredPlayer_pp to 1.
		Click("Button_Start");
		Assert.Equal("PRE_GAME_SCREEN", Scene);
		Assert.Equal(Vector3.zero, Find("RobotsQuestion").transform.localPosition);
		Click("Button_Robots");
		Assert.StartsWith("level_", Scene);
		Assert.Equal(new float[] { 2, 1, 2, 2 }, Enumerable.Range(1, 4).Select(i => Pref("Player" + i + "_AI_State_pp")));
		Assert.Equal(1, Pref("BoredPlayer_pp"));
	}

	[Fact]
	public void AloneStartsTheGameUnlessBoughtThenForeverAloneComesFirst()
	{
		Lobby_(1);
		Click("Button_Start");
		Click("Button_Alone");
		Assert.StartsWith("level_", Scene);
		Assert.Empty(GameCentre);
		// With isft_pp at 5, the same clicks first award Achievement6 and stay in the lobby. The
		// level loads only after Button_Continue.
		Pref("isft_pp", 5);
		Lobby_(1);
		Click("Button_Start");
		Click("Button_Alone");
		Wait(0.2f);
		Assert.Equal("PRE_GAME_SCREEN", Scene);
		Assert.Equal(new[] { "Achievement6" }, GameCentre);
		Assert.Equal(1, Pref("Achievement_6_pp"));
		Click("Button_Continue");
		Assert.StartsWith("level_", Scene);
	}

	[Fact]
	public void FourRobotsShowTheFishTankOnceThenTheGame()
	{
		for (int round = 0; round < 2; round++)
		{
			Lobby_(1, 2, 3, 4);
			// Lobby_ took every seat and each lock has run out, so one more click turns every seat
			// into a robot.
			Click("Seat1"); Click("Seat2"); Click("Seat3"); Click("Seat4");
			Wait(3.1f);
			Click("Button_Start");
			Wait(0.2f);
			if (round == 0)
			{
				Assert.Equal("PRE_GAME_SCREEN", Scene);
				Assert.Equal("Fish Tank", Get<UILabel>("ach_name_label").text);
				Click("Button_Continue");
			}
			Assert.StartsWith("level_", Scene);
		}
		// The achievement is reported once across both rounds.
		Assert.Equal(new[] { "Achievement2" }, GameCentre);
	}

	[Fact]
	public void StartingSavesSeatsAndKeepsTheBoredCountsAsTheCodeSays()
	{
		Pref("BoredPlayer_pp", 3);
		Pref("BoredCheaterPlayer_pp", 2);
		// With all four seats human, BoredPlayer_pp drops from 3 to 0 while BoredCheaterPlayer_pp
		// keeps 2. With only seats 1 and 2, both counters end at 0 and seats 3 and 4 are saved
		// empty.
		Lobby_(1, 2, 3, 4);
		Click("Button_Start");
		Assert.StartsWith("level_", Scene);
		Assert.Equal(0, Pref("BoredPlayer_pp"));
		Assert.Equal(2, Pref("BoredCheaterPlayer_pp"));
		Pref("BoredPlayer_pp", 3);
		Lobby_(1, 2);
		Click("Button_Start");
		Assert.Equal(new float[] { 1, 1, 0, 0 }, Enumerable.Range(1, 4).Select(i => Pref("Player" + i + "_AI_State_pp")));
		Assert.Equal(0, Pref("BoredPlayer_pp"));
		Assert.Equal(0, Pref("BoredCheaterPlayer_pp"));
	}

	[Fact]
	public void QuitLeavesTheLobbyAndItsMatch()
	{
		Lobby_();
		Click("Button_Quit");
		Wait(0.1f);
		Assert.Equal("MENU", Scene);
		Assert.Null(Find("Game_stats"));
		Assert.Null(Find("Score_NGUI"));
	}
}

public class MatchTests : Game
{
	/// <summary>
	/// Steps a coroutine to its end in one call and ignores whatever it yields, so any wait inside
	/// it is skipped.
	/// </summary>
	static IEnumerator Drain(IEnumerator routine) { while (routine.MoveNext()) { } return routine; }

	[Fact]
	public void RandomizeLevelPicksOnlySelectedUnplayedLevelsThenStartsOver()
	{
		Levels(2, 7, 19);
		Open("PRE_GAME_SCREEN");
		Game_stats stats = Get<Game_stats>("Game_stats");
		string[] seen = new string[3];
		for (int i = 0; i < 3; i++)
		{
			stats.RandomizeLevel();
			Host.Frame();
			seen[i] = Scene;
			// Substring(6) drops the six characters of "level_", so level_19 gives 19. Winner 1 is
			// recorded for that level.
			Drain(stats.LevelWasPlayed(int.Parse(Scene.Substring(6)), 1));
		}
		// Sorting by length and then by text puts level_2, level_7, level_19 in numeric order.
		// Equality proves three distinct picks that cover exactly the selected levels.
		Assert.Equal(new[] { "level_2", "level_7", "level_19" }, seen.OrderBy(s => s.Length).ThenBy(s => s));
		stats.RandomizeLevel();
		Host.Frame();
		Assert.Contains(Scene, seen);
	}

	[Fact]
	public void NoSelectedLevelLeadsToLevelZeroAndItsAchievement()
	{
		Levels();
		Open("PRE_GAME_SCREEN");
		Get<Game_stats>("Game_stats").RandomizeLevel();
		Host.Frame();
		Assert.Equal("level_0", Scene);
		Wait(0.2f);
		Assert.Equal(new[] { "Achievement1" }, GameCentre);
		Assert.Equal(1, PlayerPrefsX.GetFloatArray("LevelsAllowed")[16]);
	}

	[Fact]
	public void LevelWasPlayedCountsTheWinAndGoesToScoreOrToResultsAtThreeWins()
	{
		Levels(1);
		Open("PRE_GAME_SCREEN");
		Game_stats stats = Get<Game_stats>("Game_stats");
		stats.StartCoroutine(stats.LevelWasPlayed(null, 3));
		// SCORE arrives between 9.9 s and 10.1 s after the win.
		Wait(9.9f);
		Assert.Equal("PRE_GAME_SCREEN", Scene);
		Wait(0.2f);
		Assert.Equal("SCORE", Scene);
		Assert.Equal(1, stats.player3_winned_games);
		Assert.Equal(3, stats.previous_winner);
		Assert.Equal(3, stats.WonMoney);
		// Player 3 starts with two wins, so this is the third, and it leads to TRUEWIN instead of
		// SCORE.
		stats.player3_winned_games = 2;
		stats.StartCoroutine(stats.LevelWasPlayed(1, 3));
		Wait(10.1f);
		Assert.Equal("TRUEWIN", Scene);
	}
}
