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
	public void RemoteControlScriptRampsThePushOnlyOnceControlsAreOnAndAddsTheStartBonus()
	{
		Off<StartLights>("0_START_LIGHTS");
		GameObject[] cars = Cars();
		RemoteControlScript control = Place<RemoteControlScript>("RC", r => { r.PlayerOneCAR = cars[0]; r.PlayerTwoCAR = cars[1]; r.PlayerTreCAR = cars[2]; r.PlayerFouCAR = cars[3]; });
		Host.Frame();
		control.SendMessage("p1_gas");
		Wait(0.5f);
		Assert.Equal(0, control.p1_push);
		control.PlayerControls_Active();
		Wait(0.1f);
		Assert.InRange(control.p1_push, 0.15f, 0.8f);
		Wait(0.3f);
		Assert.Equal(1, control.p1_push);
		Near(49.7f, control.forwardMoveAmount_p1);
		Assert.True(Vector3.Dot(cars[0].GetComponent<Rigidbody>().velocity, new Vector3(-1, 0, 0)) > 0);
		control.p1_gas_stop();
		control.SendMessage("GivePlayer1_StartBonus");
		control.SendMessage("GivePlayer2_StartBonus");
		Host.Frame();
		Near(49.7f, control.forwardMoveAmount_p1);
		Near(49.7f, control.forwardMoveAmount_p2);
		Wait(3.1f);
		Near(-0.3f, control.forwardMoveAmount_p1);
		Assert.Equal("Speed:50", GUI_Labels().Single());
	}

	static string[] GUI_Labels() { return Host.Screen().Where(l => l.StartsWith("GUI: ")).Select(l => l.Substring(6).TrimEnd('"')).ToArray(); }

	[Fact]
	public void FourPushesMoveOneCoinAndOppositePlayersCancel()
	{
		GameObject coin = Scenes.Obj("Coin");
		coin.AddComponent<Rigidbody>();
		RC_Kolikko kolikko = Place<RC_Kolikko>("Kolikko", k => k.Kolikko = coin);
		Host.Frame();
		kolikko.SendMessage("p1_gas");
		kolikko.SendMessage("p3_gas");
		Wait(0.15f);
		Assert.Equal(1, kolikko.p1_push);
		Near(0, coin.GetComponent<Rigidbody>().velocity.z);
		kolikko.p3_gas_stop();
		Wait(0.1f);
		Assert.True(coin.GetComponent<Rigidbody>().velocity.z > 0);
		kolikko.SendMessage("p2_gas");
		Wait(0.15f);
		Assert.True(coin.GetComponent<Rigidbody>().velocity.x < 0);
		Wait(1);
		Assert.Equal(0, kolikko.p1_push, 0.001);
	}

	[Fact]
	public void RcChargerOldChargesWhileHeldAndLaunchesOnlyAfterTheLights()
	{
		Pref("ChargeTime_pp", 0.02f);
		Pref("MAXCHARGE_pp", 1000);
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
		Assert.Equal(0, charger.p1_push_count);
		charger.SendMessage("p1_gas");
		charger.PlayerControls_Active();
		Wait(0.51f);
		Near(100, charger.p1_push, 20.1f);
		Near(1 + 0.2f * charger.p1_push / 1000, charger.Player1_Charge_indicator.transform.localScale.x);
		float push = charger.forwardMoveAmount_p1;
		charger.p1_gas_stop();
		Host.Frame();
		Assert.Equal(1, charger.p1_push_count);
		Near(-push * 0.02f, cars[0].GetComponent<Rigidbody>().velocity.x, 0.1f);
		charger.PauseResumeGame();
		Assert.Equal(0, Time.timeScale);
		Wait(1.1f);
		Assert.Equal(new Vector3(0, 2, 0), Find("pauseMenu").transform.position);
		charger.PauseResumeGame();
		Assert.Equal(6, Time.timeScale);
	}

	/// <summary>The remote control that the start lights switch on; its own scripts stay off here.</summary>
	static RC_Charger Charger(GameObject car)
	{
		RC_Charger charger = Off<RC_Charger>("!RemoteControl");
		charger.PlayerOneCAR = car;
		return charger;
	}

	[Fact]
	public void TheThreeDLampsCountDownAndSwitchTheControlsOn()
	{
		RC_Charger charger = Charger(Cars()[0]);
		Random.seed = 1;
		StartLights lamps = Place<StartLights>("0_START_LIGHTS", l => Scenes.Fill(l));
		Host.Frame();
		Assert.Equal(new Vector3(0, 2, 0), lamps.sl3_green_obj.transform.localPosition);
		float wait = 4;
		while (charger.startTrial && wait < 30) { Wait(0.5f); wait += 0.5f; }
		Assert.False(charger.startTrial);
		Assert.Equal(Vector3.zero, lamps.sl3_green_obj.transform.localPosition);
		Assert.InRange(wait, 2 + 3 * 4, 2 + 3 * 7 + 1);
		Wait(0.6f);
		Assert.Null(Find("0_START_LIGHTS"));
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void TheGuiLampsGiveTheStartBonusToAPressOnGreenButNotAfterAnEarlyOne(bool early, bool bonus)
	{
		GameObject car = Cars()[0];
		RC_Charger charger = Charger(car);
		StartLights_OLD lamps = Place<StartLights_OLD>("Lamps", l => Scenes.Fill(l));
		Host.Frame();
		Wait(1.1f);
		Assert.True(lamps.red_1.enabled && !lamps.red_2.enabled);
		while (!lamps.red_2.enabled) Wait(0.1f);
		if (early) lamps.P1_TRY();
		while (!lamps.green_4.enabled) Wait(0.1f);
		Wait(0.15f);
		lamps.P1_TRY();
		while (charger.startTrial) Wait(0.1f);
		Host.Frame();
		Assert.Equal(bonus, car.GetComponent<Rigidbody>().velocity.x > 0);
		Assert.False(lamps.green_4.enabled);
		Wait(1.1f);
		Assert.Null(Find("Lamps").GetComponent<StartLights_OLD>());
	}

	[Fact]
	public void KeyboardDrivesPushAndTurnTheirBodies()
	{
		Host.Axis("Vertical", 1);
		Host.Axis("Horizontal", 1);
		ControlScript control = Place<ControlScript>("Control", c => c.gameObject.AddComponent<Rigidbody>());
		ControlScript1 turner = Place<ControlScript1>("Turner", c => c.gameObject.AddComponent<Rigidbody>());
		c spinner = Place<c>("Spinner", c => c.gameObject.AddComponent<Rigidbody>());
		Ninja_spinner_control ninja = Place<Ninja_spinner_control>("Ninja", c => c.gameObject.AddComponent<Rigidbody>());
		Host.Frame();
		Host.Frame();
		Assert.True(control.rigidbody.velocity.x < 0 && control.rigidbody.angularVelocity.y > 0);
		Assert.True(turner.rigidbody.velocity.x < 0);
		Near(4, turner.transform.localRotation.eulerAngles.y, 0.1f);
		Assert.True(spinner.rigidbody.velocity.y > 0 && spinner.rigidbody.angularVelocity.z < 0);
		Assert.True(ninja.rigidbody.velocity.y > 0 && ninja.rigidbody.angularVelocity.z < 0);
	}

	[Fact]
	public void PlayerSelectionTogglesSeatsByKeyAtMostEveryTwoSeconds()
	{
		PlayerSelection selection = Place<PlayerSelection>("Selection");
		Host.Frame();
		Host.Key("1");
		Host.Key("3");
		Host.Key("1");
		Assert.Equal(new[] { true, false, true, false }, new[] { selection.player1_active, selection.player2_active, selection.player3_active, selection.player4_active });
		Assert.Contains("Player1Active:True", GUI_Labels());
		Wait(2);
		Host.Key("1");
		Assert.False(selection.player1_active);
		Assert.Contains("Player1Active:False", GUI_Labels());
	}
}
