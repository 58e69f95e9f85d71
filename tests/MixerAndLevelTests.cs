/*
 * Checks the SETTINGS mixer and the LEVEL_SELECT screen. MixerTests move UISliders and press
 * buttons, then read labels, saved prefs and the live car physics; the numbers across tests trace
 * how each slider maps to a value. LevelSelectTests seed the LevelsAllowed float array through
 * Saved, click level buttons, and read both ButtonState and the array written on leaving.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MixerTests : Game
{
	static string Text(string label) { return Get<UILabel>(label).text; }
	static void Slide(string slider, float value) { Get<UISlider>(slider).sliderValue = value; }

	[Fact]
	public void FirstArrivalResetsToDefaultsAndSavesThem()
	{
		Open("SETTINGS");
		Assert.Equal(new[] { "30", "75", "50", "30", "35" }, new[] { "PowerLabel", "ChargeSpeedLabel", "FrictionLabel", "BouncinessLabel", "AutoSpinSpeedLabel" }.Select(Text));
		Assert.Equal("Charged", Text("SpinModeTarget"));
		// The asserted pairs across these tests fit ChargeTime = 0.15 × (100 − ChargeSpeed),
		// giving 75 → 3.75, 50 → 7.5 and 100 → 0. They also fit MAXCHARGE = 600 + 30 × Power,
		// giving 30 → 1500, 50 → 2100 and 100 → 3600.
		Near(3.75f, Pref("ChargeTime_pp"));
		Near(1500, Pref("MAXCHARGE_pp"));
		// The same pairs fit drag = 0.6 − 0.005 × Friction (50 → 0.35, 60 → 0.3, 20 → 0.5),
		// bounciness = 0.2 + 0.008 × Bounciness (30 → 0.44, 100 → 1) and spin = 0.5 + 0.03 ×
		// AutoSpinSpeed (35 → 1.55, 0 → 0.5).
		Near(0.35f, Pref("PlayerDRAG_pp"));
		Near(0.44f, Pref("Bounciness_pp"));
		Near(1.55f, Pref("AutoSpinSpeed_pp"));
		Near(0.35f, Find("Player2").GetComponent<Rigidbody>().drag);
		NoErrors();
	}

	[Fact]
	public void SlidersShowStepsOfFiveAndDriveTheCarsLive()
	{
		Open("SETTINGS");
		Slide("Slider_Power", 0.43f);
		Slide("Slider_ChargeSpeed", 0.8f);
		Slide("Slider_Friction", 0.2f);
		Slide("Slider_Bounciness", 1);
		Slide("Slider_AutoSpinSpeed", 0);
		Slide("Slider_PhysFric", 0.52f);
		// Labels snap to steps of five: Power 0.43 reads 45 and PhysFric 0.52 reads 50.
		Assert.Equal(new[] { "45", "80", "20", "100", "0", "50" }, new[] { "PowerLabel", "ChargeSpeedLabel", "FrictionLabel", "BouncinessLabel", "AutoSpinSpeedLabel", "PhysFricLabel" }.Select(Text));
		RC_Charger charger = Get<RC_Charger>("!RemoteControl");
		Near(0.5f, Find("Player1").GetComponent<Rigidbody>().drag);
		Near(1, Find("Player1").GetComponent<Collider>().sharedMaterial.bounciness);
		Near(0.5f, charger.AutoSpinSpeed);
		Host.Press(Find("ButtonP1"));
		Wait(3.1f);
		Host.Release(Find("ButtonP1"));
		// Holding for 3.1 s reaches the full charge for Power 45, which is 600 + 30 × 45 = 1950.
		// MAXCHARGE_pp still holds 1500 because sliding alone saves nothing; the last test shows
		// the save happening on Escape.
		Near(1950, charger.forwardMoveAmount_p1);
		Assert.Equal(1500, Pref("MAXCHARGE_pp"));
	}

	[Fact]
	public void SpinModeCyclesAutomaticChargedChaos()
	{
		Open("SETTINGS");
		Rigidbody car = Find("Player1").GetComponent<Rigidbody>();
		// From the default Charged, the button cycles to Chaos, then Automatic, then Charged.
		// Automatic uses 0.6 of the saved spin speed: 1.55 × 0.6 = 0.93.
		Click("Button_SpinMode");
		Assert.Equal("Chaos", Text("SpinModeTarget"));
		Near(0.13f, car.angularDrag);
		Click("Button_SpinMode");
		Assert.Equal("Automatic", Text("SpinModeTarget"));
		Near(1.55f * 0.6f, Get<RC_Charger>("!RemoteControl").AutoSpinSpeed);
		Near(3, car.angularDrag);
		Click("Button_SpinMode");
		Assert.Equal("Charged", Text("SpinModeTarget"));
		Near(1.55f, Get<RC_Charger>("!RemoteControl").AutoSpinSpeed);
	}

	[Fact]
	public void MixerSetsCost25AndTheRandomBoxShowsWhenAllThreeAreOwned()
	{
		Pref("CashCount_pp", 30);
		Pref("MixerSet2_pp", 1);
		Open("SETTINGS");
		Assert.Equal(new Vector3(0, 2500, 0), Find("Random_CheckBox").transform.localPosition);
		// A set costs 25, so 30 cash drops to 5. Trying set 3 with 5 left plays error and saves
		// nothing.
		Click("Button_MixerSet1");
		Assert.Equal(5, Pref("CashCount_pp"));
		Assert.Equal("5:diam:", Text("MoneyNumbViz"));
		Assert.True(Played("cashReg"));
		Assert.Equal(new Vector3(0, 2500, 0), Find("MixerLock1").transform.position);
		Click("Button_MixerSet3");
		Assert.True(Played("error"));
		Assert.Equal(0, Pref("MixerSet3_pp"));
		Pref("CashCount_pp", 25);
		Open("SETTINGS");
		// Set 2 was preset and sets 1 and 3 are now bought, so all three are owned and
		// Random_CheckBox moves from (0, 2500, 0) to the origin.
		Click("Button_MixerSet3");
		Assert.Equal(Vector3.zero, Find("Random_CheckBox").transform.localPosition);
	}

	[Fact]
	public void LaterArrivalsShowTheSavedValuesAndTheRandomBoxTogglesRandomPlay()
	{
		Pref("MAXCHARGE_pp", 2100); Pref("ChargeTime_pp", 7.5f); Pref("PlayerDRAG_pp", 0.3f);
		Pref("Bounciness_pp", 0.6f); Pref("AutoSpinSpeed_pp", 2); Pref("SpinModeState_pp", 0);
		Open("SETTINGS");
		Assert.Equal(new[] { "50", "50", "60", "50", "50" }, new[] { "PowerLabel", "ChargeSpeedLabel", "FrictionLabel", "BouncinessLabel", "AutoSpinSpeedLabel" }.Select(Text));
		Assert.Equal("Chaos", Text("SpinModeTarget"));
		Click("Random_CheckBox");
		Assert.Equal(Vector3.zero, Find("RandomBlockRoot").transform.localPosition);
		Host.Key("Escape");
		Assert.Equal("MENU", Scene);
		Assert.Equal(1, Pref("SETTINGS_IsRandom_pp"));
		// Values below full leave SpeedDemonHappened_pp at 0, unlike the next test.
		Assert.Equal(0, Pref("SpeedDemonHappened_pp"));
	}

	[Fact]
	public void EscapeWithFourSlidersAtFullSetsSpeedDemonAndResetRestoresDefaults()
	{
		Open("SETTINGS");
		Slide("Slider_Power", 1);
		Click("Button_Reset");
		Assert.Equal("30", Text("PowerLabel"));
		// Reset first brings Power back to 30. Then Power, ChargeSpeed, Friction and Bounciness
		// all at 1 set SpeedDemonHappened_pp when Escape is pressed.
		foreach (string slider in new[] { "Slider_Power", "Slider_ChargeSpeed", "Slider_Friction", "Slider_Bounciness" }) Slide(slider, 1);
		Host.Key("Escape");
		Assert.Equal("MENU", Scene);
		Assert.Equal(1, Pref("SpeedDemonHappened_pp"));
		Near(3600, Pref("MAXCHARGE_pp"));
		Near(0, Pref("ChargeTime_pp"));
	}
}

public class LevelSelectTests : Game
{
	static lvl_button Button(int level) { return Get<lvl_button>("lvl" + level.ToString("00") + "_button"); }

	/// <summary>
	/// Slot 0 of the 25-slot array stays 0, so the first state belongs to level 1. States 2 and 3
	/// are the buyable and secret levels of the tests' names.
	/// </summary>
	static void Saved(params float[] states)
	{
		float[] levels = new float[25];
		for (int i = 0; i < states.Length; i++) levels[i + 1] = states[i];
		PlayerPrefsX.SetFloatArray("LevelsAllowed", levels);
	}

	[Fact]
	public void ButtonsGetTheirSavedStatesAndClicksSelectAndSave()
	{
		Saved(1, 0, 2, 3);
		Pref("CashCount_pp", 7);
		Open("LEVEL_SELECT");
		Assert.Equal(new float[] { 1, 0, 2, 3 }, Enumerable.Range(1, 4).Select(i => Button(i).ButtonState));
		Assert.Equal("7 :diam:", Get<UILabel>("MoneyNumbViz").text);
		Assert.Equal("Select All", Get<UILabel>("Button_SelectAll").text);
		Click("lvl01_button");
		Click("lvl02_button");
		Assert.True(Played("level_off") && Played("level_on"));
		Click("lvl04_button");
		Assert.Equal(Vector3.zero, Find("SecretNote").transform.localPosition);
		Click("SecretNote");
		Host.Key("Escape");
		Assert.Equal("MENU", Scene);
		// The array saved on leaving has slot 0 at 0, level 1 off, level 2 on, and levels 3 and 4
		// unchanged.
		Assert.Equal(new float[] { 0, 0, 1, 2, 3 }, PlayerPrefsX.GetFloatArray("LevelsAllowed").Take(5));
		NoErrors();
	}

	[Fact]
	public void ABuyableLevelCosts25Diamonds()
	{
		Saved(1, 2, 2);
		Pref("CashCount_pp", 30);
		Open("LEVEL_SELECT");
		Click("lvl02_button");
		Assert.Equal(1, Button(2).ButtonState);
		// Buying level 2 takes 25 of the 30 diamonds and turns it on. Level 3 costs the same, so
		// with 5 left it stays buyable.
		Assert.Equal(5, Pref("CashCount_pp"));
		Assert.Equal("5 :diam:", Get<UILabel>("MoneyNumbViz").text);
		Click("lvl03_button");
		Assert.Equal(2, Button(3).ButtonState);
		Assert.True(Played("error"));
		Assert.Equal(5, Pref("CashCount_pp"));
		Click("Button_Back");
		Assert.Equal(new float[] { 0, 1, 1, 2 }, PlayerPrefsX.GetFloatArray("LevelsAllowed").Take(4));
	}

	[Fact]
	public void SelectAllAndSelectNoneLeaveBuyableAndSecretLevelsAlone()
	{
		Saved(0, 1, 2, 3);
		Open("LEVEL_SELECT");
		Click("Button_SelectAll");
		Assert.Equal(new float[] { 1, 1, 2, 3 }, Enumerable.Range(1, 4).Select(i => Button(i).ButtonState));
		Assert.Equal("Select None", Get<UILabel>("Button_SelectAll").text);
		Click("Button_SelectAll");
		// Select All turns level 1 on, and Select None then turns both levels 1 and 2 off. The
		// buyable level 3 and secret level 4 stay as they were.
		Assert.Equal(new float[] { 0, 0, 2, 3 }, Enumerable.Range(1, 4).Select(i => Button(i).ButtonState));
		Host.Key("Escape");
		Assert.Equal(new float[] { 0, 0, 0, 2, 3 }, PlayerPrefsX.GetFloatArray("LevelsAllowed").Take(5));
	}

	[Fact]
	public void BuyingTheLastOfTheFirstFifteenUnlocksTheLastLevel()
	{
		// Levels 1–14 are on, level 15 is buyable and levels 16–24 are secret. Buying 15 with
		// exactly 25 diamonds opens level 24 only, so levels[23] stays 3.
		Saved(1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 2, 3, 3, 3, 3, 3, 3, 3, 3, 3);
		Pref("CashCount_pp", 25);
		Open("LEVEL_SELECT");
		Click("lvl15_button");
		Assert.Equal(1, Button(24).ButtonState);
		Wait(0.2f);
		Assert.Equal(new[] { "Achievement9" }, GameCentre);
		Assert.Equal("The Last Level", Get<UILabel>("ach_name_label").text);
		// The achievement popup leaves timeScale at 0.
		Assert.Equal(0, Time.timeScale);
		Click("Button_Continue");
		Click("Button_Back");
		float[] levels = PlayerPrefsX.GetFloatArray("LevelsAllowed");
		Assert.Equal(1, levels[24]);
		Assert.Equal(3, levels[23]);
	}
}
