/*
 * Drives the older control scripts: StartLights_OLD lamps with RemoteControlScript, the RC_Kolikko
 * coin, RC_Charger_OLD, the 3D StartLights, keyboard-driven bodies and PlayerSelection. Tests wait
 * for lamp flags to turn on or startTrial to fall, then read push and forwardMoveAmount fields and
 * rigidbody velocities. Cars builds bare Car1–Car4 objects with rigidbodies for tests that place a
 * charger themselves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OldControllerTests : Game
{
	static GameObject[] Cars()
	{
		return Enumerable.Range(1, 4).Select(i => { GameObject car = Scenes.Obj("Car" + i); car.AddComponent<Rigidbody>(); return car; }).ToArray();
	}


	[Fact]
	public void TheOldLampsGiveAPressOnGreenTheBonusRuleOutAnEarlyPressAndSwitchTheControlsOn()
	{
		Open("OLD_CONTROLS");
		StartLights_OLD lamps = Get<StartLights_OLD>("0_START_LIGHTS");
		RemoteControlScript control = Get<RemoteControlScript>("!RemoteControl");
		while (!lamps.red_1.enabled) Wait(0.1f);
		// P2 taps at the first red lamp, which is early. P3 presses at the second red and holds.
		// P1 taps 0.15 s after green 4.
		Host.Press(Find("OldP2"));
		Host.Release(Find("OldP2"));
		while (!lamps.red_2.enabled) Wait(0.1f);
		Host.Press(Find("OldP3"));
		while (!lamps.green_4.enabled) Wait(0.1f);
		Wait(0.15f);
		Host.Press(Find("OldP1"));
		Host.Release(Find("OldP1"));
		Assert.Equal(0, control.p3_push);
		while (control.startTrial) Wait(0.1f);
		Host.Frame();
		// The on-time P1 gets 49.7 and the early P2 gets −0.3, the resting value. The difference,
		// 49.7 − (−0.3) = 50, matches the Speed:50 label.
		Near(49.7f, control.forwardMoveAmount_p1);
		Near(-0.3f, control.forwardMoveAmount_p2);
		Wait(0.3f);
		// P3 held through green and launches 0.3 s later with the same 49.7.
		Assert.Equal(1, control.p3_push);
		Near(49.7f, control.forwardMoveAmount_p3);
		Assert.True(Vector3.Dot(Find("OldCar1").rigidbody.velocity, new Vector3(-1, 0, 0)) > 0);
		Wait(2.8f);
		Near(-0.3f, control.forwardMoveAmount_p1);
		Assert.Contains("Speed:50", GUI_Labels());
		Host.Press(Find("OldP4"));
		Wait(0.16f);
		Host.Release(Find("OldP4"));
		Host.Press(Find("OldP4"));
		AlwaysGrows(() => control.p4_push);
		NoErrors();
	}

	/// <summary>A charge started again right after a release grows on its own, with no older charge writing over it.</summary>
	static void AlwaysGrows(System.Func<float> push)
	{
		// Takes ten samples 0.03 s apart, each required to be at least the one before it. last
		// starts at 0, and the failure message prints both values.
		for (float last = 0, i = 0; i < 10; i++, last = push())
		{
			Wait(0.03f);
			Assert.True(push() >= last, push() + " after " + last);
		}
	}

	/// <summary>
	/// Keeps lines that start with "GUI: ", drops six characters and a trailing quote, so GUI:
	/// "Speed:50" becomes Speed:50.
	/// </summary>
	static string[] GUI_Labels() { return Host.Screen().Where(l => l.StartsWith("GUI: ")).Select(l => l.Substring(6).TrimEnd('"')).ToArray(); }

	[Fact]
	public void FourPushesMoveOneCoinAndOppositePlayersCancel()
	{
		Open("OLD_CONTROLS");
		RC_Kolikko kolikko = Get<RC_Kolikko>("Kolikko");
		Rigidbody coin = Find("Coin").rigidbody;
		// While P1 and P3 are held together, p1_push is 1 but the coin's z speed stays 0.
		// Releasing P3 lets P1 push the coin toward +z, and P2 then adds −x.
		Host.Press(Find("CoinP1"));
		Host.Press(Find("CoinP3"));
		Wait(0.15f);
		Assert.Equal(1, kolikko.p1_push);
		Near(0, coin.velocity.z);
		Host.Release(Find("CoinP3"));
		Wait(0.1f);
		Assert.True(coin.velocity.z > 0);
		Host.Press(Find("CoinP2"));
		Wait(0.15f);
		Assert.True(coin.velocity.x < 0);
		Wait(1);
		// p1_push is back to 0 a second later, although CoinP1 was never released.
		Assert.Equal(0, kolikko.p1_push, 0.001);
	}

	[Fact]
	public void RcChargerOldChargesWhileHeldAndLaunchesOnlyAfterTheLights()
	{
		Off<StartLights>("0_START_LIGHTS");
		Scenes.Obj("pauseMenu");
		GameObject[] cars = Cars();
		RC_Charger_OLD charger = Place<RC_Charger_OLD>("OldCharger", c =>
		{
			c.PlayerOneCAR = cars[0]; c.PlayerTwoCAR = cars[1]; c.PlayerTreCAR = cars[2]; c.PlayerFouCAR = cars[3];
			Scenes.Fill(c);
		});
		Host.Frame();
		charger.SendMessage("p1_gas");
		charger.p1_gas_stop();
		// Gas before PlayerControls_Active counts no push.
		Assert.Equal(0, charger.p1_push_count);
		charger.SendMessage("p1_gas");
		charger.PlayerControls_Active();
		Wait(0.51f);
		Near(100, charger.p1_push, 20.1f);
		// After 0.51 s the push is about 100, within ±20.1. The indicator grows by 0.2 per 1000 of
		// push, so 100 gives 1.02.
		Near(1 + 0.2f * charger.p1_push / 1000, charger.Player1_Charge_indicator.transform.localScale.x);
		float push = charger.forwardMoveAmount_p1;
		charger.p1_gas_stop();
		Host.Frame();
		Assert.Equal(1, charger.p1_push_count);
		// On release, car 1 moves at about −0.02 × forwardMoveAmount_p1 in x, so 100 gives −2.
		Near(-push * 0.02f, cars[0].GetComponent<Rigidbody>().velocity.x, 0.1f);
		charger.SendMessage("p1_gas");
		Wait(0.25f);
		charger.p1_gas_stop();
		charger.SendMessage("p1_gas");
		AlwaysGrows(() => charger.p1_push);
		charger.PauseResumeGame();
		Assert.Equal(0, Time.timeScale);
		Wait(1.1f);
		Assert.Equal(new Vector3(0, 2, 0), Find("pauseMenu").transform.position);
		charger.PauseResumeGame();
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheThreeDLampsCountDownAndSwitchTheControlsOn()
	{
		Round(12, 1, 1, 0, 0);
		RC_Charger charger = Get<RC_Charger>("!RemoteControl");
		StartLights lamps = Get<StartLights>("0_START_LIGHTS");
		// Waits at most 30 s of level time for the trial to end.
		Assert.Equal(new Vector3(0, 2, 0), lamps.sl3_green_obj.transform.localPosition);
		while (charger.startTrial && Time.timeSinceLevelLoad < 30) Wait(0.5f);
		Assert.False(charger.startTrial);
		Assert.Equal(Vector3.zero, lamps.sl3_green_obj.transform.localPosition);
		// The trial must end between 2 + 3 × 4 = 14 s and 2 + 3 × 7 + 1 = 24 s after load, and the
		// lamps object is gone 0.6 s later.
		Assert.InRange(Time.timeSinceLevelLoad, 2 + 3 * 4, 2 + 3 * 7 + 1);
		Wait(0.6f);
		Assert.Null(Find("0_START_LIGHTS"));
	}

	[Fact]
	public void TheGuiLampsWithTheChargerGiveItTheStartBonus()
	{
		GameObject car = Cars()[0];
		RC_Charger charger = Off<RC_Charger>("!RemoteControl");
		charger.PlayerOneCAR = car;
		StartLights_OLD lamps = Place<StartLights_OLD>("Lamps", l => Scenes.Fill(l));
		Host.Frame();
		while (!lamps.green_4.enabled) Wait(0.1f);
		Wait(0.15f);
		lamps.P1_TRY();
		while (charger.startTrial) Wait(0.1f);
		Host.Frame();
		// With RC_Charger, the on-time press drives the car toward +x, the opposite of
		// RemoteControlScript's car in the first test.
		Assert.True(car.GetComponent<Rigidbody>().velocity.x > 0);
		Wait(1.1f);
		Assert.Null(Find("Lamps").GetComponent<StartLights_OLD>());
	}

	[Fact]
	public void KeyboardDrivesPushAndTurnTheirBodies()
	{
		Open("OLD_CONTROLS");
		Host.Axis("Vertical", 1);
		Host.Axis("Horizontal", 1);
		Rigidbody control = Find("Control").rigidbody, turner = Find("Turner").rigidbody, spinner = Find("Spinner").rigidbody, ninja = Find("Ninja").rigidbody;
		float turned = turner.transform.localRotation.eulerAngles.y;
		Host.Frame();
		Host.Frame();
		Assert.True(control.velocity.x < 0 && control.angularVelocity.y > 0);
		Assert.True(turner.velocity.x < 0);
		// Two frames of full Horizontal input turn Turner by about 4 degrees.
		Near(turned + 4, turner.transform.localRotation.eulerAngles.y, 0.1f);
		Assert.True(spinner.velocity.y > 0 && spinner.angularVelocity.z < 0);
		Assert.True(ninja.velocity.y > 0 && ninja.angularVelocity.z < 0);
	}

	[Fact]
	public void PlayerSelectionTogglesSeatsByKeyAtMostEveryTwoSecondsAndStartGoesToTheLobby()
	{
		Open("OLD_CONTROLS");
		PlayerSelection selection = Get<PlayerSelection>("Selection");
		Host.Key("1");
		Host.Key("3");
		// Key 3 still toggles seat 3 right after key 1, but the repeated key 1 is ignored until 2
		// s have passed.
		Host.Key("1");
		Assert.Equal(new[] { true, false, true, false }, new[] { selection.player1_active, selection.player2_active, selection.player3_active, selection.player4_active });
		Assert.Contains("Player1Active:True", GUI_Labels());
		Wait(2);
		Host.Key("1");
		Assert.False(selection.player1_active);
		Assert.Contains("Player1Active:False", GUI_Labels());
		Click("StartButton");
		Assert.Equal("PRE_GAME_SCREEN", Scene);
	}
}
