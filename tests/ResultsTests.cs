/*
 * Drives the end-of-round flow from the score screen through the match results, the achievements
 * the results can award, and the credits screen. The tests check scenes, saved prefs, the reported
 * leaderboard and store calls. LastRound sets up a match whose last round player 1 wins and
 * returns its stats, so each results test only varies the earlier wins, the seats and the money.
 * AchievementTests shows each achievement popup from the menu in turn and checks the level slots
 * they unlock.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultsTests : Game
{
	/// <summary>A match whose last round player 1 wins, after the wins given for players 1 to 4 so far.</summary>
	static Game_stats LastRound(float money, float[] wins, params float[] seats)
	{
		Levels(1);
		Open("PRE_GAME_SCREEN");
		Seats(seats);
		Game_stats stats = Get<Game_stats>("Game_stats");
		stats.player1_winned_games = wins[0]; stats.player2_winned_games = wins[1];
		stats.player3_winned_games = wins[2]; stats.player4_winned_games = wins[3];
		stats.WonMoney = money;
		// LevelWasPlayed runs as a coroutine on the stats object with winner 1, so only the wait
		// below lets it reach the next scene.
		stats.StartCoroutine(stats.LevelWasPlayed(null, 1));
		// Ten seconds plus a tenth lets the coroutine load the next scene before the caller
		// asserts.
		Wait(10.1f);
		return stats;
	}

	[Fact]
	public void TheScoreScreenTellsTheWinnerAndTheNextButtonStartsTheNextLevel()
	{
		Levels(5);
		Open("PRE_GAME_SCREEN");
		Game_stats stats = Get<Game_stats>("Game_stats");
		stats.StartCoroutine(stats.LevelWasPlayed(null, 2));
		Wait(10.1f);
		Assert.Equal("SCORE", Scene);
		// With winner 2, the score screen fires exactly one event naming that player.
		Assert.Equal(new[] { "winnerfound_2" }, Get<PlayMakerFSM>("PlayMaker_Autoevents").Fsm.Events);
		Host.Click(Find("NextButton"));
		Assert.Equal("level_5", Scene);
		NoErrors();
	}

	[Fact]
	public void ResultsRankPlacesAddDiamondsAndEndTheMatch()
	{
		Pref("CashCount_pp", 50);
		Pref("RoundsPlayed_pp", 4);
		// With player 1 winning this last round, the wins become 3, 1, 1, 0, which rank as places
		// 1, 2, 2, 4. Tied players share a place and the next place is skipped.
		LastRound(12, new float[] { 2, 1, 1, 0 }, 1, 1, 2, 0);
		Assert.Equal("TRUEWIN", Scene);
		Host.Frame();
		truewin_events results = Get<truewin_events>("TrueWin");
		// 21 earned on 50 saved gives 71, and the rounds played go from 4 to 5.
		Assert.Equal(21, results.MoneyEarned);
		Assert.Equal(71, Pref("CashCount_pp"));
		Assert.Equal(5, Pref("RoundsPlayed_pp"));
		Assert.Equal("71 :diam:", Get<UILabel>("money_total_numb_label").text);
		Assert.Equal(new float[] { 1, 2, 2, 4 }, results.PlayerPlace.Skip(1));
		Assert.Equal(new[] { "UpdateDiamondsLeaderboard 71" }, GameCentre);
		// The match-wide stats and score objects are gone once the results scene takes over.
		Assert.Null(Find("Game_stats"));
		Assert.Null(Find("Score_NGUI"));
		Wait(2.1f);
		// Players 2 and 3 share second place, so both get the Win2 marker, and player 4 in fourth
		// gets none.
		Assert.Equal(new[] { "P1_statevis Win1(Clone)", "P2_statevis Win2(Clone)", "P3_statevis Win2(Clone)" },
			Host.Objects.Where(g => g.name.StartsWith("Win")).Select(g => g.transform.parent.name + " " + g.name).OrderBy(s => s));
		Assert.Equal(new Color(0, 1, 0), Host.Objects.Single(g => g.name == "Win2(Clone)" && g.transform.parent.name == "P3_statevis").GetComponent<star_corner>().ray_texture.color);
		Wait(18);
		Assert.True(Played("GoalExplosion"));
		Assert.Equal("21 :diam:", Get<UILabel>("money_numb_label").text);
		Assert.Equal(22, AudioController.Played.Count(s => s == "diamond"));
		// The ad waits past the count-up: none after 20 seconds of results, then one 5 seconds
		// later.
		Assert.Empty(Store);
		Wait(5.1f);
		Assert.Equal(new[] { "ShowAdd: ad shown" }, Store);
		Click("Button_Back");
		Assert.Equal("MENU", Scene);
		NoErrors();
	}

	[Fact]
	public void SharedPlacesFollowTheStars()
	{
		// Wins become 3, 2, 1, 1, so the places come out 1, 2, 3, 3.
		LastRound(9, new float[] { 2, 2, 1, 1 }, 1, 1, 1, 1);
		Host.Frame();
		Assert.Equal(new float[] { 1, 2, 3, 3 }, Get<truewin_events>("TrueWin").PlayerPlace.Skip(1));
	}

	[Fact]
	public void HatTrickAndHundredaireFireOnceAndABoughtGameShowsNoAd()
	{
		// isft_pp 5 stands for a bought game here, so no ad follows the results.
		Pref("isft_pp", 5);
		Pref("CashCount_pp", 90);
		// 90 saved plus this round's earnings gives the 102 reported to the leaderboard. Crossing
		// 100 fires Hundredaire (8), and player 1 ending on 3 wins fires Hat Trick! (4).
		LastRound(6, new float[] { 2, 0, 0, 0 }, 1, 2, 2, 2);
		Wait(0.2f);
		Assert.Equal(new[] { "UpdateDiamondsLeaderboard 102", "Achievement8", "Achievement4" }, GameCentre);
		Assert.Equal(1, Pref("Achievement_4_pp") * Pref("Achievement_8_pp"));
		Click("Button_Continue");
		Wait(30);
		Assert.Empty(Store);
		// A second such match adds only its leaderboard update, because both achievements are
		// already stored and fire once.
		LastRound(6, new float[] { 2, 0, 0, 0 }, 1, 2, 2, 2);
		Wait(0.2f);
		Assert.Equal(4, GameCentre.Count);
	}

	[Fact]
	public void CreditsGoBackToOtherByButtonOrEscape()
	{
		Open("CREDITS");
		Click("Button_Back");
		Assert.Equal("OTHER", Scene);
		Open("CREDITS");
		Host.Key("Escape");
		Assert.Equal("OTHER", Scene);
		NoErrors();
	}
}

public class AchievementTests : Game
{
	/// <summary>Fish Tank and Forever Alone, which go on to the game, are tested from the lobby.</summary>
	[Fact]
	public void EachAchievementShowsStoresUnlocksItsSlotReportsAndPauses()
	{
		// Names are indexed by achievement number, so index 0 is unused.
		string[] names = { null, "Level 0", "Fish Tank", "Cheater", "Hat Trick!", "Speed Demon", "Forever Alone", "So Funky", "Hundredaire", "The Last Level" };
		Levels();
		Open("MENU");
		achievement_event popup = Get<achievement_event>("achievement");
		foreach (int n in new[] { 1, 3, 4, 5, 7, 8, 9 })
		{
			popup.StartCoroutine(popup.achievement_happened(n));
			Wait(1.1f);
			Assert.Equal(names[n], Get<UILabel>("ach_name_label").text);
			Assert.Equal(1, Pref("Achievement_" + n + "_pp"));
			Assert.Equal("Achievement" + n, GameCentre.Last());
			// The popup pauses the game with time scale 0 until Continue restores 1 and moves the
			// popup root down to -4000.
			Assert.Equal(0, Time.timeScale);
			Wait(0.8f);
			Assert.Equal(Vector3.zero, Find("ach_label1_go").transform.localPosition - new Vector3(0, 250, 0));
			Click("Button_Continue");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(new Vector3(0, -4000, 0), Find("ach_root").transform.localPosition);
		}
		float[] levels = PlayerPrefsX.GetFloatArray("LevelsAllowed");
		// The zeros at slots 17 and 21 line up with achievements 2 and 6, which the loop leaves
		// out, and slot 24 stays locked.
		Assert.Equal(new float[] { 1, 0, 1, 1, 1, 0, 1, 1 }, levels.Skip(16).Take(8));
		Assert.Equal(0, levels[24]);
		NoErrors();
	}
}
