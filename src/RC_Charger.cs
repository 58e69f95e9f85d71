/*
 * Drives a charge-and-release control scheme for up to four spinning cars. Holding gas (pN_gas)
 * tweens a bar from empty to full over transSpeed seconds and moves four arrows outward; letting
 * go (pN_gas_stop) turns the bar's current x scale into a forward force of up to MAXPOWER through
 * ReleaseCharge_pN. Awake reads which player slots are active, and Start parks absent slots on the
 * Nowhere object and loads physics settings. Get_PlayerPrefs or Get_PlayerPrefs_fromSettings then
 * pick charge time, power, drag, friction and a spin mode, which FixedUpdate applies as torque
 * every physics step. Forces reach the cars only after PlayerControls_Active clears startTrial.
 * The same component also toggles pause, runs the winner's head animation and handles skip and
 * quit.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class RC_Charger : MonoBehaviour{
	/// <summary>
	/// Lower and upper bounds for the random branch of Get_PlayerPrefs. Bounciness, material
	/// friction (applied as angular drag), charge time and maximum charge each come from one of
	/// these min/max pairs.
	/// </summary>
	private float min_bounciness = 0.2f;
	private float max_bounciness = 0.8f;

	private float min_autospin = 0.05f;
	private float max_autospin = 0.5f;

	private float min_material_friction= 0.1f;
	private float max_material_friction = 0.3f;

	/// <summary>
	/// Both charge bounds are cast to int before Random.Range, and the int overload excludes the
	/// maximum. The rolled charge time is therefore a whole number from 1 to 14 seconds, and the
	/// rolled power a whole number from 600 to 2999.
	/// </summary>
	private float min_ChargeTime = 1;
	private float max_ChargeTime = 15;

	private float min_MAXCHARGE = 600;
	/// <summary>
	/// Also divides MAXPOWER in ChargeArrowLenghtUpdate, so a maximum charge of 3000 gives the
	/// longest possible arrow spacing.
	/// </summary>
	private float max_MAXCHARGE = 3000;


	private float min_PlayerDRAG = 0.1f;
	private float max_PlayerDRAG = 0.3f;


	/// <summary>
	/// Spacing between the four charge arrows at full charge. ChargeArrowLenghtUpdate sets it and
	/// the pN_gas tweens read it.
	/// </summary>
	private float ChargeArrowLength;

	public bool WE_ARE_IN_LEVEL_EDIT = false; //disables useless functions


	public GameObject Charge_explo;
	
	/// <summary>
	/// Force waiting to be applied for each player. pN_gas_stop or the start bonus writes it, and
	/// ReleaseCharge_pN clears it once the force has been applied.
	/// </summary>
	public float p1_push;
	public float p2_push;
	public float p3_push;
	public float p4_push;

	/// <summary>
	/// Counts releases that actually pushed the car. Start resets it, and it only increases while
	/// startTrial is false.
	/// </summary>
	public float p1_push_count;
	public float p2_push_count;
	public float p3_push_count;
	public float p4_push_count;
	
	/// <summary>
	/// Duration in seconds of the charge tweens; the full-charge particles start at 70% of it.
	/// Get_PlayerPrefs replaces it with the saved or random charge time.
	/// </summary>
	private float transSpeed = 0.02f;
	private float trans_wait_time = 0.1f;
	/// <summary>
	/// Force for a full charge. A release multiplies it by the bar's x scale, which runs from 0 to
	/// 1.
	/// </summary>
	private float MAXPOWER = 1000;
	private float DragForSpinning = 0.3f;

	
	/// <summary>
	/// True while a player holds gas. pN_gas sets it and pN_gas_stop clears it after the release.
	/// </summary>
	public bool p1_gas_bool;
	public bool p2_gas_bool;
	public bool p3_gas_bool;
	public bool p4_gas_bool;

	private bool PlayerButton1Pressed;
	private bool PlayerButton2Pressed;
	private bool PlayerButton3Pressed;
	private bool PlayerButton4Pressed;

	/// <summary>
	/// Cars that receive torque in FixedUpdate and force on release. Start points an absent
	/// player's car at Nowhere.
	/// </summary>
	public GameObject PlayerOneCAR; 
	public GameObject PlayerTwoCAR; 
	public GameObject PlayerTreCAR; 
	public GameObject PlayerFouCAR; 


	public bool BackArrowsOnOff;


	/// <summary>
	/// Per-player charge display. The ritsa bar is scaled along x from 0 to 1 while charging, and
	/// that x scale is the charge fraction used for both force and spin mode 2. The nuoli objects
	/// move out to 1 to 4 times ChargeArrowLength, and pushInd grows while charging.
	/// </summary>
	public GameObject P1_ritsa;
	public GameObject P1_nuoli1;
	public GameObject P1_nuoli2;		
	public GameObject P1_nuoli3;
	public GameObject P1_nuoli4;
	public GameObject P1_pushInd;

	public GameObject P2_ritsa;
	public GameObject P2_nuoli1;
	public GameObject P2_nuoli2;		
	public GameObject P2_nuoli3;
	public GameObject P2_nuoli4;
	public GameObject P2_pushInd;


	public GameObject P3_ritsa;
	public GameObject P3_nuoli1;
	public GameObject P3_nuoli2;		
	public GameObject P3_nuoli3;
	public GameObject P3_nuoli4;
	public GameObject P3_pushInd;


	public GameObject P4_ritsa;
	public GameObject P4_nuoli1;
	public GameObject P4_nuoli2;		
	public GameObject P4_nuoli3;
	public GameObject P4_nuoli4;
	public GameObject P4_pushInd;

	/// <summary>
	/// Last release force computed, as push plus bonus. It is stored even when startTrial stops the
	/// push from being applied.
	/// </summary>
	public float forwardMoveAmount_p1;
	public float forwardMoveAmount_p2;
	public float forwardMoveAmount_p3;
	public float forwardMoveAmount_p4;


	/// <summary>
	/// Gates the charge animation in pN_gas. Start and PlayerControls_Active set all four to true.
	/// </summary>
	private bool PlayerCarControl_1;
	private bool PlayerCarControl_2;
	private bool PlayerCarControl_3;
	private bool PlayerCarControl_4;

	/// <summary>
	/// Fraction of MAXPOWER given by GivePlayerN_StartBonus; at 1 the bonus equals a full charge.
	/// </summary>
	private float StartBonusSpeed = 1;
	private float StartBoostTime = 3;

	/// <summary>
	/// Added to the charged push on each release in ReleaseCharge_pN.
	/// </summary>
	private float Player1BonusSpeed;
	private float Player2BonusSpeed;
	private float Player3BonusSpeed;
	private float Player4BonusSpeed;

	/// <summary>
	/// While true, ReleaseCharge_pN computes the force but neither applies it nor clears the stored
	/// push. PlayerControls_Active sets it to false.
	/// </summary>
	public bool startTrial = true;

	public GameObject SL_obj;
	public StartLights StartLights_script;


	/// <summary>
	/// 0 while running and 1 while paused. PauseResumeGame flips it and does nothing for any other
	/// value.
	/// </summary>
	public float pauseState;

	public GameObject PauseBG;
	public GameObject PauseButtons;
	public GameObject PauseInviButton;

	public Game_stats Game_stats_script;

	/// <summary>
	/// Indexed 1 to 4 by player; slot 0 is unused. A value of 0 marks an absent player: Start
	/// redirects that player's objects to Nowhere, and the settings loaders leave that car's drag
	/// alone.
	/// </summary>
	public float[] PlayerStates;

	public GameObject Nowhere;

	public goalObject Goal_script;

	/// <summary>
	/// Start sets this to true. Until then pN_gas and pN_gas_stop change only the particle
	/// emission.
	/// </summary>
	public bool StartBoolean;

	public bool SETTINGS_SCENE;
		
	/// <summary>
	/// Scale pushInd grows to on x and y during the one-second tween at the start of a charge.
	/// </summary>
	public float pushIndHUGE;


	public GameObject P1_fakeTween;
	public ParticleSystem p1_particle_spots;
	public ParticleSystem p1_particle_rings;
	public ParticleSystem p1_particle_outter_rings;

	public GameObject P2_fakeTween;
	public ParticleSystem p2_particle_spots;
	public ParticleSystem p2_particle_rings;
	public ParticleSystem p2_particle_outter_rings;

	public GameObject P3_fakeTween;
	public ParticleSystem p3_particle_spots;
	public ParticleSystem p3_particle_rings;
	public ParticleSystem p3_particle_outter_rings;

	public GameObject P4_fakeTween;
	public ParticleSystem p4_particle_spots;
	public ParticleSystem p4_particle_rings;
	public ParticleSystem p4_particle_outter_rings;

	/// <summary>
	/// Emission rates. The mid set runs from the moment gas is pressed, the max set from the
	/// fullcharge_pN callback, and a release sets every rate to 0.
	/// </summary>
	private float particle_max_spots;
	private float particle_max_rings;
	private float particle_max_outterings;

	private float particle_mid_spots;
	private float particle_mid_rings;
	private float particle_mid_outterings;



	public GameObject PlayerHead_Root1;
	public GameObject PlayerHead_Root2;
	public GameObject PlayerHead_Root3;
	public GameObject PlayerHead_Root4;


	public GameObject PlayerHead_Root1B;
	public GameObject PlayerHead_Root2B;
	public GameObject PlayerHead_Root3B;
	public GameObject PlayerHead_Root4B;


	public GameObject flareView_NGUI;


	/// <summary>
	/// Runs before Start, so PlayerStates exists when Start redirects absent players. In the
	/// SETTINGS scene the slots are fixed at 2, 1, 2, 1, so every slot is non-zero and all four
	/// cars are used. In other scenes each slot comes from a saved float; a missing key reads as 0
	/// and removes that player.
	/// </summary>
	public void Awake(){

		if (Application.loadedLevelName == "SETTINGS")
			SETTINGS_SCENE = true;
		else
			SETTINGS_SCENE = false;

		PlayerStates = new float[5];

		if(SETTINGS_SCENE == false){
	   		PlayerStates[1] = PlayerPrefs.GetFloat("Player1_AI_State_pp");
		    PlayerStates[2] = PlayerPrefs.GetFloat("Player2_AI_State_pp");
			PlayerStates[3] = PlayerPrefs.GetFloat("Player3_AI_State_pp");
		    PlayerStates[4] = PlayerPrefs.GetFloat("Player4_AI_State_pp");
		}else{
			PlayerStates[1] = 2; // Player1
		    PlayerStates[2] = 1; // Player2
			PlayerStates[3] = 2; // Player3
		    PlayerStates[4] = 1; // Player4
		}

	}

	/// <summary>
	/// 0 turns no head. A value of 1 to 4, set by GrowHead, makes FixedUpdate turn that player's
	/// head root toward the camera.
	/// </summary>
	public int WinnerHeadTurn = 0;




	/// <summary>
	/// Spin mode read by FixedUpdate: 1 gives constant torque, 2 gives torque scaled by the charge
	/// bar, and any other value gives none. The settings loaders set it from the spin mode.
	/// </summary>
	int AutoSpin_state = 1;
	public float AutoSpinSpeed;

	public GameObject Camera_Main_OBJ; // position of camera for heads to rotate


	public float CamX;
	public float CamY;
	public float CamZ;
	public float CamW;

	/// <summary>
	/// Rate per second of the head turn in FixedUpdate, used as the slerp factor.
	/// </summary>
	private float RotationSpeed = 2;
	public Vector3 _direction;
	public Quaternion _lookRotation;




	/// <summary>
	/// Order matters here. RotationFriction and SpinDrag are set before Get_PlayerPrefs reads them
	/// for spin mode 0. Absent players are redirected to Nowhere before the settings and the bar
	/// scales touch their objects.
	/// </summary>
	public void Start (){

		// for Heads to rotot
		WinnerHeadTurn = 0; // no head

		RotationFriction = 0.1f;
		SpinDrag = 0.13f;
		
		// Reset to false here, so the Game_stats lookup below depends only on SETTINGS_SCENE.
		WE_ARE_IN_LEVEL_EDIT = false;


		if(WE_ARE_IN_LEVEL_EDIT == false && SETTINGS_SCENE == false)
			Game_stats_script = (Game_stats) GameObject.FindWithTag("Game_stats").GetComponent(typeof(Game_stats));

		if(SETTINGS_SCENE == false)
			Goal_script = (goalObject) GameObject.FindWithTag("goalCube").GetComponent("goalObject"); 

			
		// An absent player's car and charge display all point at the shared Nowhere object.
		// FixedUpdate, the settings loaders and the charge tweens then act on Nowhere rather than
		// on a missing reference.
		if(PlayerStates[1] == 0){

			PlayerOneCAR = Nowhere;

			P1_ritsa = Nowhere;
			P1_nuoli1 = Nowhere;
			P1_nuoli2 = Nowhere;		
			P1_nuoli3 = Nowhere;
			P1_nuoli4 = Nowhere;
			P1_pushInd = Nowhere;
		}

		if(PlayerStates[2] == 0){

			PlayerTwoCAR = Nowhere;

			P2_ritsa = Nowhere;
			P2_nuoli1 = Nowhere;
			P2_nuoli2 = Nowhere;		
			P2_nuoli3 = Nowhere;
			P2_nuoli4 = Nowhere;
			P2_pushInd = Nowhere;
		}
		
		if(PlayerStates[3] == 0){

			PlayerTreCAR = Nowhere;

			P3_ritsa = Nowhere;
			P3_nuoli1 = Nowhere;
			P3_nuoli2 = Nowhere;		
			P3_nuoli3 = Nowhere;
			P3_nuoli4 = Nowhere;
			P3_pushInd = Nowhere;
		}
		
		if(PlayerStates[4] == 0){

			PlayerFouCAR = Nowhere;

			P4_ritsa = Nowhere;
			P4_nuoli1 = Nowhere;
			P4_nuoli2 = Nowhere;		
			P4_nuoli3 = Nowhere;
			P4_nuoli4 = Nowhere;
			P4_pushInd = Nowhere;
		}

 



		PlayerCarControl_1 = true;
		PlayerCarControl_2 = true;
		PlayerCarControl_3 = true;
		PlayerCarControl_4 = true;



		
		// Release counts and gas flags start cleared for every slot, including absent ones.
		p1_push_count = 0;
		p2_push_count = 0;
		p3_push_count = 0;
		p4_push_count = 0;


		p1_gas_bool = false;
		p2_gas_bool = false;
		p3_gas_bool = false;
		p4_gas_bool = false;

		// Controls are enabled at once only in the SETTINGS scene. Elsewhere startTrial stays true
		// until PlayerControls_Active is called, so a release charges but does not move the car.
		if (Application.loadedLevelName != "SETTINGS"){
	    }else
	    PlayerControls_Active ();
		
		Get_PlayerPrefs();

		StartBoolean = true;

		particle_max_spots = 6;
		particle_max_rings = 25;
		particle_max_outterings = 5;

		particle_mid_spots = 0;
		particle_mid_rings = 5;
		particle_mid_outterings = 0;

		// All emission starts at 0, so particles appear only once a player presses gas.
		p1_particle_spots.emissionRate = 0;
		p1_particle_rings.emissionRate = 0;
		p1_particle_outter_rings.emissionRate = 0;

		p2_particle_spots.emissionRate = 0;
		p2_particle_rings.emissionRate = 0;
		p2_particle_outter_rings.emissionRate = 0;

		p3_particle_spots.emissionRate = 0;
		p3_particle_rings.emissionRate = 0;
		p3_particle_outter_rings.emissionRate = 0;

		p4_particle_spots.emissionRate = 0;
		p4_particle_rings.emissionRate = 0;
		p4_particle_outter_rings.emissionRate = 0;




		// With empty bars, spin mode 2 adds no torque and a release gives zero force until
		// charging starts.
		P1_ritsa.transform.localScale = new Vector3 (0,1,1);
		P2_ritsa.transform.localScale = new Vector3 (0,1,1);
		P3_ritsa.transform.localScale = new Vector3 (0,1,1);
		P4_ritsa.transform.localScale = new Vector3 (0,1,1);


	}

	/// <summary>
	/// Overrides the bounciness of player one's shared physic material. Because the material is
	/// shared, every collider that uses it is affected.
	/// </summary>
	public void UpdateBounciness(){
		PlayerOneCAR.collider.sharedMaterial.bounciness = 0.1f;
	}
	
	public void Update (){
			
	}



	/// <summary>
	/// Adds torque about each car's local up axis every physics step. In mode 2 the torque is
	/// multiplied by the charge bar's x scale, so the car spins only while charging. For example,
	/// AutoSpinSpeed 2 with a half-charged bar gives torque 1.
	/// </summary>
	public void FixedUpdate(){
		
	switch(AutoSpin_state) {
	
		case 1:
			PlayerOneCAR.rigidbody.AddRelativeTorque(Vector3.up * AutoSpinSpeed);
			PlayerTwoCAR.rigidbody.AddRelativeTorque(Vector3.up * AutoSpinSpeed);
			PlayerTreCAR.rigidbody.AddRelativeTorque(Vector3.up * AutoSpinSpeed);
			PlayerFouCAR.rigidbody.AddRelativeTorque(Vector3.up * AutoSpinSpeed);
			break;
		case 2:
			PlayerOneCAR.rigidbody.AddRelativeTorque(Vector3.up * AutoSpinSpeed*P1_ritsa.transform.localScale.x);
			PlayerTwoCAR.rigidbody.AddRelativeTorque(Vector3.up * AutoSpinSpeed*P2_ritsa.transform.localScale.x);
			PlayerTreCAR.rigidbody.AddRelativeTorque(Vector3.up * AutoSpinSpeed*P3_ritsa.transform.localScale.x);
			PlayerFouCAR.rigidbody.AddRelativeTorque(Vector3.up * AutoSpinSpeed*P4_ritsa.transform.localScale.x);
			break;
	}



	// Each step slerps by Time.deltaTime * RotationSpeed, and inside FixedUpdate Time.deltaTime is
	// the fixed timestep. At 0.02 s the head closes 4% of the remaining angle per step, easing
	// toward the camera direction.
	switch(WinnerHeadTurn){
		case 1:
			_direction = (Camera_Main_OBJ.transform.position - PlayerHead_Root1.transform.position).normalized;
			//create the rotation we need to be in to look at the target
			_lookRotation = Quaternion.LookRotation(_direction);
			//rotate us over time according to speed until we are in the required rotation
			PlayerHead_Root1.transform.rotation = Quaternion.Slerp(PlayerHead_Root1.transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
			break;
		
			case 2:
			_direction = (Camera_Main_OBJ.transform.position - PlayerHead_Root2.transform.position).normalized;
			//create the rotation we need to be in to look at the target
			_lookRotation = Quaternion.LookRotation(_direction);
			//rotate us over time according to speed until we are in the required rotation
			PlayerHead_Root2.transform.rotation = Quaternion.Slerp(PlayerHead_Root2.transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
			break;
		
			case 3:
			_direction = (Camera_Main_OBJ.transform.position - PlayerHead_Root3.transform.position).normalized;
			//create the rotation we need to be in to look at the target
			_lookRotation = Quaternion.LookRotation(_direction);
			//rotate us over time according to speed until we are in the required rotation
			PlayerHead_Root3.transform.rotation = Quaternion.Slerp(PlayerHead_Root3.transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
			break;
		
			case 4:
			_direction = (Camera_Main_OBJ.transform.position - PlayerHead_Root4.transform.position).normalized;
			//create the rotation we need to be in to look at the target
			_lookRotation = Quaternion.LookRotation(_direction);
			//rotate us over time according to speed until we are in the required rotation
			PlayerHead_Root4.transform.rotation = Quaternion.Slerp(PlayerHead_Root4.transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
			break;
	}
	}
	
	
	
	/// <summary>
	/// Once settings are saved, applies either them or a random set, depending on
	/// SETTINGS_IsRandom_pp; before that the defaults stay. Both paths end by recomputing the
	/// arrow length from the new MAXPOWER.
	/// </summary>
	public void Get_PlayerPrefs(){

		// ChargeTime_pp marks that settings were saved. Without it, MAXPOWER, transSpeed and the
		// spin mode keep their field values, and only the arrow length is recomputed.
		if(PlayerPrefs.HasKey("ChargeTime_pp")){
		
			// Any non-zero value selects the random branch.
			float isRandom = PlayerPrefs.GetFloat("SETTINGS_IsRandom_pp");

			// for Drags overriding changes
			float playerDrag = PlayerPrefs.GetFloat("PlayerDRAG_pp");
			float materialFriction = PlayerPrefs.GetFloat("Material_friction_pp");


			// Angular drag is first set to the saved material friction, but the spin-mode switch
			// below overwrites it for modes 0, 1 and 2. Only another mode value keeps the saved
			// friction and the previous AutoSpin_state.
			if(isRandom == 0){
				
				transSpeed = PlayerPrefs.GetFloat("ChargeTime_pp");
				MAXPOWER = PlayerPrefs.GetFloat("MAXCHARGE_pp");
				// Only player one's shared physic material gets the saved bounciness.
				PlayerOneCAR.collider.sharedMaterial.bounciness = PlayerPrefs.GetFloat("Bounciness_pp");
				
				sms2 = PlayerPrefs.GetFloat("SpinModeState_pp");
				ass2 = PlayerPrefs.GetFloat("AutoSpinSpeed_pp");

				if(PlayerStates[1] != 0)
					PlayerOneCAR.rigidbody.angularDrag = materialFriction;
				if(PlayerStates[2] != 0)
					PlayerTwoCAR.rigidbody.angularDrag = materialFriction;
				if(PlayerStates[3] != 0)
					PlayerTreCAR.rigidbody.angularDrag = materialFriction;
				if(PlayerStates[4] != 0)
					PlayerFouCAR.rigidbody.angularDrag = materialFriction;

				if(PlayerStates[1] != 0)
					PlayerOneCAR.rigidbody.drag = playerDrag;
				if(PlayerStates[2] != 0)
					PlayerTwoCAR.rigidbody.drag = playerDrag;
				if(PlayerStates[3] != 0)
					PlayerTreCAR.rigidbody.drag = playerDrag;
				if(PlayerStates[4] != 0)
					PlayerFouCAR.rigidbody.drag = playerDrag;
				
				// Mode 0 restores surface friction from RotationFriction and the light SpinDrag
				// angular drag, and stops auto-spin torque. Modes 1 and 2 zero the friction and
				// raise angular drag to 3, with mode 1 using 60% of the saved speed. For example,
				// a saved speed of 2 gives AutoSpinSpeed 1.2 in mode 1 and 2 in mode 2.
				switch(sms2){
					case 0:
						AutoSpin_state = (int)sms2;
						
						PlayerOneCAR.collider.sharedMaterial.dynamicFriction = RotationFriction;
						PlayerOneCAR.collider.sharedMaterial.staticFriction = RotationFriction;
						
						if(PlayerStates[1] != 0)
							PlayerOneCAR.rigidbody.angularDrag = SpinDrag;
						if(PlayerStates[2] != 0)
							PlayerTwoCAR.rigidbody.angularDrag = SpinDrag;
						if(PlayerStates[3] != 0)
							PlayerTreCAR.rigidbody.angularDrag = SpinDrag;
						if(PlayerStates[4] != 0)
							PlayerFouCAR.rigidbody.angularDrag = SpinDrag;
						
						break;
					case 1:
						AutoSpin_state = (int)sms2;
						AutoSpinSpeed = ass2*0.6f;
						
						PlayerOneCAR.collider.sharedMaterial.dynamicFriction = 0;
						PlayerOneCAR.collider.sharedMaterial.staticFriction = 0;
						
						if(PlayerStates[1] != 0)
							PlayerOneCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[2] != 0)
							PlayerTwoCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[3] != 0)
							PlayerTreCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[4] != 0)
							PlayerFouCAR.rigidbody.angularDrag = 3;
						
						break;
					case 2:
						AutoSpin_state = (int)sms2;
						AutoSpinSpeed = ass2;
						
						PlayerOneCAR.collider.sharedMaterial.dynamicFriction = 0;
						PlayerOneCAR.collider.sharedMaterial.staticFriction = 0;
						
						if(PlayerStates[1] != 0)
							PlayerOneCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[2] != 0)
							PlayerTwoCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[3] != 0)
							PlayerTreCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[4] != 0)
							PlayerFouCAR.rigidbody.angularDrag = 3;
						
						break;
				}
				
			}else{

				// Integer ranges: the charge time falls in 1 to 14 and the power in 600 to 2999.
				transSpeed = UnityEngine.Random.Range((int) min_ChargeTime, (int) max_ChargeTime);
				MAXPOWER = UnityEngine.Random.Range((int) min_MAXCHARGE, (int) max_MAXCHARGE);
				
				// One random drag value is shared by every active car.
				float random_drag = UnityEngine.Random.Range(0.05f, 0.3f);
				
				float random_friction = UnityEngine.Random.Range(min_material_friction,max_material_friction);
				
				float random_bounce = UnityEngine.Random.Range(min_bounciness, max_bounciness);
				
				
				
				// This else-if chain writes the bounciness only to the first active player's car
				// material.
				if(PlayerStates[1] != 0)
					PlayerOneCAR.collider.sharedMaterial.bounciness = random_bounce;
				else if(PlayerStates[2] != 0)
					PlayerTwoCAR.collider.sharedMaterial.bounciness = random_bounce;
				else if(PlayerStates[3] != 0)
					PlayerTreCAR.collider.sharedMaterial.bounciness = random_bounce;
				else if(PlayerStates[4] != 0)
					PlayerFouCAR.collider.sharedMaterial.bounciness = random_bounce;
				
				// Rounding a value between -0.45 and 2.45 gives mode 0, 1 or 2 with nearly equal
				// odds. Their shares of the 2.9-wide range are about 0.95, 1.0 and 0.95.
				sms2 = Mathf.Round(UnityEngine.Random.Range(-0.45f, 2.45f));
				ass2 = UnityEngine.Random.Range(0.5f, 3);
				
				
				
				
				// Every active car gets the same random angular drag; the switch below replaces it
				// for each mode it handles.
				if(PlayerStates[1] != 0)
					PlayerOneCAR.rigidbody.angularDrag = random_friction;
				if(PlayerStates[2] != 0)
					PlayerTwoCAR.rigidbody.angularDrag = random_friction;
				if(PlayerStates[3] != 0)
					PlayerTreCAR.rigidbody.angularDrag = random_friction;
				if(PlayerStates[4] != 0)
					PlayerFouCAR.rigidbody.angularDrag = random_friction;
				
				if(PlayerStates[1] != 0)
					PlayerOneCAR.rigidbody.drag = random_drag;
				if(PlayerStates[2] != 0)
					PlayerTwoCAR.rigidbody.drag = random_drag;
				if(PlayerStates[3] != 0)
					PlayerTreCAR.rigidbody.drag = random_drag;
				if(PlayerStates[4] != 0)
					PlayerFouCAR.rigidbody.drag = random_drag;
				
				switch(sms2){
					case 0:
						AutoSpin_state = (int)sms2;
						
						PlayerOneCAR.collider.sharedMaterial.dynamicFriction = RotationFriction;
						PlayerOneCAR.collider.sharedMaterial.staticFriction = RotationFriction;
						
						if(PlayerStates[1] != 0)
							PlayerOneCAR.rigidbody.angularDrag = SpinDrag;
						if(PlayerStates[2] != 0)
							PlayerTwoCAR.rigidbody.angularDrag = SpinDrag;
						if(PlayerStates[3] != 0)
							PlayerTreCAR.rigidbody.angularDrag = SpinDrag;
						if(PlayerStates[4] != 0)
							PlayerFouCAR.rigidbody.angularDrag = SpinDrag;
						
						break;
					case 1:
						AutoSpin_state = (int)sms2;
						// Random mode 1 uses 0.6 * ass2 + 0.1, so a roll of 0.5 to 3 gives a speed
						// of 0.4 to 1.9. Mode 2 uses the roll unchanged.
						AutoSpinSpeed = 0.6f*ass2 + 0.1f;
						
						PlayerOneCAR.collider.sharedMaterial.dynamicFriction = 0;
						PlayerOneCAR.collider.sharedMaterial.staticFriction = 0;
						
						if(PlayerStates[1] != 0)
							PlayerOneCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[2] != 0)
							PlayerTwoCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[3] != 0)
							PlayerTreCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[4] != 0)
							PlayerFouCAR.rigidbody.angularDrag = 3;
						
						break;
					case 2:
						AutoSpin_state = (int)sms2;
						AutoSpinSpeed = ass2;
						
						PlayerOneCAR.collider.sharedMaterial.dynamicFriction = 0;
						PlayerOneCAR.collider.sharedMaterial.staticFriction = 0;
						
						if(PlayerStates[1] != 0)
							PlayerOneCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[2] != 0)
							PlayerTwoCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[3] != 0)
							PlayerTreCAR.rigidbody.angularDrag = 3;
						if(PlayerStates[4] != 0)
							PlayerFouCAR.rigidbody.angularDrag = 3;
						
						break;
				}

			}
		}
		// Runs in every case, so the arrows always match the current MAXPOWER.
		ChargeArrowLenghtUpdate();
		
	}


	/// <summary>
	/// Applies values passed in directly rather than read from PlayerPrefs, with the same spin-mode
	/// rules as the saved branch of Get_PlayerPrefs. Angular drag comes only from the spin-mode
	/// switch, and linear drag is applied after it. PlayerStates from Awake decides which cars are
	/// skipped.
	/// </summary>
	public void Get_PlayerPrefs_fromSettings(float chargeTime, float maxCharge, float playerDrag, float bounciness, float autoSpinSpeed, float materialFriction, float spinModeState){

			transSpeed = chargeTime;
			MAXPOWER = maxCharge;
			PlayerOneCAR.collider.sharedMaterial.bounciness = bounciness;


			switch(spinModeState){
			case 0:
				AutoSpin_state = (int)spinModeState;
				
				PlayerOneCAR.collider.sharedMaterial.dynamicFriction = RotationFriction;
				PlayerOneCAR.collider.sharedMaterial.staticFriction = RotationFriction;
				
				if(PlayerStates[1] != 0)
					PlayerOneCAR.rigidbody.angularDrag = SpinDrag;
				if(PlayerStates[2] != 0)
					PlayerTwoCAR.rigidbody.angularDrag = SpinDrag;
				if(PlayerStates[3] != 0)
					PlayerTreCAR.rigidbody.angularDrag = SpinDrag;
				if(PlayerStates[4] != 0)
					PlayerFouCAR.rigidbody.angularDrag = SpinDrag;
				
				break;
			case 1:
				AutoSpin_state = (int)spinModeState;
				AutoSpinSpeed = autoSpinSpeed*0.6f;
				
				PlayerOneCAR.collider.sharedMaterial.dynamicFriction = 0;
				PlayerOneCAR.collider.sharedMaterial.staticFriction = 0;
				
				if(PlayerStates[1] != 0)
					PlayerOneCAR.rigidbody.angularDrag = 3;
				if(PlayerStates[2] != 0)
					PlayerTwoCAR.rigidbody.angularDrag = 3;
				if(PlayerStates[3] != 0)
					PlayerTreCAR.rigidbody.angularDrag = 3;
				if(PlayerStates[4] != 0)
					PlayerFouCAR.rigidbody.angularDrag = 3;
				
				break;
			case 2:
				AutoSpin_state = (int)spinModeState;
				AutoSpinSpeed = autoSpinSpeed;
				
				PlayerOneCAR.collider.sharedMaterial.dynamicFriction = 0;
				PlayerOneCAR.collider.sharedMaterial.staticFriction = 0;
				
				if(PlayerStates[1] != 0)
					PlayerOneCAR.rigidbody.angularDrag = 3;
				if(PlayerStates[2] != 0)
					PlayerTwoCAR.rigidbody.angularDrag = 3;
				if(PlayerStates[3] != 0)
					PlayerTreCAR.rigidbody.angularDrag = 3;
				if(PlayerStates[4] != 0)
					PlayerFouCAR.rigidbody.angularDrag = 3;
				
				break;
			}

			if(PlayerStates[1] != 0)
				PlayerOneCAR.rigidbody.drag = playerDrag;
			if(PlayerStates[2] != 0)
				PlayerTwoCAR.rigidbody.drag = playerDrag;
			if(PlayerStates[3] != 0)
				PlayerTreCAR.rigidbody.drag = playerDrag;
			if(PlayerStates[4] != 0)
				PlayerFouCAR.rigidbody.drag = playerDrag;

		ChargeArrowLenghtUpdate();
		
	}


	// determine the length of arrows
	public void ChargeArrowLenghtUpdate(){

		// For example, MAXPOWER 1000 gives 0.5 + 3.5 * 1000 / 3000 ≈ 1.67, so the fourth arrow
		// ends near 6.67. At 3000 the spacing is 4.0, and at 600 it is 1.2.
		ChargeArrowLength = (0.5f) + (3.5f)*(MAXPOWER/max_MAXCHARGE);
	
	}

	public void AfterStartLights(){
	}

	/// <summary>
	/// Applies the pending push plus bonus as a force along the car's local x axis, and forces of
	/// 300 or more also play the release sound. Clearing p1_push afterwards means a second call
	/// without a new charge pushes only by the bonus. While startTrial is true nothing is applied
	/// and p1_push stays pending.
	/// </summary>
	public void ReleaseCharge_p1(){
		
		forwardMoveAmount_p1 = p1_push + Player1BonusSpeed;

		if(startTrial == false){
	
			if(forwardMoveAmount_p1 >= 300)
				AudioController.Play("Release");

			PlayerOneCAR.rigidbody.AddRelativeForce(forwardMoveAmount_p1, 0, 0);


			p1_push = 0;	
			p1_push_count += 1;
		}
	}
	
	
	/// <summary>
	/// Same as ReleaseCharge_p1, applied to player two's car and fields.
	/// </summary>
	public void ReleaseCharge_p2(){
		
		forwardMoveAmount_p2 = p2_push + Player2BonusSpeed;

		if(startTrial == false){

			if(forwardMoveAmount_p2 >= 300)
				AudioController.Play("Release");
			
			PlayerTwoCAR.rigidbody.AddRelativeForce(forwardMoveAmount_p2, 0, 0);
			
			
			p2_push = 0;	
			p2_push_count += 1;
		}

	}
	
	/// <summary>
	/// Same as ReleaseCharge_p1, applied to player three's car and fields.
	/// </summary>
	public void ReleaseCharge_p3(){
		
		forwardMoveAmount_p3 = p3_push + Player3BonusSpeed;

		if(startTrial == false){

			if(forwardMoveAmount_p3 >= 300)
				AudioController.Play("Release");
			
			PlayerTreCAR.rigidbody.AddRelativeForce(forwardMoveAmount_p3, 0, 0);
			
			
			p3_push = 0;	
			p3_push_count += 1;
		}

	}
	
	/// <summary>
	/// Same as ReleaseCharge_p1, applied to player four's car and fields.
	/// </summary>
	public void ReleaseCharge_p4(){
		
		forwardMoveAmount_p4 = p4_push + Player4BonusSpeed;

		if(startTrial == false){

			if(forwardMoveAmount_p4 >= 300)
				AudioController.Play("Release");
			
			PlayerFouCAR.rigidbody.AddRelativeForce(forwardMoveAmount_p4, 0, 0);
			
			
			p4_push = 0;	
			p4_push_count += 1;
		}
	}




	/// <summary>
	/// Called by the oncomplete of the P1_fakeTween move started in p1_gas, 0.7 * transSpeed into
	/// the charge. It switches emission to the full-charge rates.
	/// </summary>
	public void fullcharge_p1(){
		p1_particle_spots.emissionRate = particle_max_spots;
		p1_particle_rings.emissionRate = particle_max_rings;
		p1_particle_outter_rings.emissionRate = particle_max_outterings;
			
	}

	/// <summary>
	/// Full-charge callback for player two, started from p2_gas.
	/// </summary>
	public void fullcharge_p2(){
		p2_particle_spots.emissionRate = particle_max_spots;
		p2_particle_rings.emissionRate = particle_max_rings;
		p2_particle_outter_rings.emissionRate = particle_max_outterings;
	}
	
	
	public void fullcharge_p3(){
		
		p3_particle_spots.emissionRate = particle_max_spots;
		p3_particle_rings.emissionRate = particle_max_rings;
		p3_particle_outter_rings.emissionRate = particle_max_outterings;
	}
	
	public void fullcharge_p4(){

		p4_particle_spots.emissionRate = particle_max_spots;
		p4_particle_rings.emissionRate = particle_max_rings;
		p4_particle_outter_rings.emissionRate = particle_max_outterings;
	}



	/// <summary>
	/// Starts a charge. The bar and arrows snap back to empty first, so each press starts from zero
	/// whatever a previous release tween left. The P1_fakeTween move carries the oncomplete that
	/// calls fullcharge_p1. With transSpeed 10, the full-charge particles start after 7 s while the
	/// bar keeps filling until 10 s.
	/// </summary>
	public void p1_gas(){

	p1_particle_spots.emissionRate = particle_mid_spots;
	p1_particle_rings.emissionRate = particle_mid_rings;
	p1_particle_outter_rings.emissionRate = particle_mid_outterings;

		if(StartBoolean == true){

			p1_gas_bool = true;
			if(PlayerCarControl_1 == true){
				
			P1_ritsa.transform.localScale = new Vector3(0, 1, 1);
			
			P1_nuoli1.transform.localPosition = new Vector3 (0.7f, 0, 0);
			P1_nuoli2.transform.localPosition = new Vector3 (0.7f, 0, 0);
			P1_nuoli3.transform.localPosition = new Vector3 (0.7f, 0, 0);
			P1_nuoli4.transform.localPosition = new Vector3 (0.7f, 0, 0);
				
				iTween.ScaleTo(P1_pushInd, new Hashtable(){{"scale", new Vector3(pushIndHUGE, pushIndHUGE, 1f)}, {"time", 1.0f}, {"easetype", "easeOutQuad"}});
				
				iTween.MoveTo(P1_fakeTween, new Hashtable(){{"position", new Vector3(1, 2, 1)},{"islocal", true}, {"time", 0.7f*transSpeed}, {"easetype", "easeOutQuad"}, {"oncompletetarget", gameObject}, {"oncomplete", "fullcharge_p1"}});
				
				
				iTween.ScaleTo(P1_ritsa, new Hashtable(){{"scale", new Vector3(1, 1, 1)}, {"time", transSpeed}, {"easetype", ease_for_charge}});
				iTween.MoveTo(P1_nuoli1, new Hashtable(){{"position", new Vector3(ChargeArrowLength, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P1_nuoli2, new Hashtable(){{"position", new Vector3(ChargeArrowLength*2, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P1_nuoli3, new Hashtable(){{"position", new Vector3(ChargeArrowLength*3, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P1_nuoli4, new Hashtable(){{"position", new Vector3(ChargeArrowLength*4, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
			}
			
			if(startTrial == true){
			}
		}
	}
	
	
	/// <summary>
	/// Reads the bar's x scale before the shrink tween starts, so the push reflects the charge
	/// reached at release. With MAXPOWER 1000 and the bar at 0.4, p1_push becomes 400, which passes
	/// the 300 sound threshold in ReleaseCharge_p1. The particles stop even when StartBoolean is
	/// false.
	/// </summary>
	public void p1_gas_stop(){
		

		p1_particle_spots.emissionRate = 0;
		p1_particle_rings.emissionRate = 0;
		p1_particle_outter_rings.emissionRate = 0;

		if(StartBoolean == true){
		
			p1_push = MAXPOWER*P1_ritsa.transform.localScale.x;
			
			// Player one's indicator returns to 1.6, while the other players' stop handlers use
			// 0.5.
			iTween.ScaleTo(P1_pushInd, new Hashtable(){{"scale", new Vector3(1.6f, 1.6f, 1.6f)}, {"time", 0.1f}});
			
			iTween.ScaleTo(P1_ritsa, new Hashtable(){{"scale", new Vector3(0, 1, 1)}, {"time", 0.1f}});
			iTween.MoveTo(P1_fakeTween, new Hashtable(){{"position", new Vector3(1, 1, 1)},{"islocal", true}, {"time", 0.1f}});
			
			iTween.MoveTo(P1_nuoli1, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
			iTween.MoveTo(P1_nuoli2, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
			iTween.MoveTo(P1_nuoli3, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
			iTween.MoveTo(P1_nuoli4, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
			
			// Releases only after p1_push has been read from the bar; the gas flag is cleared
			// after the force call.
			ReleaseCharge_p1();
			p1_gas_bool = false;


		}
	}
	
	/// <summary>
	/// Mirrors p1_gas for player two's objects and the fullcharge_p2 callback.
	/// </summary>
	public void p2_gas(){

		p2_particle_spots.emissionRate = particle_mid_spots;
		p2_particle_rings.emissionRate = particle_mid_rings;
		p2_particle_outter_rings.emissionRate = particle_mid_outterings;

		if(StartBoolean == true){
		p2_gas_bool = true;
		if(PlayerCarControl_2 == true){
			
						
			P2_ritsa.transform.localScale = new Vector3(0, 1, 1);
			
			P2_nuoli1.transform.localPosition = new Vector3 (0.7f, 0, 0);
			P2_nuoli2.transform.localPosition = new Vector3 (0.7f, 0, 0);
			P2_nuoli3.transform.localPosition = new Vector3 (0.7f, 0, 0);
			P2_nuoli4.transform.localPosition = new Vector3 (0.7f, 0, 0);
			
			iTween.ScaleTo(P2_pushInd, new Hashtable(){{"scale", new Vector3(pushIndHUGE, pushIndHUGE, 1f)}, {"time", 1.0f}, {"easetype", "easeOutQuad"}});
			
			iTween.MoveTo(P2_fakeTween, new Hashtable(){{"position", new Vector3(1, 2, 1)},{"islocal", true}, {"time", 0.7f*transSpeed}, {"easetype", "easeOutQuad"}, {"oncompletetarget", gameObject}, {"oncomplete", "fullcharge_p2"}});
			
			
			iTween.ScaleTo(P2_ritsa, new Hashtable(){{"scale", new Vector3(1, 1, 1)}, {"time", transSpeed}, {"easetype", ease_for_charge}});
			iTween.MoveTo(P2_nuoli1, new Hashtable(){{"position", new Vector3(ChargeArrowLength, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
			iTween.MoveTo(P2_nuoli2, new Hashtable(){{"position", new Vector3(ChargeArrowLength*2, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
			iTween.MoveTo(P2_nuoli3, new Hashtable(){{"position", new Vector3(ChargeArrowLength*3, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
			iTween.MoveTo(P2_nuoli4, new Hashtable(){{"position", new Vector3(ChargeArrowLength*4, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
		}
		
		if(startTrial == true){
		}
		}
	}
	
	
	/// <summary>
	/// Mirrors p1_gas_stop for player two, reading P2_ritsa's scale into p2_push before releasing.
	/// </summary>
	public void p2_gas_stop(){

		p2_particle_spots.emissionRate = 0;
		p2_particle_rings.emissionRate = 0;
		p2_particle_outter_rings.emissionRate = 0;

		if(StartBoolean == true){
		

		
		p2_push = MAXPOWER*P2_ritsa.transform.localScale.x;
	
			iTween.ScaleTo(P2_pushInd, new Hashtable(){{"scale", new Vector3(0.5f, 0.5f, 0.5f)}, {"time", 0.1f}});
			
			iTween.ScaleTo(P2_ritsa, new Hashtable(){{"scale", new Vector3(0, 1, 1)}, {"time", 0.1f}});
			iTween.MoveTo(P2_fakeTween, new Hashtable(){{"position", new Vector3(1, 1, 1)},{"islocal", true}, {"time", 0.1f}});
			
			iTween.MoveTo(P2_nuoli1, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
			iTween.MoveTo(P2_nuoli2, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
			iTween.MoveTo(P2_nuoli3, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
			iTween.MoveTo(P2_nuoli4, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
		

			ReleaseCharge_p2();
			p2_gas_bool = false;


		}
	}
	
	
	/// <summary>
	/// Mirrors p1_gas for player three's objects and the fullcharge_p3 callback.
	/// </summary>
	public void p3_gas(){

		p3_particle_spots.emissionRate = particle_mid_spots;
		p3_particle_rings.emissionRate = particle_mid_rings;
		p3_particle_outter_rings.emissionRate = particle_mid_outterings;

		if(StartBoolean == true){
			p3_gas_bool = true;
			if(PlayerCarControl_3 == true){
				
				P3_ritsa.transform.localScale = new Vector3(0, 1, 1);
				
				P3_nuoli1.transform.localPosition = new Vector3 (0.7f, 0, 0);
				P3_nuoli2.transform.localPosition = new Vector3 (0.7f, 0, 0);
				P3_nuoli3.transform.localPosition = new Vector3 (0.7f, 0, 0);
				P3_nuoli4.transform.localPosition = new Vector3 (0.7f, 0, 0);
				
				iTween.ScaleTo(P3_pushInd, new Hashtable(){{"scale", new Vector3(pushIndHUGE, pushIndHUGE, 1f)}, {"time", 1.0f}, {"easetype", "easeOutQuad"}});
				
				iTween.MoveTo(P3_fakeTween, new Hashtable(){{"position", new Vector3(1, 2, 1)},{"islocal", true}, {"time", 0.7f*transSpeed}, {"easetype", "easeOutQuad"}, {"oncompletetarget", gameObject}, {"oncomplete", "fullcharge_p3"}});
				
				
				iTween.ScaleTo(P3_ritsa, new Hashtable(){{"scale", new Vector3(1, 1, 1)}, {"time", transSpeed}, {"easetype", ease_for_charge}});
				iTween.MoveTo(P3_nuoli1, new Hashtable(){{"position", new Vector3(ChargeArrowLength, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P3_nuoli2, new Hashtable(){{"position", new Vector3(ChargeArrowLength*2, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P3_nuoli3, new Hashtable(){{"position", new Vector3(ChargeArrowLength*3, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P3_nuoli4, new Hashtable(){{"position", new Vector3(ChargeArrowLength*4, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
			}
			
			if(startTrial == true){
			}
		}
	}
	
	
	/// <summary>
	/// Mirrors p1_gas_stop for player three, reading P3_ritsa's scale into p3_push before
	/// releasing.
	/// </summary>
	public void p3_gas_stop(){

		p3_particle_spots.emissionRate = 0;
		p3_particle_rings.emissionRate = 0;
		p3_particle_outter_rings.emissionRate = 0;

		if(StartBoolean == true){
		

		p3_push = MAXPOWER*P3_ritsa.transform.localScale.x;
		
				iTween.ScaleTo(P3_pushInd, new Hashtable(){{"scale", new Vector3(0.5f, 0.5f, 0.5f)}, {"time", 0.1f}});
				
				iTween.ScaleTo(P3_ritsa, new Hashtable(){{"scale", new Vector3(0, 1, 1)}, {"time", 0.1f}});
				iTween.MoveTo(P3_fakeTween, new Hashtable(){{"position", new Vector3(1, 1, 1)},{"islocal", true}, {"time", 0.1f}});
				
				iTween.MoveTo(P3_nuoli1, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
				iTween.MoveTo(P3_nuoli2, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
				iTween.MoveTo(P3_nuoli3, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
				iTween.MoveTo(P3_nuoli4, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
				
				ReleaseCharge_p3();
				p3_gas_bool = false;


		}
	}




	/// <summary>
	/// Mirrors p1_gas for player four's objects and the fullcharge_p4 callback.
	/// </summary>
	public void p4_gas(){

		p4_particle_spots.emissionRate = particle_mid_spots;
		p4_particle_rings.emissionRate = particle_mid_rings;
		p4_particle_outter_rings.emissionRate = particle_mid_outterings;

		if(StartBoolean == true){
			p4_gas_bool = true;
			if(PlayerCarControl_4 == true){
				
				P4_ritsa.transform.localScale = new Vector3(0, 1, 1);
				
				P4_nuoli1.transform.localPosition = new Vector3 (0.7f, 0, 0);
				P4_nuoli2.transform.localPosition = new Vector3 (0.7f, 0, 0);
				P4_nuoli3.transform.localPosition = new Vector3 (0.7f, 0, 0);
				P4_nuoli4.transform.localPosition = new Vector3 (0.7f, 0, 0);
				
				iTween.ScaleTo(P4_pushInd, new Hashtable(){{"scale", new Vector3(pushIndHUGE, pushIndHUGE, 1f)}, {"time", 1.0f}, {"easetype", "easeOutQuad"}});
				
				iTween.MoveTo(P4_fakeTween, new Hashtable(){{"position", new Vector3(1, 2, 1)},{"islocal", true}, {"time", 0.7f*transSpeed}, {"easetype", "easeOutQuad"}, {"oncompletetarget", gameObject}, {"oncomplete", "fullcharge_p4"}});
				
				
				iTween.ScaleTo(P4_ritsa, new Hashtable(){{"scale", new Vector3(1, 1, 1)}, {"time", transSpeed}, {"easetype", ease_for_charge}});
				iTween.MoveTo(P4_nuoli1, new Hashtable(){{"position", new Vector3(ChargeArrowLength, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P4_nuoli2, new Hashtable(){{"position", new Vector3(ChargeArrowLength*2, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P4_nuoli3, new Hashtable(){{"position", new Vector3(ChargeArrowLength*3, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
				iTween.MoveTo(P4_nuoli4, new Hashtable(){{"position", new Vector3(ChargeArrowLength*4, 0, 0)}, {"time", transSpeed}, {"easetype", ease_for_charge}, {"islocal", true}});
			}
			
			if(startTrial == true){
			}
		}
	}
	
	
	/// <summary>
	/// Mirrors p1_gas_stop for player four, reading P4_ritsa's scale into p4_push before releasing.
	/// </summary>
	public void p4_gas_stop(){

		p4_particle_spots.emissionRate = 0;
		p4_particle_rings.emissionRate = 0;
		p4_particle_outter_rings.emissionRate = 0;

		if(StartBoolean == true){
		

		p4_push = MAXPOWER*P4_ritsa.transform.localScale.x;
		
				iTween.ScaleTo(P4_pushInd, new Hashtable(){{"scale", new Vector3(0.5f, 0.5f, 0.5f)}, {"time", 0.1f}});
				
				iTween.ScaleTo(P4_ritsa, new Hashtable(){{"scale", new Vector3(0, 1, 1)}, {"time", 0.1f}});
				iTween.MoveTo(P4_fakeTween, new Hashtable(){{"position", new Vector3(1, 1, 1)},{"islocal", true}, {"time", 0.1f}});
				
				iTween.MoveTo(P4_nuoli1, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
				iTween.MoveTo(P4_nuoli2, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
				iTween.MoveTo(P4_nuoli3, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
				iTween.MoveTo(P4_nuoli4, new Hashtable(){{"position", new Vector3(0.7f, 0, 0)}, {"time", 0.1f}, {"islocal", true}});
				
				ReleaseCharge_p4();
				p4_gas_bool = false;


		}
	}







	/// <summary>
	/// Clearing startTrial lets the ReleaseCharge methods apply force and count pushes. Outside the
	/// SETTINGS scene, releases move no car until this runs.
	/// </summary>
	public void PlayerControls_Active(){

		PlayerCarControl_1 = true;
		PlayerCarControl_2 = true;
		PlayerCarControl_3 = true;
		PlayerCarControl_4 = true;

		startTrial = false;
	}


	
	/// <summary>
	/// Queues a full-power push (StartBonusSpeed 1 times MAXPOWER) and releases it at once. While
	/// startTrial is true the push stays queued instead.
	/// </summary>
	public void GivePlayer1_StartBonus(){
		p1_push = StartBonusSpeed*MAXPOWER;
		ReleaseCharge_p1();
	}

	public void GivePlayer2_StartBonus(){
		p2_push = StartBonusSpeed*MAXPOWER;
		ReleaseCharge_p2();
	}

	public void GivePlayer3_StartBonus(){
		p3_push = StartBonusSpeed*MAXPOWER;
		ReleaseCharge_p3();
	}

	public void GivePlayer4_StartBonus(){
		p4_push = StartBonusSpeed*MAXPOWER;
		ReleaseCharge_p4();
	}







	/// <summary>
	/// Skip and quit leave the pause menu, so both give time back its normal speed.
	/// </summary>
	public void PRG_SkipIt(){

		Game_stats_script.SkipIt();

		Time.timeScale = 1;

	}

	public void PRG_Quit(){

		Game_stats_script.QuitIt();

		Time.timeScale = 1;

	}




	/// <summary>
	/// Toggles between running and paused. Pausing sets timeScale to 0, so the button slide uses
	/// ignoretimescale to keep animating. Resuming slides the buttons out to x -2000, and the next
	/// pause snaps them to x 2000 before sliding in, so they enter from one side and leave by the
	/// other. The invisible button moves off to y 2500 while paused and back to the origin on
	/// resume.
	/// </summary>
	public void PauseResumeGame(){

		switch(pauseState){
		case 0:

			pauseState = 1;

			PauseBG.transform.localPosition =  new Vector3(0,0,0);
			TweenColor.Begin(PauseBG, 0.3f, new Color(1,1,1,1));
		
			PauseButtons.transform.localPosition = new Vector3 (2000,0,0);
			iTween.MoveTo(PauseButtons, new Hashtable() {{"ignoretimescale", true},{"time", 0.5f}, {"position", new Vector3 (0,0,0)}, {"islocal", true}});


			PauseInviButton.transform.localPosition =  new Vector3(0,2500,0);
			
			Time.timeScale = 0;

			AudioController.Play("pausemenu");
			break;

		case 1:
			
			pauseState=0;

			PauseBG.transform.localPosition =  new Vector3(0,-1500,0);
			TweenColor.Begin(PauseBG, 0.3f, new Color(0,0,0,0));
			
			iTween.MoveTo(PauseButtons, new Hashtable() {{"ignoretimescale", true}, {"time", 0.5f}, {"position", new Vector3 (-2000,0,0)}, {"islocal", true}});

			PauseInviButton.transform.localPosition =  new Vector3(0,0,0);
			
			Time.timeScale = 1;
			break;

		}





	}



	/// <summary>
	/// Plays the winner's celebration for winner_numb 1 to 4. The head root grows to twice its size
	/// over 5 s and tilts to 10 degrees on local z, and setting WinnerHeadTurn makes FixedUpdate
	/// keep turning it toward Camera_Main_OBJ. Any other value only plays the goal explosion sound.
	/// </summary>
	public void GrowHead(float winner_numb){
		float head_time = 5;
		float RotZpunched = 3;
		float glow = 1;
		float randPitch = 0.25f;

		switch(winner_numb){
			case 1:
			PlayerHead_Root1B.transform.localRotation = new Quaternion(-215, 890, 515, -845);
			
			WinnerHeadTurn = 1;
			AudioController.Play("p1_vic", glow, randPitch, 0);
			iTween.ScaleTo(PlayerHead_Root1, new Hashtable(){{"x", 2}, 
				{"y", 2}, 
				{"z", 2}, {"time", head_time}, {"easetype", "easeOutBack"}});
			
			
			iTween.RotateTo(PlayerHead_Root1, new Hashtable(){{"z", 10}, {"time", 0.1f},{"islocal", true}});
			break;
			
			
			case 2:
			PlayerHead_Root2B.transform.localRotation = new Quaternion(-215, 890, 515, -845);
			
			WinnerHeadTurn = 2;
			AudioController.Play("p2_vic", glow, randPitch, 0);
			iTween.ScaleTo(PlayerHead_Root2, new Hashtable(){{"x", 2}, 
				{"y", 2}, 
				{"z", 2}, {"time", head_time}, {"easetype", "easeOutBack"}});
			
			iTween.RotateTo(PlayerHead_Root2, new Hashtable(){{"z", 10}, {"time", 0.1f},{"islocal", true}});
			break;
			
			
			case 3:
			PlayerHead_Root3B.transform.localRotation = new Quaternion(-215, 890, 515, -845);
			
			WinnerHeadTurn = 3;	
			AudioController.Play("p3_vic", glow, randPitch, 0);
			iTween.ScaleTo(PlayerHead_Root3, new Hashtable(){{"x", 2}, 
				{"y", 2}, 
				{"z", 2}, {"time", head_time}, {"easetype", "easeOutBack"}});
			
			iTween.RotateTo(PlayerHead_Root3, new Hashtable(){{"z", 10}, {"time", 0.1f},{"islocal", true}});
			break;
			
			
			
			case 4:
			PlayerHead_Root4B.transform.localRotation = new Quaternion(-215, 890, 515, -845);
			
			WinnerHeadTurn = 4;
			AudioController.Play("p4_vic", glow, randPitch, 0);
			iTween.ScaleTo(PlayerHead_Root4, new Hashtable(){{"x", 2}, 
				{"y", 2}, 
				{"z", 2}, {"time", head_time}, {"easetype", "easeOutBack"}});
			
			iTween.RotateTo(PlayerHead_Root4, new Hashtable(){{"z", 10}, {"time", 0.1f}, {"islocal", true}});
			break;
		}
		
		AudioController.Play("GoalExplosion");
		
	}


	#region RC_HEAD_ROTATION

	/// <summary>
	/// Surface friction and angular drag used by spin mode 0. Start sets them to 0.1 and 0.13
	/// before the settings load reads them.
	/// </summary>
	public float RotationFriction;
	public float SpinDrag;
	#endregion RC_HEAD_ROTATION

	public virtual void Main() {
	}

	/// <summary>
	/// Spin mode and auto-spin speed last read from PlayerPrefs or rolled at random. They stay at 0
	/// when no settings were saved.
	/// </summary>
	public float sms2 = 0.0f;
	public float ass2 = 0.0f;
	/// <summary>
	/// Ease type of the bar and arrow tweens during a charge.
	/// </summary>
	private string ease_for_charge = "easeInOutQuad";
}
