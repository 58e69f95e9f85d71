/*
 * Plays single rounds in the level scene. The tests cover which seats join as players, robots or
 * not at all, how the start lights gate the buttons, and how a held press turns into a dash. They
 * also cover spin modes, pause, quit, and the ways a round ends, by goal or by falls. Saved writes
 * a fixed set of car settings to prefs so the charge and physics numbers are known, and Round
 * starts a level with the given level and seat states and returns the match stats. Charger looks
 * the remote-control component up on each use rather than caching it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : Game
{
	static RC_Charger Charger { get { return Get<RC_Charger>("!RemoteControl"); } }

	/// <summary>
	/// spinMode 2 and random 0 are what most tests use. The charge numbers in the dash test depend
	/// on ChargeTime 3.75 and MAXCHARGE 1500.
	/// </summary>
	static void Saved(float spinMode = 2, float random = 0)
	{
		Pref("ChargeTime_pp", 3.75f); Pref("MAXCHARGE_pp", 1500); Pref("PlayerDRAG_pp", 0.35f);
		Pref("Bounciness_pp", 0.44f); Pref("AutoSpinSpeed_pp", 1.55f); Pref("Material_friction_pp", 0.05f);
		Pref("SpinModeState_pp", spinMode); Pref("SETTINGS_IsRandom_pp", random);
	}

	[Fact]
	public void SeatStatesDecideWhichPlayersButtonsAndRobotsTakePart()
	{
		Saved();
		// Level 4, with seat 1 as a human on a button, seat 2 as a robot, and seats 3 and 4 empty.
		Round(4, 1, 2, 0, 0);
		Wait(0.2f);
		Assert.Equal("Level 4", Get<UILabel>("level_label_1").text);
		Assert.True(Find("NEWPLAYER1").activeInHierarchy && Find("NEWPLAYER2").activeInHierarchy);
		Assert.False(Find("NEWPLAYER3").activeInHierarchy || Find("NEWPLAYER4").activeInHierarchy);
		Assert.Equal(Find("NEWPLAYER2").transform.position, Find("Player2").transform.position);
		Assert.Null(Find("P1AI"));
		Assert.NotNull(Find("P2AI"));
		Assert.Null(Find("P3AI"));
		Assert.True(Get<UIButton>("ButtonP1").isEnabled);
		Assert.False(Get<UIButton>("ButtonP2").isEnabled);
		Assert.Equal("playerButton_button_robot", Get<UISprite>("ButtonP2").spriteName);
		Assert.False(Get<UIButton>("ButtonP3").isEnabled);
		// An empty seat's button root is moved aside to x 500, and player 3's car reference points
		// at the Nowhere object.
		Assert.Equal(new Vector3(500, 0, 0), Find("ButtonP3_root").transform.localPosition);
		Assert.Equal(Find("Nowhere"), Charger.PlayerTreCAR);
		NoErrors();
	}

	[Fact]
	public void TheLightsSwitchTheControlsOnAndAReleaseDashesWithTheChargeReached()
	{
		Saved();
		Round(1, 1, 1, 0, 0);
		// At 12.5 s the lights are still in their countdown colours, so a press and release here
		// must not count as a push.
		Wait(12.5f);
		Near(1, Get<UISprite>("sl2_UISprite").color.r);
		Near(32 / 255f, Get<UISprite>("sl3_UISprite").color.g);
		Host.Press(Find("ButtonP1"));
		Wait(0.3f);
		Host.Release(Find("ButtonP1"));
		Assert.Equal(0, Charger.p1_push_count);
		Wait(0.6f);
		// startTrial is cleared once the green light has played, and from then on presses charge.
		Assert.False(Charger.startTrial);
		Assert.True(Played("startlight_green"));
		Host.Press(Find("ButtonP1"));
		// Holding for 1.875 s is half of ChargeTime 3.75, so the bar scale reaches 0.5 and the
		// charge about 750, half of MAXCHARGE 1500.
		Wait(1.875f);
		Near(0.5f, Find("P1_ritsa").transform.localScale.x, 0.03f);
		Near(4.85f, Find("P1_nuoli4").transform.localPosition.x, 0.3f);
		Near(2.5f, Find("P1_pushInd").transform.localScale.x);
		Host.Release(Find("ButtonP1"));
		Near(750, Charger.forwardMoveAmount_p1, 40);
		Assert.Equal(1, Charger.p1_push_count);
		Assert.True(Played("Release"));
		Vector3 along = Find("Player1").transform.rotation * new Vector3(1, 0, 0);
		Host.Frame();
		Vector3 velocity = Find("Player1").GetComponent<Rigidbody>().velocity;
		// The dash speed along the car's x axis is the charge times 0.02, so 750 gives 15.
		Near(Charger.forwardMoveAmount_p1 * 0.02f, Vector3.Dot(velocity, along), 1);
		int releases = AudioController.Played.Count(s => s == "Release");
		// A 0.2 s press charges under 300 and plays no further Release sound.
		Host.Press(Find("ButtonP1"));
		Wait(0.2f);
		Host.Release(Find("ButtonP1"));
		Assert.InRange(Charger.forwardMoveAmount_p1, 0.1f, 299);
		Assert.Equal(releases, AudioController.Played.Count(s => s == "Release"));
		NoErrors();
	}

	[Fact]
	public void WithNoSavedSettingsAReleaseDashesWithTheDefaultPower()
	{
		// Without Saved the prefs are empty, and the charge must still come from a default between
		// 1 and 1000.
		Round(1, 1, 1, 0, 0);
		while (Charger.startTrial) Wait(0.5f);
		Host.Press(Find("ButtonP1"));
		Wait(1);
		Host.Release(Find("ButtonP1"));
		Assert.InRange(Charger.forwardMoveAmount_p1, 1, 1000);
	}

	[Fact]
	public void RandomPlayIgnoresTheSavedMixerValues()
	{
		// Random mode ignores the saved drag 0.35 and bounciness 0.44. Its drag falls in 0.05 to
		// 0.3 and is the same for both cars.
		Saved(2, 1);
		Round(1, 1, 1, 0, 0);
		float drag = Find("Player1").GetComponent<Rigidbody>().drag;
		Assert.InRange(drag, 0.05f, 0.3f);
		Assert.Equal(drag, Find("Player2").GetComponent<Rigidbody>().drag);
		Assert.InRange(Find("Player1").GetComponent<Collider>().sharedMaterial.bounciness, 0.2f, 0.8f);
	}

	[Theory]
	[InlineData(0, false, false)]
	[InlineData(1, false, true)]
	[InlineData(2, false, false)]
	[InlineData(2, true, true)]
	public void SpinModesTurnTheCars(float mode, bool charging, bool spins)
	{
		Saved(mode);
		Round(1, 1, 1, 0, 0);
		// Mode 0 uses angular drag 0.13 and the other modes 3. Mode 1 turns the car all the time,
		// mode 2 only while charging, and mode 0 never.
		Near(mode == 0 ? 0.13f : 3, Find("Player1").GetComponent<Rigidbody>().angularDrag);
		if (charging) Host.Press(Find("ButtonP1"));
		Wait(2);
		Assert.Equal(spins, Find("Player1").GetComponent<Rigidbody>().angularVelocity.magnitude > 0.01f);
	}

	[Fact]
	public void PauseResumeAndSkipToAnUncountedNextLevel()
	{
		Saved();
		Game_stats stats = Round(1, 1, 1, 0, 0);
		// With levels 1 and 2 set, Skip moves on to level 2.
		Levels(1, 2);
		Click("Button_Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Played("pausemenu"));
		Assert.Equal(Vector3.zero, Find("PauseBG").transform.localPosition);
		// The buttons panel slides in after the background, so it is checked 0.6 s later.
		Wait(0.6f);
		Assert.Equal(Vector3.zero, Find("PauseButtons").transform.localPosition);
		Click("Button_Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Vector3(0, -1500, 0), Find("PauseBG").transform.localPosition);
		Click("Button_Pause");
		// Skipping unpauses and records no win for either player.
		Click("Button_Skip");
		Assert.Equal("level_2", Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, stats.player1_winned_games + stats.player2_winned_games);
		NoErrors();
	}

	[Fact]
	public void QuitAndTheBackButtonEndTheMatch()
	{
		Saved();
		Round(1, 1, 1, 0, 0);
		Click("Button_Quit");
		// QUIT_SCENE is only passed through: 0.1 s later the menu is up and the match objects are
		// destroyed.
		Assert.Equal("QUIT_SCENE", Scene);
		Wait(0.1f);
		Assert.Equal("MENU", Scene);
		Assert.Null(Find("Game_stats"));
		Assert.Null(Find("Score_NGUI"));
		Round(1, 1, 1, 0, 0);
		// A touch mid-screen stays in the level. One at 50, 50 acts as the back button and ends
		// the match the same way as Quit.
		Host.Touch(500, 500);
		Assert.StartsWith("level_", Scene);
		Host.Touch(50, 50);
		Assert.Equal("MENU", Scene);
		Assert.Null(Find("Game_stats"));
		Assert.Null(Find("Score_NGUI"));
	}

	[Fact]
	public void TheFirstPlayerAtTheGoalWinsTheRound()
	{
		Saved();
		Game_stats stats = Round(1, 1, 1, 0, 0);
		Wait(1);
		// Player 2 reaches Goal first and Player 1 reaches Goal2 after, so player 2 wins. The
		// label names the winner, the midpoint switches to follow state 2, and after 5 s the
		// winner's head is scaled to 2.
		Host.Collide(Find("Goal"), Find("Player2"), 4);
		Host.Collide(Find("Goal2"), Find("Player1"), 4);
		Assert.StartsWith("Edvin  -  ", Get<UILabel>("WinnerLabel1").text);
		Assert.Equal(2, Get<midpoint>("midpoint").followState);
		Wait(5.1f);
		Near(2, Find("PlayerHead_Root2").transform.localScale.x);
		Near(1, Find("PlayerHead_Root1").transform.localScale.x);
		Wait(5);
		Assert.Equal("SCORE", Scene);
		Assert.Equal(new float[] { 0, 1 }, new[] { stats.player1_winned_games, stats.player2_winned_games });
		// The round also counts one play of level 1 in LevelsPlayed.
		Assert.Equal(1, stats.LevelsPlayed[1]);
		NoErrors();
	}

	[Fact]
	public void TheSecondGoalCountsAndAThirdWinEndsTheMatch()
	{
		Saved();
		Game_stats stats = Round(1, 1, 1, 0, 0);
		// Player 1 already has 2 wins, so reaching Goal2 first gives the third win. That win leads
		// to the results scene instead of the score screen.
		stats.player1_winned_games = 2;
		Host.Collide(Find("Goal2"), Find("Player1"), 4);
		Host.Collide(Find("Goal"), Find("Player2"), 4);
		Assert.Equal(1, Charger.WinnerHeadTurn);
		Wait(10.1f);
		Assert.Equal("TRUEWIN", Scene);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AWinThatNoOtherPlayerPushedForCountsABoredCheater(bool otherPushed)
	{
		Saved();
		Pref("isft_pp", 5);
		Pref("BoredCheaterPlayer_pp", 1);
		Round(1, 1, 1, 1, 1);
		Wait(13.2f);
		// With all seats human, a press on P3 means a player other than the winner also pushed.
		Host.Press(Find(otherPushed ? "ButtonP3" : "ButtonP1"));
		Host.Release(Find(otherPushed ? "ButtonP3" : "ButtonP1"));
		Host.Collide(Find("Goal"), Find("Player1"), 4);
		Wait(1.2f);
		// A win with no other push moves the counter from 1 to 2 and fires Cheater (3). Any other
		// push leaves the counter at 1 and reports nothing.
		Assert.Equal(otherPushed ? 1 : 2, Pref("BoredCheaterPlayer_pp"));
		Assert.Equal(otherPushed ? new string[0] : new[] { "Achievement3" }, GameCentre);
	}

	[Fact]
	public void ThreeFallsLeaveTheFourthTheWinner()
	{
		Saved();
		// Seat 2 is a robot, and seats 1, 3 and 4 are human.
		Game_stats stats = Round(1, 1, 2, 1, 1);
		Wait(0.2f);
		// A fallen robot loses its AI object, and a fallen human loses its button.
		Host.Trigger(Find("KillZone"), Find("Player2"));
		Host.Trigger(Find("KillZone"), Find("Player3"));
		Assert.Null(Find("P2AI"));
		Assert.False(Get<UIButton>("ButtonP3").isEnabled);
		Wait(1.1f);
		midpoint middle = Get<midpoint>("midpoint");
		// Once players 2 and 3 are down, the midpoint keeps following only players 1 and 4.
		Assert.Equal(new[] { true, false, false, true }, middle.following.Skip(1));
		// Player 4's fall leaves player 1 the last car standing, and its own fall afterwards does
		// not change the winner.
		Host.Trigger(Find("KillZone"), Find("Player4"));
		Host.Trigger(Find("KillZone"), Find("Player1"));
		Wait(5.1f);
		Assert.StartsWith("RED - ", Get<UILabel>("WinnerLabel1").text);
		// No pushes were made, so the label ends with a dash count of 0.
		Assert.EndsWith(" sec - DashCount: 0", Get<UILabel>("WinnerLabel1").text);
		Assert.Equal(1, middle.followState);
		Assert.Equal(Find("Player1").transform.position, middle.transform.position);
		Wait(10);
		Assert.Equal("SCORE", Scene);
		Assert.Equal(1, stats.player1_winned_games);
		// This round win adds 3 to WonMoney.
		Assert.Equal(3, stats.WonMoney);
		NoErrors();
	}
}
