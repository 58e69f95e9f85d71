/*
 * Checks the intro and music start-up and the main menu. The tests cover first-start resets, the
 * bought-game path, the music playlist and menu navigation. They also cover the random tip line
 * with its tiers and links, pref-gated achievements, and the tool buttons that edit saved
 * progress. Each test seeds prefs, loads a scene, and inspects scenes, prefs, labels, positions
 * and the reported leaderboard, store and opened-link lists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroAndMusicTests : Game
{
	[Fact]
	public void FirstStartResetsEverySettingStartsTheStoreAndLoadsTheMenuAt18Seconds()
	{
		Pref("BoredCheaterPlayer_pp", 4);
		Pref("CashCount_pp", 80);
		// Without isft_pp set, this is a first start: cash and the cheater counter return to 0 and
		// the level slots are rebuilt.
		Host.LoadFirst("INTRO");
		Wait(12.9f);
		// The music controller does not exist yet at 12.9 s but does by 13.1 s.
		Assert.Null(GameObject.Find("AudioController(Clone)"));
		float[] levels = PlayerPrefsX.GetFloatArray("LevelsAllowed");
		// Slot 0 is 0, slots 1 to 3 are 1, slots 4 to 15 are 2, and every slot from 16 on is 3.
		Assert.Equal(new float[] { 0, 1, 1, 1 }, levels.Take(4));
		Assert.All(levels.Skip(4).Take(12), state => Assert.Equal(2, state));
		Assert.All(levels.Skip(16), state => Assert.Equal(3, state));
		Assert.Equal(0, Pref("BoredCheaterPlayer_pp"));
		Assert.Equal(0, Pref("CashCount_pp"));
		Assert.Equal(new[] { "StartUnibill: not purchased" }, Store);
		Assert.Equal(0, Pref("isft_pp"));
		Wait(0.2f);
		Assert.NotNull(GameObject.Find("AudioController(Clone)"));
		// The menu loads between 17.8 and 18.1 s into the intro.
		Wait(4.7f);
		Assert.Equal("INTRO", Scene);
		Wait(0.3f);
		Assert.Equal("MENU", Scene);
		NoErrors();
	}

	[Fact]
	public void ABoughtGameKeepsItsSettingsAndRemovesTheStore()
	{
		Pref("RoundsPlayed_pp", 3);
		Pref("CashCount_pp", 80);
		// isft_pp 5 stands for a bought game, so saved cash survives and the store object is gone
		// within two frames.
		Pref("isft_pp", 5);
		Host.LoadFirst("INTRO");
		Host.Frame();
		Host.Frame();
		Assert.Null(Find("IAP_COMM"));
		Assert.Equal(80, Pref("CashCount_pp"));
	}

	[Fact]
	public void MusicPlaysTheChosenSongsAndSurvivesLoads()
	{
		Pref("RoundsPlayed_pp", 1);
		Pref("song1_pp", 2);
		Pref("song2_pp", 1);
		Pref("song3_pp", 0);
		Pref("song4_pp", 1);
		// With shuffle off, the playlist keeps the order built from the song prefs and plays its
		// first entry.
		Pref("shuffle_pp", 0);
		Host.LoadFirst("INTRO");
		Wait(18.1f);
		Assert.Equal("MENU", Scene);
		AudioController music = Get<AudioController>("AudioController(Clone)");
		Assert.False(music.shufflePlaylist);
		Assert.Equal(new[] { "TheFatRat", "GameG" }, AudioController.Playlist);
		Assert.Equal("TheFatRat", AudioController.GetCurrentMusic().audioID);
		Click("Button_Play");
		// The controller is still present after the next scene loads.
		Assert.NotNull(Find("AudioController(Clone)"));
	}

	[Fact]
	public void ShuffleOnPlaysARandomSongOfThePlaylist()
	{
		Pref("RoundsPlayed_pp", 1);
		Pref("song1_pp", 1); Pref("song2_pp", 1); Pref("song3_pp", 1); Pref("song4_pp", 1);
		Pref("shuffle_pp", 1);
		Host.LoadFirst("INTRO");
		Wait(13.1f);
		Assert.True(Get<AudioController>("AudioController(Clone)").shufflePlaylist);
		// With shuffle on, only membership in the playlist can be checked.
		Assert.Contains(AudioController.GetCurrentMusic().audioID, AudioController.Playlist);
	}
}

public class MenuTests : Game
{
	static main_menu_events_BU Menu { get { return Get<main_menu_events_BU>("MainMenu"); } }

	[Fact]
	public void ButtonsLeadToTheirScreens()
	{
		// Each button is tested from a fresh menu load.
		foreach (var (button, scene) in new[] { ("Button_Mixer", "SETTINGS"), ("Button_Play", "PRE_GAME_SCREEN"), ("Button_Levels", "LEVEL_SELECT"), ("Button_Other", "OTHER") })
		{
			Open("MENU");
			Click(button);
			Assert.Equal(scene, Scene);
		}
		NoErrors();
	}

	[Fact]
	public void StartCountsSecretLevelsAndRoundsIntoTheTips()
	{
		Pref("RoundsPlayed_pp", 20);
		// With three achievement prefs set, the tip reports 6 secret levels, and the played count
		// reads the saved 20.
		Pref("Achievement_1_pp", 1); Pref("Achievement_4_pp", 1); Pref("Achievement_7_pp", 1);
		Open("MENU");
		Assert.Equal("There are 6 Secret Levels to be discovered", Menu.Tier1_Tips[3]);
		Assert.Equal("You have played 20 games so far", Menu.Tier2_Tips[4]);
	}

	/// <summary>Every tip drawn comes from the tier that the rounds played reach; links only for a bored player.</summary>
	[Theory]
	[InlineData(15, 0)]
	[InlineData(25, 0)]
	[InlineData(35, 0)]
	[InlineData(36, 0)]
	[InlineData(10, 6)]
	public void TipsComeFromTheTierOfTheRoundsPlayed(float rounds, float bored)
	{
		// Tier limits are up to 15 rounds for tier 1, up to 25 for tier 2 and up to 35 for tier 3.
		// Above 35 the draw mixes all three tiers, with only the first four tier 1 tips.
		Pref("RoundsPlayed_pp", rounds);
		Pref("BoredPlayer_pp", bored);
		AudioController.SetMusicPlaylist(new[] { "GameG" });
		// A music playlist is started before the menu opens, and case 100 below checks the song
		// tip.
		AudioController.PlayMusicPlaylist();
		Open("MENU");
		main_menu_events_BU menu = Menu;
		string[] tier = rounds <= 15 ? menu.Tier1_Tips.Concat(menu.Tier1_Comment).ToArray()
			: rounds <= 25 ? menu.Tier2_Tips.Concat(menu.Tier2_Comment).ToArray()
			: rounds <= 35 ? menu.Tier3_Tips.Concat(menu.Tier3_Comment).ToArray()
			: menu.Tier1_Tips.Take(4).Concat(menu.Tier2_Tips).Concat(menu.Tier3_Tips).Concat(menu.Tier1_Comment).Concat(menu.Tier2_Comment).Concat(menu.Tier3_Comment).ToArray();
		bool sawLink = false;
		// Two hundred draws make it likely that a rare link appears when links are allowed.
		for (int i = 0; i < 200; i++)
		{
			menu.RandomTip_function();
			string text = menu.RandomTip.text;
			// ButtonAction_numb 1 to 25 marks a link tip, whose text is the link name at that
			// index, and 100 marks the song tip. Any other value must be a plain tip or comment of
			// the tier.
			if (menu.ButtonAction_numb >= 1 && menu.ButtonAction_numb <= 25)
			{
				sawLink = true;
				Assert.Equal(menu.Links[menu.ButtonAction_numb], text);
			}
			else if (menu.ButtonAction_numb == 100) Assert.Equal("This song is remixed from one of the Gamegrumps videos", text);
			else Assert.Contains(text, tier);
		}
		// Links show up only for a BoredPlayer value of 6 or more.
		Assert.Equal(bored >= 6, sawLink);
	}

	[Fact]
	public void TheTipButtonOpensItsLinkOrShakesTheHead()
	{
		Open("MENU");
		Menu.ButtonAction_numb = 19;
		Click("TipHead");
		Menu.ButtonAction_numb = 3;
		Click("TipHead");
		Menu.ButtonAction_numb = 100;
		Click("TipHead");
		// Values 19 and 3 open the URL at that index, and 100 opens a fixed address, in click
		// order.
		Assert.Equal(new[] { Menu.Links_URL[19], Menu.Links_URL[3], "http://www.youtube.com/user/waterflame89" }, Host.OpenedUrls);
		Menu.ButtonAction_numb = 0;
		Click("TipHead");
		Assert.True(Played("headshake_menu"));
		// With 0 the head shakes and no further URL opens.
		Assert.Equal(3, Host.OpenedUrls.Count);
	}

	[Theory]
	[InlineData(5, 0)]
	[InlineData(4, -2500)]
	public void TheTipLabelSlidesInFromFiveRounds(float rounds, float x)
	{
		Pref("RoundsPlayed_pp", rounds);
		Open("MENU");
		Wait(14.1f);
		// At 5 rounds the tip label has slid in to x 0 after 14 s. At 4 rounds it stays parked at
		// -2500.
		Assert.Equal(new Vector3(x, 0, 0), Find("TipTextLabel").transform.localPosition);
		Assert.Equal(Vector3.zero, Find("Button_Other").transform.localPosition);
	}

	[Fact]
	public void SpeedDemonFiresOnlyWhileUnearned()
	{
		Levels(1);
		// The saved flag fires Speed Demon (5) on menu load once, and the second visit reports
		// nothing new.
		Pref("SpeedDemonHappened_pp", 1);
		Open("MENU");
		Wait(0.2f);
		Assert.Equal(new[] { "Achievement5" }, GameCentre);
		Assert.Equal(1, Pref("Achievement_5_pp"));
		Assert.Equal("Speed Demon", Find("ach_name_label").GetComponent<UILabel>().text);
		Click("Button_Continue");
		Open("MENU");
		Wait(0.2f);
		Assert.Single(GameCentre);
	}

	[Fact]
	public void ToolButtonsAddRoundsResetAndActivateEverything()
	{
		Pref("CashCount_pp", 10);
		Open("MENU");
		Click("Button_PlusOneRound");
		// One extra round adds 25 to cash, taking 10 to 35.
		Assert.Equal(35, Pref("CashCount_pp"));
		Assert.Equal(1, Pref("RoundsPlayed_pp"));
		Click("Button_ActivateEverything");
		// Every slot after 0 becomes 1, and achievement 9 is set.
		Assert.All(PlayerPrefsX.GetFloatArray("LevelsAllowed").Skip(1), state => Assert.Equal(1, state));
		Assert.Equal(1, Pref("Achievement_9_pp"));
		Click("Button_ResetPP");
		float[] levels = PlayerPrefsX.GetFloatArray("LevelsAllowed");
		// Reset writes 0, 1, 1, 1, 1, 2 to the first slots and 3 to slot 24, and clears
		// achievement 9.
		Assert.Equal(new float[] { 0, 1, 1, 1, 1, 2 }, levels.Take(6));
		Assert.Equal(3, levels[24]);
		Assert.Equal(0, Pref("Achievement_9_pp"));
		Click("Button_Tools");
		// Tools moves the curtain to -100, -1500.
		Assert.Equal(new Vector3(-100, -1500, 0), Find("curtain").transform.localPosition);
		Click("Button_Achievement");
		Wait(0.2f);
		Assert.Equal(new[] { "Achievement5" }, GameCentre);
	}
}
