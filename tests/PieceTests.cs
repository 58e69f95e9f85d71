using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DiamondAndMazeTests : Game
{
	static GameObject Prefab(string name, params string[] parts)
	{
		GameObject prefab = new GameObject(name);
		foreach (string part in parts) Scenes.Obj(part, prefab);
		return Host.Asset(prefab);
	}

	static GameObject DiamondPrefab()
	{
		GameObject prefab = Prefab("Diamond", "box_viz", "diamond_fbx", "box_fbx");
		Diamond_Single diamond = prefab.AddComponent<Diamond_Single>();
		Scenes.Fill(diamond);
		return prefab;
	}

	static int SameColourGroup(float[,] colours, int x, int y)
	{
		float colour = colours[x, y];
		HashSet<(int, int)> seen = new HashSet<(int, int)>();
		Stack<(int, int)> open = new Stack<(int, int)>(new[] { (x, y) });
		while (open.Count > 0)
		{
			var (cx, cy) = open.Pop();
			if (colours[cx, cy] != colour || !seen.Add((cx, cy))) continue;
			open.Push((cx + 1, cy)); open.Push((cx - 1, cy)); open.Push((cx, cy + 1)); open.Push((cx, cy - 1));
		}
		return seen.Count;
	}

	[Fact]
	public void AHitSmashesADiamondAndChainsItsColourForThatPlayer()
	{
		GameObject prefab = DiamondPrefab();
		Diamond_Main grid = Place<Diamond_Main>("Diamonds", m => { m.DiamondPrefab = prefab; m.StartCorner = Scenes.Obj("StartCorner"); });
		Host.Frame();
		Assert.Equal(92, Host.Objects.Count(g => g.name == "Diamond(Clone)"));
		Assert.Equal(new Vector3(5.1f, 0, 10.2f), grid.DiamondObject[1, 2].transform.position);
		Assert.Equal(0, grid.DiamondColor[6, 4] + grid.DiamondColor[7, 5]);
		Assert.All(Enumerable.Range(1, 12).SelectMany(x => Enumerable.Range(1, 8).Select(y => grid.DiamondColor[x, y])).Where(c => c != 0), c => Assert.InRange(c, 1, 5));
		var (x, y) = Enumerable.Range(1, 12).SelectMany(i => Enumerable.Range(1, 8).Select(j => (i, j)))
			.First(c => grid.DiamondColor[c.i, c.j] != 0 && SameColourGroup(grid.DiamondColor, c.i, c.j) > 2);
		int group = SameColourGroup(grid.DiamondColor, x, y);
		GameObject player = Scenes.Obj("Player2");
		Host.Collide(grid.DiamondObject[x, y], player, 2.9f);
		Assert.Equal(0, grid.diamonds_destroyed);
		Host.Collide(grid.DiamondObject[x, y], player, 3);
		Assert.Equal(group, grid.points_pl2);
		Assert.Equal(group, grid.diamonds_destroyed);
		Assert.True(Played("diamond_expl"));
		Wait(2.1f);
		Assert.Equal(92 - group, Host.Objects.Count(g => g.name == "Diamond(Clone)"));
	}

	[Fact]
	public void TheCrossAndBombLayoutsFillOnlyTheirCells()
	{
		GameObject bomb = Prefab("Bomb");
		Diamond_Main_Cross cross = Place<Diamond_Main_Cross>("Cross", m => { m.DiamondPrefab = DiamondPrefab(); m.StartCorner = Scenes.Obj("StartCorner"); });
		Diamond_Main_Bomb bombs = Place<Diamond_Main_Bomb>("Bombs", m => { m.BombPrefab = bomb; m.StartCorner = Scenes.Obj("BombCorner"); });
		Diamond_Main_FOREVERALONE alone = Place<Diamond_Main_FOREVERALONE>("Alone", m => { m.BombPrefab = bomb; m.StartCorner = Scenes.Obj("AloneCorner"); m.StartCorner.transform.position = new Vector3(1000, 0, 0); });
		Random.seed = 4;
		Host.Frame();
		Assert.Equal(204, Host.Objects.Count(g => g.name == "Diamond(Clone)"));
		Assert.Equal(0, cross.DiamondColor[7, 7]);
		Assert.NotEqual(0, cross.DiamondColor[8, 1]);
		Assert.Equal(0, bombs.DiamondColor[4, 4] + bombs.DiamondColor[1, 1] + bombs.DiamondColor[11, 7]);
		Assert.Equal(50, Enumerable.Range(1, 11).Sum(x => Enumerable.Range(1, 7).Count(y => bombs.DiamondColor[x, y] != 0)));
		List<Vector3> placed = Host.Objects.Where(g => g.name == "Bomb(Clone)").Select(g => g.transform.position).ToList();
		Assert.Contains(placed, p => p.x < 500);
		Assert.Contains(placed, p => p.x > 500);
		foreach (Vector3 p in placed.Where(p => p.x < 500))
			Assert.NotEqual(0, bombs.DiamondColor[Mathf.RoundToInt(p.x / 6.4f), Mathf.RoundToInt(p.z / 6.45f)]);
		Assert.All(placed.Where(p => p.x > 500).GroupBy(p => p.x), column => Assert.Equal(4, column.Count()));
		Assert.True(alone.RandomLevel >= 1 && alone.RandomLevel <= 3);
	}

	[Fact]
	public void TheMazeOpensEveryRoomJoinsTheFarCornerAndPlacesWallsAsItsModeSays()
	{
		HashSet<float> modes = new HashSet<float>();
		for (int seed = 0; modes.Count < 3 && seed < 50; seed++)
		{
			Host.Reset();
			Random.seed = seed;
			MAZEGENER maze = Place<MAZEGENER>("Maze", m =>
			{
				m.StartCorner = Scenes.Obj("StartCorner");
				m.WallVertPrefab = Prefab("Vert"); m.WallHorzPrefab = Prefab("Horz"); m.WallCornerPrefab = Prefab("Corner");
				m.WallVertBreackable = Prefab("VertB"); m.WallHorzBreackable = Prefab("HorzB");
			});
			Host.Frame();
			modes.Add(maze.MazeMode);
			Vector4[] rooms = Enumerable.Range(1, 6).SelectMany(x => Enumerable.Range(1, 4).Select(y => maze.roomNumber[x, y])).ToArray();
			Assert.NotEqual(new Vector4(0, 0, 0, 0), maze.roomNumber[1, 1]);
			Assert.NotEqual(new Vector4(0, 0, 0, 0), maze.roomNumber[6, 4]);
			int Count(string name) { return Host.Objects.Count(g => g.name == name + "(Clone)"); }
			Assert.Equal(15, Count("Corner"));
			if (maze.MazeMode == 1)
				Assert.Equal(new[] { rooms.Count(r => r.y == 0), rooms.Count(r => r.x == 0), 0 }, new[] { Count("Vert"), Count("Horz"), Count("VertB") + Count("HorzB") });
			if (maze.MazeMode == 2)
				Assert.Equal(new[] { rooms.Count(r => r.y == 0), rooms.Count(r => r.y == 1), rooms.Count(r => r.x == 0), rooms.Count(r => r.x == 1) }, new[] { Count("Vert"), Count("VertB"), Count("Horz"), Count("HorzB") });
			if (maze.MazeMode == 3)
				Assert.Equal(new[] { 4, 20, 6, 18 }, new[] { Count("Vert"), Count("VertB"), Count("Horz"), Count("HorzB") });
		}
		Assert.Equal(3, modes.Count);
		NoErrors();
	}
}

public class BoxTests : Game
{
	static MeshFilter Mesh(Component box)
	{
		MeshFilter filter = Scenes.Obj("box_viz_fbx", box.gameObject).AddComponent<MeshFilter>();
		filter.sharedMesh = new Mesh { vertices = new Vector3[3] };
		return filter;
	}

	[Fact]
	public void BoxesWearDownUnderPlayerHitsAndBreak()
	{
		GameObject player = Scenes.Obj("Player3");
		BreackableBox box = Place<BreackableBox>("Box", b => { b.BoxHealth = 1; b.box_viz_fbx = Mesh(b).gameObject; b.StartColor = new Color(0, 0, 1); b.newColor = new Color(1, 0, 0); Scenes.Fill(b); });
		Host.Frame();
		Assert.Equal(new Color(0, 0, 1), box.box_viz_fbx.GetComponent<MeshFilter>().mesh.colors[2]);
		Host.Collide(box.gameObject, Scenes.Obj("Rock"), 9);
		Host.Collide(box.gameObject, player, 1.9f);
		Assert.Equal(1, box.BoxHealth);
		Host.Collide(box.gameObject, player, 2);
		Assert.Equal(0, box.BoxHealth);
		Host.Collide(box.gameObject, player, 2);
		Assert.Equal(new Color(1, 0, 0), box.box_viz_fbx.GetComponent<MeshFilter>().mesh.colors[0]);
		Wait(2.4f);
		Assert.NotNull(Find("Box"));
		Wait(0.2f);
		Assert.Null(Find("Box"));

		BreackableBoxMAZE wall = Place<BreackableBoxMAZE>("Wall", b => { b.box_viz_fbx = Mesh(b).gameObject; Scenes.Fill(b); });
		BreackableBoxMAZE stone = Place<BreackableBoxMAZE>("Stone", b => { b.immortal = true; b.box_viz_fbx = Mesh(b).gameObject; Scenes.Fill(b); });
		Host.Frame();
		Host.Collide(wall.gameObject, player, 1);
		Host.Collide(stone.gameObject, player, 9);
		Wait(2.6f);
		Assert.Null(Find("Wall"));
		Assert.NotNull(Find("Stone"));
		Assert.Equal(3, AudioController.Played.Count(s => s == "breakout"));

		Collision_Tween skull = Place<Collision_Tween>("Skull", b => { b.immortal = true; b.box_viz_fbx = Mesh(b).gameObject; Scenes.Fill(b); });
		Host.Collide(skull.gameObject, player, 2.9f);
		Assert.Equal(0, skull.BoxHealth);
		Host.Collide(skull.gameObject, player, 3);
		Host.Collide(skull.gameObject, player, 3);
		Wait(3);
		Assert.Equal(-2, skull.BoxHealth);
		Assert.NotNull(Find("Skull"));
		NoErrors();
	}

	[Fact]
	public void AnExplosionPushesRigidbodiesWithinFifteenAndRemovesItself()
	{
		GameObject near = Scenes.Obj("Near"), far = Scenes.Obj("Far");
		near.transform.position = new Vector3(5, 0, 0);
		far.transform.position = new Vector3(20, 0, 0);
		foreach (GameObject g in new[] { near, far }) { g.AddComponent<Rigidbody>(); g.AddComponent<Collider>(); }
		Transform flash = Host.Asset(new GameObject("Flash")).transform;
		EXPLOSION touched = Place<EXPLOSION>("Mine", e => e.prefab = flash);
		Host.Collide(touched.gameObject, Scenes.Obj("Crate"), 1);
		Host.Frame();
		Assert.True(near.GetComponent<Rigidbody>().velocity.x > 0);
		Assert.Equal(Vector3.zero, far.GetComponent<Rigidbody>().velocity);
		Assert.Null(Find("Mine"));
		Assert.NotNull(Find("Flash(Clone)"));
		Place<EXPLOSION>("Mine2", e => e.prefab = flash);
		Host.Key("e");
		Assert.Null(Find("Mine2"));
		Place<deathWish>("Shortlived");
		Host.Frame();
		Assert.Null(Find("Shortlived"));
	}
}

public class MovingPieceTests : Game
{
	static GameObject Car(string name, string tag = "player")
	{
		GameObject car = Scenes.Obj(name, null, tag);
		car.AddComponent<Rigidbody>();
		return car;
	}

	[Fact]
	public void AFlipperSwingsOutAndBackOnceAtATime()
	{
		GameObject root = Scenes.Obj("FlipperRoot");
		Flipper flipper = Place<Flipper>("Flipper", f => { f.GoalRoot_OBJ = root; f.FlipAmount = 90; f.FlipTime = 1; });
		Flipper_trigger zone = Place<Flipper_trigger>("FlipZone", t => t.Flipper_script = flipper);
		Host.Frame();
		Host.Trigger(zone.gameObject, Car("Crate", "Untagged"));
		Assert.False(flipper.OnTheRun);
		Host.Trigger(zone.gameObject, Car("Player1"));
		Host.Trigger(zone.gameObject, Car("Player2"));
		Assert.Single(AudioController.Played, "pinball");
		Wait(1.01f);
		Near(90, root.transform.localRotation.eulerAngles.y, 1);
		Wait(1.1f);
		Assert.False(flipper.OnTheRun);
		Near(0, Quaternion.Inverse(root.transform.localRotation).eulerAngles.y % 359.5f, 1);
	}

	[Fact]
	public void RunningGoalsRunOnceOrFollowTheirStates()
	{
		GameObject goal = Scenes.Obj("GoalRoot");
		RunningGoal running = Place<RunningGoal>("Runner", r => r.GoalRoot_OBJ = goal);
		RunningGoal_Trigger zone = Place<RunningGoal_Trigger>("RunZone", t => t.RunningGoal_script = running);
		Host.Frame();
		Host.Trigger(zone.gameObject, Car("Player4"));
		Wait(2.01f);
		Assert.Equal(new Vector3(0, 0, 17.5f), goal.transform.localPosition);
		goal.transform.localPosition = Vector3.zero;
		Host.Trigger(zone.gameObject, Car("Player3"));
		Wait(1);
		Assert.Equal(Vector3.zero, goal.transform.localPosition);

		GameObject endless = Scenes.Obj("EndlessGoal");
		RunningGoal_infinity infinity = Place<RunningGoal_infinity>("Endless", r =>
		{
			r.GoalRoot_OBJ = endless; r.goalState = 1;
			Scenes.Fill(r);
			r.GoalPosition1.transform.position = new Vector3(10, 0, 0);
			r.GoalPosition2.transform.position = new Vector3(0, 0, 10);
		});
		RunningGoal_Trigger_Infinity second = Place<RunningGoal_Trigger_Infinity>("Zone2", t => { t.RunningGoal_script = infinity; t.TriggerNumb = 2; });
		RunningGoal_Trigger_Infinity first = Place<RunningGoal_Trigger_Infinity>("Zone1", t => { t.RunningGoal_script = infinity; t.TriggerNumb = 1; });
		Host.Frame();
		Host.Trigger(second.gameObject, Car("Player1"));
		Host.Trigger(first.gameObject, Car("Player2"));
		Wait(5.01f);
		Assert.Equal(new Vector3(10, 0, 0), endless.transform.position);
		Assert.Equal(2, infinity.goalState);
		Host.Trigger(second.gameObject, Car("Player1"));
		Wait(5.01f);
		Assert.Equal(new Vector3(0, 0, 10), endless.transform.position);
	}

	[Fact]
	public void BlockersAndGravityWaitForTheControls()
	{
		RC_Charger charger = Off<RC_Charger>("!RemoteControl");
		GameObject b = Scenes.Obj("B");
		b.transform.localPosition = new Vector3(0, 0, 10);
		Blocker_A1 blocker = Place<Blocker_A1>("Blocker", x => x.locationB = b.transform);
		Gravit1_pallomeri balls = Place<Gravit1_pallomeri>("Balls");
		Gravit2_Indiana boulder = Place<Gravit2_Indiana>("Boulder");
		balls.gameObject.AddComponent<Rigidbody>();
		boulder.gameObject.AddComponent<Rigidbody>();
		Wait(6);
		Assert.Equal(Vector3.zero, blocker.transform.localPosition);
		Assert.Equal(Vector3.zero, balls.rigidbody.velocity);
		charger.startTrial = false;
		Wait(1);
		Assert.True(balls.rigidbody.velocity.x > 0 && boulder.rigidbody.velocity.z < 0);
		Assert.Equal(Vector3.zero, blocker.transform.localPosition);
		Wait(14.1f);
		Assert.Equal(new Vector3(0, 0, 10), blocker.transform.localPosition);
		NoErrors();
	}

	[Fact]
	public void ElectrodesSpinAndPentaGearsIgnoreTheirNeighbours()
	{
		Electrode_tween electrode = Place<Electrode_tween>("Electrode", e => { e.Rotate_time = 4; e.Rotate_CCW = true; });
		Host.Frame();
		Wait(1);
		Near(90, electrode.transform.localRotation.eulerAngles.y, 2);
		GameObject neighbour = Scenes.Obj("Player1"), other = Scenes.Obj("Player2");
		neighbour.AddComponent<Collider>();
		other.AddComponent<Collider>();
		Collision_Tween gear = Place<Collision_Tween>("PentaGear", g =>
		{
			g.BoxHealth = 5;
			g.gameObject.AddComponent<Collider>();
			PentaGear_Ignorecolliders ignore = g.gameObject.AddComponent<PentaGear_Ignorecolliders>();
			ignore.IgnoreThis1 = ignore.IgnoreThis2 = ignore.IgnoreThis3 = ignore.IgnoreThis4 = ignore.IgnoreThis5 = ignore.IgnoreThis6 = neighbour;
			Scenes.Fill(g);
		});
		Host.Frame();
		Host.Collide(gear.gameObject, neighbour, 5);
		Assert.Equal(5, gear.BoxHealth);
		Host.Collide(gear.gameObject, other, 5);
		Assert.Equal(4, gear.BoxHealth);
	}

	[Fact]
	public void LapsCountOnlyAfterBothSides()
	{
		LapCounter laps = Place<LapCounter>("Laps", l => l.MaxLaps = 2);
		laps.RightSideActive();
		laps.MidActive();
		laps.MidActive();
		laps.LeftSideActive();
		laps.RightSideActive();
		laps.MidActive();
		Assert.Equal(2, laps.playerlaps);
	}
}

public class PlayerPartTests : Game
{
	[Fact]
	public void CrashesSpawnPooledEffectsAndTheRightCry()
	{
		GameObject effect = Host.Asset(new GameObject("Crash"));
		dash_collider_script dash = Place<dash_collider_script>("Player1", d => { d.Crash_particles_prefab = effect; d.iAmPlayer = 2; });
		Assert.Equal(2, Host.Objects.Count(g => g.name == "Crash(Clone)" && !g.activeInHierarchy));
		Host.Frame();
		Host.Collide(dash.gameObject, Scenes.Obj("Wall"), 0.5f);
		Assert.Empty(AudioController.Played);
		Host.Collide(dash.gameObject, Scenes.Obj("Player3", null, "player"), 1.5f);
		Assert.Equal(new[] { "Punch", "p2_ouh" }, AudioController.Played);
		Assert.Equal(0, Host.Objects.Count(g => g.name == "Crash(Clone)" && g.activeInHierarchy));
		Host.Collide(dash.gameObject, Scenes.Obj("Wall2"), 6);
		GameObject spawned = Host.Objects.Single(g => g.name == "Crash(Clone)" && g.activeInHierarchy);
		dash.UnspawnBall(spawned);
		dash.SpawnBall();
		Assert.True(spawned.activeInHierarchy);
		dash.SpawnBall();
		dash.SpawnBall();
		Assert.Equal(3, Host.Objects.Count(g => g.name == "Crash(Clone)"));
	}

	[Fact]
	public void HeadsParticlesArrowsAndStarsFollowTheirOwners()
	{
		GameObject root = Scenes.Obj("NEWPLAYER2");
		Player_RightHeadModel heads = null;
		Host.Build(() => { heads = Scenes.Obj("Heads", root).AddComponent<Player_RightHeadModel>(); Scenes.Fill(heads); });
		ParticleScale particles = Place<ParticleScale>("Sparks", p =>
		{
			p.particleScale = 2;
			ParticleEmitter e = p.gameObject.AddComponent<ParticleEmitter>();
			e.minSize = 0.5f; e.maxSize = 1; e.localVelocity = new Vector3(0, 3, 0); e.angularVelocity = 4;
		});
		joystick_rotator stick = Place<joystick_rotator>("Stick", s => Scenes.Fill(s));
		stick.FingerHitPoint.position = new Vector3(3, 0, 4);
		GameObject vis = Scenes.Obj("P3_statevis");
		star_corner star = Place<star_corner>("Win", s => { Scenes.Fill(s); s.Color3 = new Color(0, 1, 0); s.Color3_star = new Color(0, 0, 1); });
		star.transform.parent = vis.transform;
		Host.Frame();
		Assert.Equal(new[] { false, true, false, false }, new[] { heads.player1_head, heads.player2_head, heads.player3_head, heads.player4_head }.Select(h => h.activeInHierarchy));
		ParticleEmitter emitter = particles.particleEmitter;
		Assert.Equal(new[] { 1f, 2, 6, 8 }, new[] { emitter.minSize, emitter.maxSize, emitter.localVelocity.y, emitter.angularVelocity });
		Quaternion arrow = stick.DashArrow.localRotation;
		Assert.Equal(0, arrow.x);
		Assert.Equal(0, arrow.y);
		Assert.NotEqual(1, arrow.w);
		Assert.Equal(new Color(0, 1, 0), star.ray_texture.color);
		Assert.Equal(new Color(0, 0, 1), star.star_texture.color);
		Wait(4.1f);
		Assert.True(Played("GoalExplosion"));
		Wait(5);
		Assert.Equal(Vector3.one, star.RayBackground.transform.localScale);
	}
}
