/*
 * Runs a settings screen that turns 0–100 slider positions into physics values, sends them live to
 * the RC_Charger on the "!RemoteControl" object and stores them in PlayerPrefs. Slider handlers
 * snap each value to a step of 5 and call JustSendValues. JustSaveValues also writes the values to
 * PlayerPrefs and has RC_Charger reload them. SeeVisuals reverses the formulas so stored values
 * become slider positions again. The screen also sells three mixer sets for 25 cash each and shows
 * the random-play checkbox only once all three are owned. Escape saves and returns to "MENU".
 */
using System;

using UnityEngine;
[Serializable]
public class Settings_Variables : MonoBehaviour
{
	public bool FastModeState;

	public bool JustDefaulted;

	public float Bounciness;

	/// <summary>
	/// Each min_/max_ pair maps a 0–100 slider value as min + visual% × max, so max is the span
	/// added to min, not the upper bound: bounciness runs from 0.2 to 1.0.
	/// </summary>
	private float min_bounciness;

	private float max_bounciness;

	/// <summary>
	/// The visual_ fields hold slider positions in 0–100 units. JustSendValues and JustSaveValues
	/// derive the public physics values from them.
	/// </summary>
	private float visual_bounciness;

	public float AutoSpinSpeed;

	private float min_autospin;

	private float max_autospin;

	private float visual_autospin;

	public float material_friction;

	private float min_material_friction;

	private float max_material_friction;

	private float visual_material_friction;

	public float ChargeTime;

	private float min_ChargeTime;

	private float max_ChargeTime;

	private float visual_ChargeTime;

	public float MAXCHARGE;

	private float min_MAXCHARGE;

	private float max_MAXCHARGE;

	private float visual_MAXCHARGE;

	public float PlayerDRAG;

	private float min_PlayerDRAG;

	private float max_PlayerDRAG;

	private float visual_PlayerDRAG;

	/// <summary>
	/// Add_laps_to_win and Dis_laps_to_win move this in steps of 1 and keep it between 3 and 15.
	/// </summary>
	public float laps_to_win;

	private float min_laps_to_win;

	private float max_laps_to_win;

	public GameObject RC_Obj;

	public RC_Charger RC_Charger_script;

	public UILabel PowerLabel;

	public UILabel ChargeSpeedLabel;

	public UILabel FrictionLabel;

	public UILabel BouncinessLabel;

	public UILabel PhysFricLabel;

	public UILabel AutoSpinSpeedLabel;

	public UISlider PowerSlider;

	public UISlider ChargeSpeedSlider;

	public UISlider FrictionSlider;

	public UISlider BouncinessSlider;

	public UISlider PhysFricSlider;

	public UISlider AutoSpinSpeedSlider;

	/// <summary>
	/// PlayRandom is 1 when random play is on and 0 when it is off. Start, ResetToDefault and
	/// random_check set random_switch_state to the opposite value.
	/// </summary>
	public float PlayRandom;

	public float random_switch_state;

	public UICheckbox Random_CheckBox;

	public bool loading;

	public UILabel Money_Label;

	public GameObject MixerLock1;

	public GameObject MixerLock2;

	public GameObject MixerLock3;

	public GameObject RandomCheckObj;

	public Vector3 RandomCheckOrginalPosition;

	public UILabel SpinModeTarget;

	/// <summary>
	/// SpinModeState is 0 for Chaos, 1 for Automatic and 2 for Charged. It is -1 only briefly,
	/// while SeeVisuals restores the saved mode.
	/// </summary>
	public float SpinModeState;

	public GameObject SpinFrictionSliderRoot;

	/// <summary>
	/// Counts how many of the three mixer sets CheckMixerLocks found owned.
	/// </summary>
	public float countToThree;

	public float HowMuchCash;

	public UILabel MoneyNumbViz;

	public GameObject RandomBlockRoot;

	/// <summary>
	/// True until the first SeeVisuals call, which uses it to restore the saved spin mode only
	/// once.
	/// </summary>
	private bool JustArrivedHere;

	public Settings_Variables()
	{
		this.min_bounciness = 0.2f;
		this.max_bounciness = 0.8f;
		this.visual_bounciness = 75f;
		this.min_autospin = 0.5f;
		this.max_autospin = 3f;
		this.visual_autospin = 50f;
		this.min_material_friction = 0.05f;
		this.max_material_friction = 0.3f;
		this.min_ChargeTime = 1f;
		this.max_ChargeTime = 15f;
		this.visual_ChargeTime = 50f;
		this.min_MAXCHARGE = 600f;
		this.max_MAXCHARGE = 3000f;
		this.visual_MAXCHARGE = 50f;
		this.min_PlayerDRAG = 0.1f;
		this.max_PlayerDRAG = 0.5f;
		this.visual_PlayerDRAG = 50f;
		this.laps_to_win = 5f;
		this.min_laps_to_win = 3f;
		this.max_laps_to_win = 15f;
		this.JustArrivedHere = true;
	}

	public virtual void Start()
	{
		// The position is captured before CheckMixerLocks may move this object away. Otherwise the
		// visible position would be lost.
		this.RandomCheckOrginalPosition = this.RandomCheckObj.transform.localPosition;
		this.CheckMixerLocks();
		this.UpdateMoneyView();
		// GetFloat returns 0 for a missing key, so random play starts off on a first run.
		this.PlayRandom = PlayerPrefs.GetFloat("SETTINGS_IsRandom_pp");
		if (this.PlayRandom == 1f)
		{
			this.random_switch_state = 0f;
		}
		else
		{
			this.random_switch_state = 1f;
		}
		if (this.PlayRandom == 1f)
		{
			this.Random_CheckBox.isChecked = true;
			this.RandomBlockRoot.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else
		{
			this.Random_CheckBox.isChecked = false;
			this.RandomBlockRoot.transform.localPosition = new Vector3(0f, 3000f, 0f);
		}
		this.loading = true;
		// Looked up before the reset or visuals below; the reset path calls JustSaveValues and
		// JustSendValues, which use RC_Charger_script, so it has to be assigned by then.
		this.RC_Obj = GameObject.Find("!RemoteControl");
		this.RC_Charger_script = ((RC_Charger)(this.RC_Obj.GetComponent(typeof(RC_Charger))));
		// If any of the three core keys is missing, defaults are applied and saved. Otherwise the
		// stored values are loaded into the sliders.
		if (!PlayerPrefs.HasKey("ChargeTime_pp") || !PlayerPrefs.HasKey("MAXCHARGE_pp") || !PlayerPrefs.HasKey("PlayerDRAG_pp"))
		{
			this.ResetToDefault();
		}
		else
		{
			this.SeeVisuals();
		}
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.SaveValues_and_Exit();
		}
	}

	public virtual void Buy_MixerSet1()
	{
		// The price of 25 is checked against HowMuchCash, as cached by the last UpdateMoneyView.
		// The new balance is written first and then read back, so the label and the cache agree.
		if (this.HowMuchCash >= 25f)
		{
			AudioController.Play("cashReg");
			PlayerPrefs.SetFloat("CashCount_pp", this.HowMuchCash - 25f);
			this.UpdateMoneyView();
			PlayerPrefs.SetFloat("MixerSet1_pp", 1f);
			this.CheckMixerLocks();
		}
		else
		{
			AudioController.Play("error");
		}
	}

	public virtual void Buy_MixerSet2()
	{
		if (this.HowMuchCash >= 25f)
		{
			AudioController.Play("cashReg");
			PlayerPrefs.SetFloat("CashCount_pp", this.HowMuchCash - 25f);
			this.UpdateMoneyView();
			PlayerPrefs.SetFloat("MixerSet2_pp", 1f);
			this.CheckMixerLocks();
		}
		else
		{
			AudioController.Play("error");
		}
	}

	public virtual void Buy_MixerSet3()
	{
		if (this.HowMuchCash >= 25f)
		{
			AudioController.Play("cashReg");
			PlayerPrefs.SetFloat("CashCount_pp", this.HowMuchCash - 25f);
			this.UpdateMoneyView();
			PlayerPrefs.SetFloat("MixerSet3_pp", 1f);
			this.CheckMixerLocks();
		}
		else
		{
			AudioController.Play("error");
		}
	}

	public virtual void CheckMixerLocks()
	{
		// Each owned set hides its lock overlay by moving it far up, to world y 2500.
		this.countToThree = 0f;
		if (PlayerPrefs.GetFloat("MixerSet1_pp") == 1f)
		{
			this.countToThree += 1f;
			this.MixerLock1.transform.position = new Vector3(0f, 2500f, 0f);
		}
		if (PlayerPrefs.GetFloat("MixerSet2_pp") == 1f)
		{
			this.countToThree += 1f;
			this.MixerLock2.transform.position = new Vector3(0f, 2500f, 0f);
		}
		if (PlayerPrefs.GetFloat("MixerSet3_pp") == 1f)
		{
			this.countToThree += 1f;
			this.MixerLock3.transform.position = new Vector3(0f, 2500f, 0f);
		}
		// The random checkbox returns to its captured position only when all three sets are owned.
		if (this.countToThree == 3f)
		{
			this.RandomCheckObj.transform.localPosition = this.RandomCheckOrginalPosition;
		}
		else
		{
			this.RandomCheckObj.transform.localPosition = new Vector3(0f, 2500f, 0f);
		}
	}

	public virtual void UpdateMoneyView()
	{
		this.HowMuchCash = PlayerPrefs.GetFloat("CashCount_pp");
		// The label shows the balance followed by a fixed suffix string.
		this.MoneyNumbViz.text = string.Empty + this.HowMuchCash + ":diam:";
	}

	public virtual void random_check()
	{
		// The first random_check call after ResetToDefault only clears JustDefaulted and changes
		// nothing else.
		if (this.JustDefaulted == true)
		{
			this.JustDefaulted = false;
		}
		else if (this.loading == true)
		{
			// Flips between the two states only after Start has set loading. Turning random off
			// hides RandomBlockRoot at local y 3000, and turning it on brings it back to the
			// origin.
			if (this.random_switch_state == 0f)
			{
				this.random_switch_state = 1f;
				this.PlayRandom = 0f;
				this.RandomBlockRoot.transform.localPosition = new Vector3(0f, 3000f, 0f);
			}
			else if (this.random_switch_state == 1f)
			{
				this.random_switch_state = 0f;
				this.PlayRandom = 1f;
				this.RandomBlockRoot.transform.localPosition = new Vector3(0f, 0f, 0f);
			}
		}
	}

	public virtual void SpinModeButton()
	{
		// Each press moves to the next mode in a cycle: 0 Chaos → 1 Automatic → 2 Charged → 0. The
		// new mode is sent to RC_Charger at once.
		if (this.SpinModeState == 0f)
		{
			this.SpinModeState = 1f;
			this.SpinModeTarget.text = "Automatic";
			this.JustSendValues();
			// The spin slider root sits at the origin for Automatic and Charged. For Chaos it is
			// moved to x -3600.
			this.SpinFrictionSliderRoot.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else if (this.SpinModeState == 1f)
		{
			this.SpinModeState = 2f;
			this.SpinModeTarget.text = "Charged";
			this.JustSendValues();
			this.SpinFrictionSliderRoot.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
		else if (this.SpinModeState == 2f)
		{
			this.SpinModeState = 0f;
			this.SpinModeTarget.text = "Chaos";
			this.JustSendValues();
			this.SpinFrictionSliderRoot.transform.localPosition = new Vector3(-3600f, 0f, 0f);
		}
		else if (this.SpinModeState == -1f)
		{
			this.SpinModeState = 0f;
			this.SpinModeTarget.text = "Chaos";
			this.JustSendValues();
			this.SpinFrictionSliderRoot.transform.localPosition = new Vector3(-3600f, 0f, 0f);
		}
	}

	public virtual void SeeVisuals()
	{
		// These formulas are the inverse of JustSaveValues. For example, MAXCHARGE 1500 gives
		// (1500 − 600) / 3000 = 0.3, and ChargeTime 3.75 gives 1 − 3.75 / 15 = 0.75.
		this.PowerSlider.sliderValue = (PlayerPrefs.GetFloat("MAXCHARGE_pp") - this.min_MAXCHARGE) / this.max_MAXCHARGE;
		this.ChargeSpeedSlider.sliderValue = (1f - PlayerPrefs.GetFloat("ChargeTime_pp") / this.max_ChargeTime);
		this.FrictionSlider.sliderValue = (1f - (PlayerPrefs.GetFloat("PlayerDRAG_pp") - this.min_PlayerDRAG) / this.max_PlayerDRAG);
		this.BouncinessSlider.sliderValue = (PlayerPrefs.GetFloat("Bounciness_pp") - this.min_bounciness) / this.max_bounciness;
		this.AutoSpinSpeedSlider.sliderValue = (PlayerPrefs.GetFloat("AutoSpinSpeed_pp") - this.min_autospin) / this.max_autospin;
		if (this.JustArrivedHere == true)
		{
			this.JustArrivedHere = false;
			// One is subtracted so that the following SpinModeButton press advances back to the
			// saved mode: a saved 2 becomes 1, and the press turns it into 2 (Charged).
			this.SpinModeState = PlayerPrefs.GetFloat("SpinModeState_pp") - 1f;
			this.SpinModeButton();
		}
	}

	public virtual void SliderPower(float number)
	{
		// Snaps to steps of 5: 0.437 → 43.7 / 5 = 8.74 → 9 → 45.
		this.visual_MAXCHARGE = Mathf.Round(number * 100f / 5f) * 5f;
		this.PowerLabel.text = string.Empty + this.visual_MAXCHARGE;
		this.JustSendValues();
	}

	public virtual void SliderChargeSpeed(float number)
	{
		this.visual_ChargeTime = Mathf.Round(number * 100f / 5f) * 5f;
		this.ChargeSpeedLabel.text = string.Empty + this.visual_ChargeTime;
		this.JustSendValues();
	}

	public virtual void SliderFriction(float number)
	{
		this.visual_PlayerDRAG = Mathf.Round(number * 100f / 5f) * 5f;
		this.FrictionLabel.text = string.Empty + this.visual_PlayerDRAG;
		this.JustSendValues();
	}

	public virtual void SliderBounciness(float number)
	{
		this.visual_bounciness = Mathf.Round(number * 100f / 5f) * 5f;
		this.BouncinessLabel.text = string.Empty + this.visual_bounciness;
		this.JustSendValues();
	}

	public virtual void SliderAutoSpinSpeed(float number)
	{
		this.visual_autospin = Mathf.Round(number * 100f / 5f) * 5f;
		this.AutoSpinSpeedLabel.text = string.Empty + this.visual_autospin;
		this.JustSendValues();
	}

	public virtual void SliderPhysMatFriction(float number)
	{
		this.visual_material_friction = Mathf.Round(number * 100f / 5f) * 5f;
		this.PhysFricLabel.text = string.Empty + this.visual_material_friction;
		this.JustSendValues();
	}

	public virtual void JustSaveValues()
	{
		// ChargeTime and PlayerDRAG use 100 − visual, so raising those sliders lowers the value.
		// With the defaults, ChargeTime 75 → 0.25 × 15 = 3.75, MAXCHARGE 30 → 0.3 × 3000 + 600 =
		// 1500, PlayerDRAG 50 → 0.5 × 0.5 + 0.1 = 0.35, Bounciness 30 → 0.44 and AutoSpinSpeed 35
		// → 1.55.
		this.ChargeTime = 0.01f * (100f - this.visual_ChargeTime) * this.max_ChargeTime;
		this.MAXCHARGE = 0.01f * this.visual_MAXCHARGE * this.max_MAXCHARGE + this.min_MAXCHARGE;
		this.PlayerDRAG = 0.01f * ((100f - this.visual_PlayerDRAG) * this.max_PlayerDRAG) + this.min_PlayerDRAG;
		this.Bounciness = 0.01f * this.visual_bounciness * this.max_bounciness + this.min_bounciness;
		this.AutoSpinSpeed = 0.01f * this.visual_autospin * this.max_autospin + this.min_autospin;
		// Material friction is always written as 0.05 here.
		this.material_friction = 0.05f;
		PlayerPrefs.SetFloat("SpinModeState_pp", this.SpinModeState);
		PlayerPrefs.SetFloat("ChargeTime_pp", this.ChargeTime);
		PlayerPrefs.SetFloat("MAXCHARGE_pp", this.MAXCHARGE);
		PlayerPrefs.SetFloat("PlayerDRAG_pp", this.PlayerDRAG);
		PlayerPrefs.SetFloat("Bounciness_pp", this.Bounciness);
		PlayerPrefs.SetFloat("AutoSpinSpeed_pp", this.AutoSpinSpeed);
		PlayerPrefs.SetFloat("Material_friction_pp", this.material_friction);
		// Called last so that RC_Charger reads the prefs that were just written.
		this.RC_Charger_script.Get_PlayerPrefs();
	}

	public virtual void JustSendValues()
	{
		// Uses the same formulas as JustSaveValues but passes the values straight to RC_Charger
		// without writing PlayerPrefs. Every slider move and spin-mode change calls it.
		this.ChargeTime = 0.01f * (100f - this.visual_ChargeTime) * this.max_ChargeTime;
		this.MAXCHARGE = 0.01f * this.visual_MAXCHARGE * this.max_MAXCHARGE + this.min_MAXCHARGE;
		this.PlayerDRAG = 0.01f * ((100f - this.visual_PlayerDRAG) * this.max_PlayerDRAG) + this.min_PlayerDRAG;
		this.Bounciness = 0.01f * this.visual_bounciness * this.max_bounciness + this.min_bounciness;
		this.AutoSpinSpeed = 0.01f * this.visual_autospin * this.max_autospin + this.min_autospin;
		this.material_friction = 0.05f;
		this.RC_Charger_script.Get_PlayerPrefs_fromSettings(this.ChargeTime, this.MAXCHARGE, this.PlayerDRAG, this.Bounciness, this.AutoSpinSpeed, this.material_friction, this.SpinModeState);
	}

	public virtual void SaveValues_and_Exit()
	{
		// Writes the values last derived by JustSendValues or JustSaveValues, not values read
		// again from the sliders.
		PlayerPrefs.SetFloat("ChargeTime_pp", this.ChargeTime);
		PlayerPrefs.SetFloat("MAXCHARGE_pp", this.MAXCHARGE);
		PlayerPrefs.SetFloat("PlayerDRAG_pp", this.PlayerDRAG);
		PlayerPrefs.SetFloat("Bounciness_pp", this.Bounciness);
		PlayerPrefs.SetFloat("AutoSpinSpeed_pp", this.AutoSpinSpeed);
		PlayerPrefs.SetFloat("Material_friction_pp", this.material_friction);
		PlayerPrefs.SetFloat("SpinModeState_pp", this.SpinModeState);
		// Skipped after a reset during this visit, because ResetToDefault has already stored 0.
		if (!this.JustDefaulted)
		{
			PlayerPrefs.SetFloat("SETTINGS_IsRandom_pp", this.PlayRandom);
		}
		// Sets the flag only when the charge speed, power, friction and bounciness sliders are all
		// at 100.
		if (this.visual_ChargeTime == 100f && this.visual_MAXCHARGE == 100f && this.visual_PlayerDRAG == 100f && this.visual_bounciness == 100f)
		{
			PlayerPrefs.SetFloat("SpeedDemonHappened_pp", 1f);
		}
		Application.LoadLevel("MENU");
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void ResetToDefault()
	{
		// The mode starts at 1 so that the press lands on 2 (Charged). The JustSendValues inside
		// that press still uses the visual values from before the defaults below are set.
		this.SpinModeState = 1f;
		this.SpinModeButton();
		this.visual_autospin = 35f;
		this.visual_MAXCHARGE = 30f;
		this.visual_ChargeTime = 75f;
		this.visual_PlayerDRAG = 50f;
		this.visual_bounciness = 30f;
		this.visual_material_friction = 1f;
		this.JustDefaulted = true;
		this.PlayRandom = 0f;
		PlayerPrefs.SetFloat("SETTINGS_IsRandom_pp", 0f);
		if (this.PlayRandom == 1f)
		{
			this.random_switch_state = 0f;
		}
		else
		{
			this.random_switch_state = 1f;
		}
		if (this.PlayRandom == 1f)
		{
			this.Random_CheckBox.isChecked = true;
		}
		else
		{
			this.Random_CheckBox.isChecked = false;
			this.RandomBlockRoot.transform.localPosition = new Vector3(0f, 3000f, 0f);
		}
		// Saves first, because SeeVisuals reads the prefs. If JustArrivedHere is still set,
		// SeeVisuals restores the mode just saved as 2 and lands on Charged again.
		this.JustSaveValues();
		this.SeeVisuals();
	}

	public virtual void Set_PlayerPrefs()
	{
		// Writes ChargeTime, MAXCHARGE, PlayerDRAG and laps_to_win and marks VariablesSet.
		// Get_PlayerPrefs reads the four values back, and missing keys read as 0.
		PlayerPrefs.SetFloat("ChargeTime_pp", this.ChargeTime);
		PlayerPrefs.SetFloat("MAXCHARGE_pp", this.MAXCHARGE);
		PlayerPrefs.SetFloat("PlayerDRAG_pp", this.PlayerDRAG);
		PlayerPrefs.SetFloat("laps_to_win_pp", this.laps_to_win);
		PlayerPrefs.SetFloat("VariablesSet", 1f);
	}

	public virtual void Get_PlayerPrefs()
	{
		this.ChargeTime = PlayerPrefs.GetFloat("ChargeTime_pp");
		this.MAXCHARGE = PlayerPrefs.GetFloat("MAXCHARGE_pp");
		this.PlayerDRAG = PlayerPrefs.GetFloat("PlayerDRAG_pp");
		this.laps_to_win = PlayerPrefs.GetFloat("laps_to_win_pp");
	}

	public virtual void Add_laps_to_win()
	{
		// Stops at max_laps_to_win (15). Dis_laps_to_win stops at min_laps_to_win (3).
		if (this.laps_to_win < this.max_laps_to_win)
		{
			this.laps_to_win += 1f;
		}
	}

	public virtual void Dis_laps_to_win()
	{
		if (this.laps_to_win > this.min_laps_to_win)
		{
			this.laps_to_win -= 1f;
		}
	}

	public virtual void Main()
	{
	}
}
