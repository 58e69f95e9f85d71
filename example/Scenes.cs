// The host's scenes: one builder for each scene the game loads. A builder creates only what that
// scene's scripts look up by name or tag or hold as inspector fields; art is a blank placeholder.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Binds each scene name to the builder the host runs when it loads that scene. Builders take
	/// no arguments, so one builder can serve many names.
	/// </summary>
	public static void RegisterAll()
	{
		Host.Register("INTRO", Intro);
		Host.Register("MENU", Menu);
		Host.Register("SETTINGS", Settings);
		Host.Register("LEVEL_SELECT", LevelSelect);
		Host.Register("PRE_GAME_SCREEN", Lobby);
		// Registers level_0 through level_24, 25 names in all. Every one is built by Arena, which
		// reads its level number back out of the loaded name.
		for (int i = 0; i <= 24; i++) Host.Register("level_" + i, Arena);
		Host.Register("SCORE", Score);
		Host.Register("TRUEWIN", TrueWin);
		Host.Register("QUIT_SCENE", () => Obj("QuitScene").AddComponent<quitscene_events>());
		Host.Register("OTHER", () => Obj("Options").AddComponent<Options_events>());
		Host.Register("CREDITS", Credits);
		Host.Register("OLD_CONTROLS", OldControls);
	}

	/// <summary>
	/// Creates a named object, parented under parent's transform and tagged only when those are
	/// given. Some names and tags made here are looked up later, for example by Arena and
	/// Game_stats, so they must match exactly.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		return g;
	}

	/// <summary>An NGUI button whose UIButtonMessage sends function to target.</summary>
	public static GameObject Button(string name, GameObject target, string function, GameObject parent = null, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick)
	{
		GameObject g = Obj(name, parent);
		g.AddComponent<UIButton>();
		Message(g, target, function, trigger);
		return g;
	}

	/// <summary>
	/// Adds a new UIButtonMessage on each call, so one object can carry several, each with its own
	/// trigger, as GasButton does for press and release.
	/// </summary>
	static void Message(GameObject button, GameObject target, string function, UIButtonMessage.Trigger trigger)
	{
		UIButtonMessage m = button.AddComponent<UIButtonMessage>();
		m.target = target;
		m.functionName = function;
		m.trigger = trigger;
	}

	public static UILabel Label(string name, GameObject parent = null) { return Obj(name, parent).AddComponent<UILabel>(); }

	/// <summary>
	/// The slider reports changes by sending function to receiver. Settings points all six of its
	/// sliders at the Settings root.
	/// </summary>
	static UISlider Slider(string name, GameObject receiver, string function)
	{
		UISlider s = Obj(name).AddComponent<UISlider>();
		s.eventReceiver = receiver;
		s.functionName = function;
		return s;
	}

	/// <summary>Fills the component's unset object fields of engine and widget types with blank objects named after the fields; prefab fields get blank prefabs.</summary>
	public static void Fill(Component c)
	{
		// Only public instance fields are considered, so private or static references stay as they
		// are.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			// Skips any field that already holds a live object, so Fill must run after the
			// explicit assignments it should keep. Through Unity's Object truth test, a destroyed
			// object counts as unset. Field types from any assembly other than Host's are skipped
			// as well.
			if ((UnityEngine.Object)(f.GetValue(c) as UnityEngine.Object) || t.Assembly != typeof(Host).Assembly) continue;
			// Only GameObject, Transform and Component-derived fields are filled. Floats, colours
			// and other value fields keep their values.
			if (t != typeof(GameObject) && t != typeof(Transform) && !typeof(Component).IsAssignableFrom(t)) continue;
			// The match ignores case, so both Crash_particles_prefab and DiamondPrefab count. Such
			// fields get a parentless asset from Prefab instead of a child of the component's
			// object.
			bool prefab = f.Name.ToLowerInvariant().Contains("prefab");
			GameObject g = prefab ? Prefab(f.Name) : Obj(f.Name, c.gameObject);
			// A GameObject field gets the new object and a Transform field gets its transform. Any
			// other component type gets a freshly added component of exactly that type.
			f.SetValue(c, t == typeof(GameObject) ? g : t == typeof(Transform) ? (object)g.transform : g.AddComponent(t));
		}
	}

	/// <summary>
	/// Builds the achievement popup that several scenes share. It is tagged achievement so
	/// Game_stats can reach it with FindWithTag on level_0. lobby is null in every caller except
	/// Lobby.
	/// </summary>
	static void Achievement(pgame_events lobby)
	{
		GameObject root = Obj("achievement", null, "achievement");
		achievement_event popup = root.AddComponent<achievement_event>();
		popup.pgame_events_script = lobby;
		// Continue sends continue_game to the popup's own root, which is also the button's parent.
		Button("Button_Continue", root, "continue_game", root);
		Fill(popup);
	}

	/// <summary>
	/// Builds the first scene: the tagged GameCenter and store receivers, the music object, and the
	/// intro script wired to both.
	/// </summary>
	public static void Intro()
	{
		Obj("GAMECENTER", null, "GAMECENTER").AddComponent<GameCenterReceiver>();
		GameObject store = Obj("IAP_COMM", null, "IAP_COMM");
		store.AddComponent<StoreReceiver>();
		GameObject music = new GameObject("AudioController");
		AudioController controller = music.AddComponent<AudioController>();
		// ATK_Plus and musicplayer sit on the same object as AudioController, and ATK_Plus holds
		// that controller directly.
		music.AddComponent<ATK_Plus>().AudioControllerMUSIC = controller;
		music.AddComponent<musicplayer>();
		intro first = Obj("intro").AddComponent<intro>();
		// intro gets the music object as Host.Asset returns it, and the store object as built.
		first.AudioControllerObject = Host.Asset(music);
		first.IAP_COMM = store;
	}

	/// <summary>
	/// Four main buttons are stored on the menu script. Five more only send messages to the root
	/// and are not kept in fields.
	/// </summary>
	public static void Menu()
	{
		GameObject root = Obj("MainMenu");
		main_menu_events_BU menu = root.AddComponent<main_menu_events_BU>();
		menu.button1 = Button("Button_Play", root, "LetsPrePlay");
		menu.button2 = Button("Button_Mixer", root, "GoIntoDashMixer");
		menu.button3 = Button("Button_Levels", root, "GotoLevelSelect");
		menu.button4 = Button("Button_Other", root, "GotoLevelOptions");
		menu.TipTextLabel = Obj("TipTextLabel");
		menu.RandomTip = menu.TipTextLabel.AddComponent<UILabel>();
		// TipHead is both a button that sends TipPunch and the sprite the script keeps in TipHead.
		menu.TipHead_OBJ = Button("TipHead", root, "TipPunch");
		menu.TipHead = menu.TipHead_OBJ.AddComponent<UISprite>();
		Button("Button_PlusOneRound", root, "PlusOneRound");
		Button("Button_ResetPP", root, "ResetPP");
		Button("Button_ActivateEverything", root, "activate_Everything");
		Button("Button_Tools", root, "Tools_Switch");
		Button("Button_Achievement", root, "achievementHappened");
		// Fill runs after every explicit assignment above, so those are kept and only the fields
		// still empty get blanks.
		Fill(menu);
		Achievement(null);
	}

	/// <summary>The remote control with four cars sharing one physic material, their charge parts and buttons.</summary>
	static RC_Charger Cars(bool arena)
	{
		// Builds the remote control tagged RemoteControl, named with a leading "!". Every gas
		// button sends its messages to it.
		GameObject control = Obj("!RemoteControl", null, "RemoteControl");
		RC_Charger charger = control.AddComponent<RC_Charger>();
		// All four car colliders and Nowhere share this one PhysicMaterial instance, so a change
		// to it reaches all of them.
		PhysicMaterial material = new PhysicMaterial { name = "CarMaterial" };
		GameObject crash = new GameObject("Crash_particles");
		ParticleEmitter emitter = crash.AddComponent<ParticleEmitter>();
		emitter.minSize = 0.5f; emitter.maxSize = 1; emitter.localVelocity = new Vector3(0, 3, 0);
		crash.AddComponent<ParticleScale>().particleScale = 2;
		// The crash particle object goes through Host.Asset and is then handed to every car's dash
		// script as its crash prefab.
		Host.Asset(crash);
		// Five slots so that cars[i] is player i. Slot 0 stays null.
		GameObject[] cars = new GameObject[5];
		for (int i = 1; i <= 4; i++)
		{
			GameObject root = Obj("NEWPLAYER" + i);
			// Corners are chosen by parity and half: player 1 at (-20,0,-20), 2 at (20,0,-20), 3
			// at (-20,0,20) and 4 at (20,0,20).
			root.transform.position = new Vector3(i % 2 == 0 ? 20 : -20, 0, i > 2 ? 20 : -20);
			// Start points and joysticks are added only in the arena. Settings builds the cars
			// without them.
			if (arena) root.AddComponent<pl_startpoint>();
			cars[i] = Obj("Player" + i, root, "player");
			// The car is parented first and then given the root's world position, so car and root
			// start at the same corner.
			cars[i].transform.position = root.transform.position;
			cars[i].AddComponent<Rigidbody>();
			cars[i].AddComponent<Collider>().sharedMaterial = material;
			dash_collider_script dash = cars[i].AddComponent<dash_collider_script>();
			dash.iAmPlayer = i;
			dash.Crash_particles_prefab = crash;
			Fill(Obj("HeadModel", root).AddComponent<Player_RightHeadModel>());
			if (arena)
			{
				joystick_rotator stick = Obj("Joystick" + i, root).AddComponent<joystick_rotator>();
				Fill(stick);
				// This needs the Fill just above, which creates the FingerHitPoint object as a
				// child of the joystick while the field is empty. The offset (3,0,4) is relative
				// to that joystick.
				stick.FingerHitPoint.localPosition = new Vector3(3, 0, 4);
			}
			// Gas button N goes under its own ButtonPN_root and carries the player button sprite.
			// Arena finds both by these exact names, so renaming them breaks its seat lookup.
			GasButton("ButtonP" + i, control, i, Obj("ButtonP" + i + "_root")).AddComponent<UISprite>().spriteName = "playerButton_button";
		}
		charger.PlayerOneCAR = cars[1]; charger.PlayerTwoCAR = cars[2]; charger.PlayerTreCAR = cars[3]; charger.PlayerFouCAR = cars[4];
		// Nowhere has the same rigidbody-and-collider setup as a car and shares the car material.
		charger.Nowhere = Obj("Nowhere");
		charger.Nowhere.AddComponent<Rigidbody>();
		charger.Nowhere.AddComponent<Collider>().sharedMaterial = material;
		charger.Camera_Main_OBJ = Obj("Camera");
		charger.pushIndHUGE = 2.5f;
		return charger;
	}

	/// <summary>
	/// The mixer scene: the cars without arena parts, six sliders, a random checkbox and buttons,
	/// all sending to the Settings root.
	/// </summary>
	public static void Settings()
	{
		RC_Charger charger = Cars(false);
		GameObject root = Obj("Settings");
		Settings_Variables mixer = root.AddComponent<Settings_Variables>();
		// Settings fills the charger itself because it never sets the pause fields that Arena
		// assigns explicitly.
		Fill(charger);
		mixer.PowerSlider = Slider("Slider_Power", root, "SliderPower");
		mixer.ChargeSpeedSlider = Slider("Slider_ChargeSpeed", root, "SliderChargeSpeed");
		mixer.FrictionSlider = Slider("Slider_Friction", root, "SliderFriction");
		mixer.BouncinessSlider = Slider("Slider_Bounciness", root, "SliderBounciness");
		mixer.PhysFricSlider = Slider("Slider_PhysFric", root, "SliderPhysMatFriction");
		mixer.AutoSpinSpeedSlider = Slider("Slider_AutoSpinSpeed", root, "SliderAutoSpinSpeed");
		mixer.RandomCheckObj = Obj("Random_CheckBox");
		mixer.Random_CheckBox = mixer.RandomCheckObj.AddComponent<UICheckbox>();
		mixer.Random_CheckBox.eventReceiver = root;
		mixer.Random_CheckBox.functionName = "random_check";
		Button("Button_SpinMode", root, "SpinModeButton");
		// Sends Buy_MixerSet1, Buy_MixerSet2 and Buy_MixerSet3.
		for (int i = 1; i <= 3; i++) Button("Button_MixerSet" + i, root, "Buy_MixerSet" + i);
		Button("Button_Reset", root, "ResetToDefault");
		Button("Button_Back", root, "SaveValues_and_Exit");
		Fill(mixer);
	}

	public static void LevelSelect()
	{
		GameObject root = Obj("LevelSelect");
		LevelSelect_Events select = root.AddComponent<LevelSelect_Events>();
		// Names run from lvl01_button to lvl24_button. The two-digit format matters because
		// lvl_button reads its level number from characters 3 and 4 of the name.
		for (int i = 1; i <= 24; i++) Obj("lvl" + i.ToString("00") + "_button").AddComponent<lvl_button>().LevelSelect_Events_script = select;
		// The select-all button also carries the label that the script keeps in
		// Select_Button_Label.
		select.Select_Button_Label = Button("Button_SelectAll", root, "SelectAllNone").AddComponent<UILabel>();
		select.SecretNote_root = Button("SecretNote", root, "HideSecretNote");
		Button("Button_Back", root, "BackToMainMenu");
		Fill(select);
		Achievement(null);
	}

	public static void Lobby()
	{
		// Game_stats keeps itself alive across loads, and this lobby is the only builder that
		// creates it.
		Obj("Game_stats", null, "Game_stats").AddComponent<Game_stats>();
		// Score_NGUI parents the four star roots. Game_stats.Back_to_MainMenu destroys it by this
		// name.
		GameObject score = Obj("Score_NGUI");
		score.AddComponent<immortal_scoreUI>();
		GameObject root = Obj("PreGame");
		pgame_events lobby = root.AddComponent<pgame_events>();
		// Each seat button sends PlayerN_Push to the lobby root and carries the sprite the script
		// keeps for that player.
		lobby.p1_button_sprite = Button("Seat1", root, "Player1_Push").AddComponent<UISprite>();
		lobby.p1_button_sprite.spriteName = "playerButton_button";
		lobby.p2_button_sprite = Button("Seat2", root, "Player2_Push").AddComponent<UISprite>();
		lobby.p2_button_sprite.spriteName = "playerButton_button";
		lobby.p3_button_sprite = Button("Seat3", root, "Player3_Push").AddComponent<UISprite>();
		lobby.p3_button_sprite.spriteName = "playerButton_button";
		lobby.p4_button_sprite = Button("Seat4", root, "Player4_Push").AddComponent<UISprite>();
		lobby.p4_button_sprite.spriteName = "playerButton_button";
		lobby.p1_star_root = Obj("p1_star_root", score);
		lobby.p2_star_root = Obj("p2_star_root", score);
		lobby.p3_star_root = Obj("p3_star_root", score);
		lobby.p4_star_root = Obj("p4_star_root", score);
		lobby.root_start = Button("Button_Start", root, "StartTheGame");
		// The start button and the bots question both begin at local y -2500. The three question
		// buttons are children of the question root, so they move with it.
		lobby.root_start.transform.localPosition = new Vector3(0, -2500, 0);
		lobby.bots_question_root = Obj("RobotsQuestion");
		lobby.bots_question_root.transform.localPosition = new Vector3(0, -2500, 0);
		Button("Button_Robots", root, "Goto_RealGame_withBots", lobby.bots_question_root);
		Button("Button_Alone", root, "alone_button", lobby.bots_question_root);
		Button("Button_Cancel", root, "hide_the_question", lobby.bots_question_root);
		Button("Button_Quit", root, "QuitIt");
		Fill(lobby);
		// This is the only caller that gives the achievement popup a lobby script.
		Achievement(lobby);
	}

	/// <summary>Every level_N: the cars, goals, kill zone, lights, seats and pause buttons.</summary>
	public static void Arena()
	{
		// Cars must come first, because the GameObject.Find calls below look up the gas buttons
		// and roots it creates.
		RC_Charger charger = Cars(true);
		GameObject control = charger.gameObject;
		// Substring(6) drops the six-character level_ prefix, so level_12 shows as "Level 12" and
		// below parses to 12.
		Obj("LevelMidPoint", null, "LevelMidPoint").AddComponent<level_sensitive_data>().Level_Name_String = "Level " + Application.loadedLevelName.Substring(6);
		Fill(Obj("LevelName").AddComponent<levelName_tweens>());
		midpoint middle = Obj("midpoint", null, "midpoint").AddComponent<midpoint>();
		// Goal is tagged goalCube and carries the real goalObject. Goal2 holds a goalObject_2nd
		// that points to it.
		GameObject goal = Obj("Goal", null, "goalCube");
		goal.AddComponent<Collider>();
		goalObject_2nd second = Obj("Goal2").AddComponent<goalObject_2nd>();
		second.RealGoal = goal.AddComponent<goalObject>();
		second.gameObject.AddComponent<Collider>();
		for (int i = 1; i <= 2; i++)
		{
			// Two winner labels and two backgrounds, each tagged with its own name, such as
			// WinnerLabel1 and WinnerBG1.
			Obj("WinnerLabel" + i, null, "WinnerLabel" + i).AddComponent<UILabel>();
			Obj("WinnerBG" + i, null, "WinnerBG" + i).AddComponent<UISprite>();
		}
		checkAIstates seats = Obj("AIstates").AddComponent<checkAIstates>();
		seats.ButtonP1 = GameObject.Find("ButtonP1"); seats.ButtonP2 = GameObject.Find("ButtonP2");
		seats.ButtonP3 = GameObject.Find("ButtonP3"); seats.ButtonP4 = GameObject.Find("ButtonP4");
		seats.ButtonP1_root = GameObject.Find("ButtonP1_root"); seats.ButtonP2_root = GameObject.Find("ButtonP2_root");
		seats.ButtonP3_root = GameObject.Find("ButtonP3_root"); seats.ButtonP4_root = GameObject.Find("ButtonP4_root");
		seats.p1_button_sprite = seats.ButtonP1.GetComponent<UISprite>(); seats.p2_button_sprite = seats.ButtonP2.GetComponent<UISprite>();
		seats.p3_button_sprite = seats.ButtonP3.GetComponent<UISprite>(); seats.p4_button_sprite = seats.ButtonP4.GetComponent<UISprite>();
		Fill(seats);
		GameObject fall = Obj("KillZone");
		fall.AddComponent<Collider>();
		// The kill zone is given the midpoint and seat scripts built above.
		killzone_object zone = fall.AddComponent<killzone_object>();
		zone.midpoint_script = middle;
		zone.checkAIstates_script = seats;
		int level = int.Parse(Application.loadedLevelName.Substring(6));
		// Only level 12 uses StartLights on 0_START_LIGHTS. Every other level gets
		// StartLights_NGUI.
		if (level == 12) Fill(Obj("0_START_LIGHTS").AddComponent<StartLights>());
		else Fill(Obj("StartLights").AddComponent<StartLights_NGUI>());
		Obj("SP_shuffler").AddComponent<SP_shuffler_script>();
		charger.PauseBG = Obj("PauseBG");
		charger.PauseBG.AddComponent<UISprite>().spriteName = "pause_bg";
		// Every pause button sends to the remote control object. The invisible pause button and
		// Resume both send PauseResumeGame.
		charger.PauseInviButton = Button("Button_Pause", control, "PauseResumeGame");
		charger.PauseButtons = Obj("PauseButtons");
		Button("Button_Resume", control, "PauseResumeGame", charger.PauseButtons);
		Button("Button_Skip", control, "PRG_SkipIt", charger.PauseButtons);
		Button("Button_Quit", control, "PRG_Quit", charger.PauseButtons);
		// Filled last, after the pause fields are set, so those assignments are kept.
		Fill(charger);
		GameObject back = Obj("BackButton");
		back.AddComponent<GUITexture>();
		back.AddComponent<btn_backtoMainMenu>();
		Achievement(null);
		// Pieces adds level-specific objects only for levels 1 to 11. Every other level gets just
		// the start corner.
		Pieces(level, second.RealGoal);
	}

	static GameObject Prefab(string name)
	{
		// Returns a parentless blank object passed through Host.Asset. Fill uses this for fields
		// whose names contain prefab.
		return Host.Asset(new GameObject(name));
	}

	/// <summary>A coloured model: the renderer that the diamond's paint messages colour.</summary>
	static GameObject Model(string name, GameObject parent)
	{
		GameObject model = Obj(name, parent);
		model.AddComponent<Renderer>();
		model.AddComponent<Diamond_Paint>();
		return model;
	}

	/// <summary>
	/// box_viz and both painted models are children of the prefab, so they belong to the returned
	/// asset.
	/// </summary>
	public static GameObject DiamondPrefab()
	{
		GameObject prefab = new GameObject("Diamond");
		Diamond_Single diamond = prefab.AddComponent<Diamond_Single>();
		diamond.box_viz = Obj("box_viz", prefab);
		diamond.diamond_fbx = Model("diamond_fbx", prefab);
		diamond.box_fbx = Model("box_fbx", prefab);
		return Host.Asset(prefab);
	}

	/// <summary>The box's visible mesh, whose vertex colours the boxes paint.</summary>
	static GameObject Mesh(Component box)
	{
		MeshFilter filter = Obj("box_viz_fbx", box.gameObject).AddComponent<MeshFilter>();
		// Three default vertices, all at the origin.
		filter.sharedMesh = new Mesh { vertices = new Vector3[3] };
		return filter.gameObject;
	}

	/// <summary>
	/// Places a body in world space with a collider but no rigidbody; Driven adds the rigidbody on
	/// top.
	/// </summary>
	static GameObject Body(string name, Vector3 position)
	{
		GameObject body = Obj(name);
		body.transform.position = position;
		body.AddComponent<Collider>();
		return body;
	}

	/// <summary>A mine or bomb: a body that blasts, spawning the flash prefab, when touched.</summary>
	static GameObject Blast(string name, Vector3 position, Transform flash)
	{
		GameObject body = Body(name, position);
		body.AddComponent<EXPLOSION>().prefab = flash;
		return body;
	}

	/// <summary>
	/// Each call builds its own Flash prefab and its own bomb. Levels 5 and 6 each call it once.
	/// </summary>
	static GameObject BombPrefab()
	{
		return Host.Asset(Blast("Bomb", Vector3.zero, Prefab("Flash").transform));
	}

	static GameObject MazeWall(string name, bool horizontal)
	{
		GameObject wall = new GameObject(name);
		BreackableBoxMAZE box = wall.AddComponent<BreackableBoxMAZE>();
		// Horizontal is true for WallHorzBreakable and false for WallVertBreakable.
		box.Horizontal = horizontal;
		box.box_viz_fbx = Mesh(box);
		box.StartColor = new Color(0, 0, 1);
		box.newColor = new Color(1, 0, 0);
		// Fill runs after the mesh and colours are set, so it only fills what is still empty
		// before the wall goes to Host.Asset.
		Fill(box);
		return Host.Asset(wall);
	}

	/// <summary>What each level holds beside the arena.</summary>
	static void Pieces(int level, goalObject goal)
	{
		GameObject corner = Obj("StartCorner");
		// Every level gets this corner at (-35,0,-25). The grid, maze and bomb scripts of levels
		// 1, 2, 4, 5 and 6 take it as StartCorner.
		corner.transform.position = new Vector3(-35, 0, -25);
		if (level == 1)
		{
			Diamond_Main grid = Obj("Diamonds").AddComponent<Diamond_Main>();
			grid.DiamondPrefab = DiamondPrefab(); grid.StartCorner = corner; grid.RealGoal = goal;
		}
		if (level == 2)
		{
			MAZEGENER maze = Obj("Maze").AddComponent<MAZEGENER>();
			maze.StartCorner = corner; maze.RealGoal = goal;
			maze.WallVertPrefab = Prefab("WallVert"); maze.WallHorzPrefab = Prefab("WallHorz"); maze.WallCornerPrefab = Prefab("WallCorner");
			maze.WallVertBreackable = MazeWall("WallVertBreakable", false); maze.WallHorzBreackable = MazeWall("WallHorzBreakable", true);
		}
		if (level == 3)
		{
			// One Flash prefab is shared by both mines.
			Transform flash = Prefab("Flash").transform;
			for (int i = 1; i <= 2; i++)
			{
				// Box i sits at x = -10i with health i, so Box1 is at -10 with 1 and Box2 at -20
				// with 2. Mines land at x = 30i - 45, that is -15 and 15, both at z -15.
				BreackableBox box = Body("Box" + i, new Vector3(-10 * i, 0, 0)).AddComponent<BreackableBox>();
				box.BoxHealth = i; box.box_viz_fbx = Mesh(box); box.StartColor = new Color(0, 0, 1); box.newColor = new Color(1, 0, 0);
				Fill(box);
				Blast("Mine" + i, new Vector3(30 * i - 45, 0, -15), flash);
			}
			Collision_Tween skull = Body("Skull", new Vector3(0, 0, -10)).AddComponent<Collision_Tween>();
			// The skull is immortal and gets only a new colour, with no start colour set.
			skull.immortal = true; skull.box_viz_fbx = Mesh(skull); skull.newColor = new Color(1, 0, 0);
			Fill(skull);
			Obj("Shortlived").AddComponent<deathWish>();
		}
		if (level == 4)
		{
			Diamond_Main_Cross cross = Obj("Diamonds").AddComponent<Diamond_Main_Cross>();
			cross.DiamondPrefab = DiamondPrefab(); cross.StartCorner = corner; cross.RealGoal = goal;
		}
		if (level == 5)
		{
			Diamond_Main_Bomb bombs = Obj("Bombs").AddComponent<Diamond_Main_Bomb>();
			bombs.BombPrefab = BombPrefab(); bombs.StartCorner = corner; bombs.RealGoal = goal;
		}
		if (level == 6)
		{
			// Levels 5 and 6 both name their object Bombs but use different scripts.
			Diamond_Main_FOREVERALONE alone = Obj("Bombs").AddComponent<Diamond_Main_FOREVERALONE>();
			alone.BombPrefab = BombPrefab(); alone.StartCorner = corner; alone.RealGoal = goal;
		}
		if (level == 7)
		{
			Flipper flipper = Obj("Flipper").AddComponent<Flipper>();
			flipper.GoalRoot_OBJ = Obj("FlipperRoot"); flipper.FlipAmount = 90; flipper.FlipTime = 1;
			// The flip zone's trigger holds a reference back to this flipper.
			Body("FlipZone", Vector3.zero).AddComponent<Flipper_trigger>().Flipper_script = flipper;
		}
		if (level == 8)
		{
			RunningGoal running = Obj("RunningGoal").AddComponent<RunningGoal>();
			// The running goal is given the shared Goal object as its root.
			running.GoalRoot_OBJ = goal.gameObject;
			Body("RunZone", new Vector3(0, 0, -10)).AddComponent<RunningGoal_Trigger>().RunningGoal_script = running;
		}
		if (level == 9)
		{
			RunningGoal_infinity endless = Obj("RunningGoal").AddComponent<RunningGoal_infinity>();
			endless.GoalRoot_OBJ = goal.gameObject; endless.goalState = 1;
			// Fill must run before the array below, because it creates the six GoalPosition
			// objects whose positions are set next.
			Fill(endless);
			GameObject[] positions = { endless.GoalPosition1, endless.GoalPosition2, endless.GoalPosition3, endless.GoalPosition4, endless.GoalPosition5, endless.GoalPosition6 };
			for (int i = 1; i <= 6; i++)
			{
				// x = 10i - 35 and z alternates by parity: position 1 at (-25,0,-20), 2 at
				// (-15,0,20), up to 6 at (25,0,20). Each trigger body sits on its position with
				// TriggerNumb i.
				positions[i - 1].transform.position = new Vector3(i * 10 - 35, 0, i % 2 == 0 ? 20 : -20);
				RunningGoal_Trigger_Infinity zone = Body("RunZone" + i, positions[i - 1].transform.position).AddComponent<RunningGoal_Trigger_Infinity>();
				zone.RunningGoal_script = endless; zone.TriggerNumb = i;
			}
		}
		if (level == 10)
		{
			Blocker_A1 blocker = Obj("Blocker").AddComponent<Blocker_A1>();
			blocker.locationB = Obj("BlockerB").transform;
			blocker.locationB.localPosition = new Vector3(0, 0, 10);
			GameObject balls = Body("Balls", new Vector3(-10, 0, 0)), boulder = Body("Boulder", new Vector3(10, 0, 0));
			balls.AddComponent<Rigidbody>();
			balls.AddComponent<Gravit1_pallomeri>();
			boulder.AddComponent<Rigidbody>();
			boulder.AddComponent<Gravit2_Indiana>();
		}
		if (level == 11)
		{
			for (int i = 1; i <= 2; i++)
			{
				Electrode_tween electrode = Obj("Electrode" + i).AddComponent<Electrode_tween>();
				// Only Electrode1 has Rotate_CCW set. Both use Rotate_time 4.
				electrode.Rotate_time = 4; electrode.Rotate_CCW = i == 1;
			}
			PentaGear_Ignorecolliders gear = Body("PentaGear", Vector3.zero).AddComponent<PentaGear_Ignorecolliders>();
			GameObject[] walls = new GameObject[6];
			// Six walls along z 8 at x -8, -5, -2, 1, 4 and 7, assigned in order to IgnoreThis1
			// through IgnoreThis6.
			for (int i = 0; i < 6; i++) walls[i] = Body("GearWall" + (i + 1), new Vector3(i * 3 - 8, 0, 8));
			gear.IgnoreThis1 = walls[0]; gear.IgnoreThis2 = walls[1]; gear.IgnoreThis3 = walls[2];
			gear.IgnoreThis4 = walls[3]; gear.IgnoreThis5 = walls[4]; gear.IgnoreThis6 = walls[5];
		}
	}

	public static void Score()
	{
		Obj("ScoreEvents").AddComponent<score_automated_events>();
		Obj("PlayMaker_Autoevents").AddComponent<PlayMakerFSM>();
		GameObject next = Obj("NextButton");
		next.AddComponent<GUITexture>();
		next.AddComponent<pgame_nextbutton>();
	}

	/// <summary>
	/// place picks the star sprite, place_1 to place_4. The four player colours and the white star
	/// colours are the same for every place.
	/// </summary>
	static GameObject WinPrefab(int place)
	{
		GameObject win = new GameObject("Win" + place);
		star_corner star = win.AddComponent<star_corner>();
		star.RayBackground = Obj("RayBackground", win);
		star.ray_texture = star.RayBackground.AddComponent<UISprite>();
		star.ray_texture.spriteName = "rays";
		star.StarRoot = Obj("StarRoot", win);
		star.star_texture = star.StarRoot.AddComponent<UISprite>();
		star.star_texture.spriteName = "place_" + place;
		star.Color1 = new Color(1, 0, 0); star.Color2 = new Color(0, 0, 1); star.Color3 = new Color(0, 1, 0); star.Color4 = new Color(1, 1, 0);
		star.Color1_star = star.Color2_star = star.Color3_star = star.Color4_star = new Color(1, 1, 1);
		return Host.Asset(win);
	}

	public static void TrueWin()
	{
		GameObject root = Obj("TrueWin");
		truewin_events results = root.AddComponent<truewin_events>();
		results.Money_label = Label("money_numb_label");
		results.Total_money_label = Label("money_total_numb_label");
		// Slot 0 is null so that wins[i] is the prefab for place i. Every P1 to P4 visualiser gets
		// all four.
		GameObject[] wins = { null, WinPrefab(1), WinPrefab(2), WinPrefab(3), WinPrefab(4) };
		for (int i = 1; i <= 4; i++)
		{
			playerwinviz viz = Obj("P" + i + "_statevis").AddComponent<playerwinviz>();
			viz.Win1_prefab = wins[1]; viz.Win2_prefab = wins[2]; viz.Win3_prefab = wins[3]; viz.Win4_prefab = wins[4];
		}
		results.InviEscButton = Button("Button_Back", root, "Back_to_MainMenu");
		Fill(results);
		Achievement(null);
	}

	public static void Credits()
	{
		GameObject root = Obj("Credits");
		root.AddComponent<credits_events>();
		root.AddComponent<credits_scene_events>();
		Button("Button_Back", root, "back_to_other");
	}

	/// <summary>A button whose press sends pN_gas and whose release sends pN_gas_stop to target.</summary>
	static GameObject GasButton(string name, GameObject target, int player, GameObject parent = null)
	{
		GameObject button = Button(name, target, "p" + player + "_gas", parent, UIButtonMessage.Trigger.OnPress);
		// Adds a second UIButtonMessage on the same object, since each message has only one
		// trigger.
		Message(button, target, "p" + player + "_gas_stop", UIButtonMessage.Trigger.OnRelease);
		return button;
	}

	static GameObject Driven(string name, Vector3 position)
	{
		GameObject body = Body(name, position);
		body.AddComponent<Rigidbody>();
		return body;
	}

	/// <summary>The older and test controllers, which no scene of the game loads any more.</summary>
	public static void OldControls()
	{
		GameObject control = Obj("!RemoteControl", null, "RemoteControl");
		RemoteControlScript remote = control.AddComponent<RemoteControlScript>();
		// The old cars stand at the same four corners as the arena cars, each with a rigidbody.
		remote.PlayerOneCAR = Driven("OldCar1", new Vector3(-20, 0, -20)); remote.PlayerTwoCAR = Driven("OldCar2", new Vector3(20, 0, -20));
		remote.PlayerTreCAR = Driven("OldCar3", new Vector3(-20, 0, 20)); remote.PlayerFouCAR = Driven("OldCar4", new Vector3(20, 0, 20));
		StartLights_OLD lamps = Obj("0_START_LIGHTS").AddComponent<StartLights_OLD>();
		lamps.Charger = false;
		Fill(lamps);
		GameObject coins = Obj("Kolikko");
		// The coin is a driven body at (0,0,40) held by RC_Kolikko.
		coins.AddComponent<RC_Kolikko>().Kolikko = Driven("Coin", new Vector3(0, 0, 40));
		for (int i = 1; i <= 4; i++)
		{
			GasButton("OldP" + i, control, i);
			// Each player gets two parentless gas buttons, one sending to the remote control and
			// one to the coin object.
			GasButton("CoinP" + i, coins, i);
		}
		// Four driven bodies at x -40, spaced 10 apart along z from 0 to 30, each carrying one
		// controller script.
		Driven("Spinner", new Vector3(-40, 0, 0)).AddComponent<c>();
		Driven("Control", new Vector3(-40, 0, 10)).AddComponent<ControlScript>();
		Driven("Turner", new Vector3(-40, 0, 20)).AddComponent<ControlScript1>();
		Driven("Ninja", new Vector3(-40, 0, 30)).AddComponent<Ninja_spinner_control>();
		Obj("Selection").AddComponent<PlayerSelection>();
		GameObject start = Obj("StartButton");
		start.AddComponent<GUITexture>();
		start.AddComponent<start_game_menu>();
	}
}
