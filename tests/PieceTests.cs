/*
 * Checks the level pieces that Round sets up: diamond grids and their chains, the cross, bomb and
 * FOREVERALONE layouts, the maze generator, breakable boxes, mines, flippers, running goals,
 * blockers, gears, lap counting and player crash effects. Most tests hit objects with Host.Collide
 * at a chosen speed, or fire Host.Trigger, then read counts of "(Clone)" objects, piece fields,
 * played sounds and the log. SameColourGroup computes the expected chain size without using the
 * game's own code, and Restart separates the rounds within one test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DiamondAndMazeTests : Game
{
	/// <summary>
	/// Flood fill over the four neighbours of (x, y). A cell joins when it has the start colour and
	/// was not seen before, so the result is the size of the connected group of that colour, start
	/// included.
	/// </summary>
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
		Round(1, 1, 1, 0, 0);
		Diamond_Main grid = Get<Diamond_Main>("Diamonds");
		Assert.Equal(92, Host.Objects.Count(g => g.name == "Diamond(Clone)"));
		// Cells sit 5.1 apart, so index (1, 2) lies 1 × 5.1 in x and 2 × 5.1 = 10.2 in z from
		// StartCorner.
		Assert.Equal(grid.StartCorner.transform.position + new Vector3(5.1f, 0, 10.2f), grid.DiamondObject[1, 2].transform.position);
		Assert.Equal(0, grid.DiamondColor[6, 4] + grid.DiamondColor[7, 5]);
		var cells = Enumerable.Range(1, 12).SelectMany(i => Enumerable.Range(1, 8).Select(j => (i, j))).Where(c => grid.DiamondColor[c.i, c.j] != 0).ToList();
		Assert.All(cells, c => Assert.InRange(grid.DiamondColor[c.i, c.j], 1, 5));
		// Each number 1–5 must map to a single diamond colour, the box must share it, and none of
		// the five may be white.
		var painted = cells.Select(c => (number: grid.DiamondColor[c.i, c.j], diamond: grid.DiamondObject_script[c.i, c.j].diamond_fbx.GetComponent<Renderer>().material.color, box: grid.DiamondObject_script[c.i, c.j].box_fbx.GetComponent<Renderer>().material.color)).ToList();
		Assert.All(painted, p => Assert.Equal(p.diamond, p.box));
		Assert.Equal(5, painted.Select(p => p.number).Distinct().Count());
		Assert.Equal(5, painted.Select(p => (p.number, p.diamond)).Distinct().Count());
		Assert.Equal(5, painted.Select(p => p.diamond).Where(c => !c.Equals(new Color(1, 1, 1))).Distinct().Count());
		NoErrors();
		// Picks a group larger than two. A hit at 2.9 does nothing, while one at 3 clears the
		// whole group and credits it to player 2.
		var (x, y) = cells.First(c => SameColourGroup(grid.DiamondColor, c.i, c.j) > 2);
		int group = SameColourGroup(grid.DiamondColor, x, y);
		GameObject player = Find("Player2");
		Host.Collide(grid.DiamondObject[x, y], player, 2.9f);
		Assert.Equal(0, grid.diamonds_destroyed);
		Host.Collide(grid.DiamondObject[x, y], player, 3);
		Assert.Equal(group, grid.points_pl2);
		Assert.Equal(group, grid.diamonds_destroyed);
		Assert.True(Played("diamond_expl"));
		Wait(2.1f);
		Assert.Equal(92 - group, Host.Objects.Count(g => g.name == "Diamond(Clone)"));
		// Hitting every cell that still reads a colour must bring the total to exactly 92 and end
		// the round.
		foreach (var (i, j) in cells)
			if (grid.DiamondColor[i, j] != 0) Host.Collide(grid.DiamondObject[i, j], player, 3);
		Assert.Equal(92, grid.diamonds_destroyed);
		Assert.Contains("ROUND ENDED!!!", Host.Log);
	}

	[Fact]
	public void TheCrossAndBombLayoutsFillOnlyTheirCells()
	{
		Round(4, 1, 1, 0, 0);
		Diamond_Main_Cross cross = Get<Diamond_Main_Cross>("Diamonds");
		Assert.Equal(204, Host.Objects.Count(g => g.name == "Diamond(Clone)"));
		Assert.Equal(0, cross.DiamondColor[7, 7]);
		Assert.NotEqual(0, cross.DiamondColor[8, 1]);
		for (int i = 1; i <= 20; i++)
			for (int j = 1; j <= 20; j++)
				if (cross.DiamondColor[i, j] != 0) Host.Collide(cross.DiamondObject[i, j], Find("Player1"), 3);
		Assert.Equal(204, cross.points_pl1);
		Assert.Contains("ROUND ENDED!!!", Host.Log);
		NoErrors();
		Restart();
		// Seed 1 fixes the bomb layout: 50 of the 11 × 7 = 77 cells are filled, with (1, 1), (4,
		// 4) and (11, 7) empty.
		Random.seed = 1;
		Round(5, 1, 1, 0, 0);
		Diamond_Main_Bomb bombs = Get<Diamond_Main_Bomb>("Bombs");
		Vector3 corner = bombs.StartCorner.transform.position;
		Assert.Equal(0, bombs.DiamondColor[4, 4] + bombs.DiamondColor[1, 1] + bombs.DiamondColor[11, 7]);
		Assert.Equal(50, Enumerable.Range(1, 11).Sum(x => Enumerable.Range(1, 7).Count(y => bombs.DiamondColor[x, y] != 0)));
		List<Vector3> placed = Host.Objects.Where(g => g.name == "Bomb(Clone)").Select(g => g.transform.position - corner).ToList();
		Assert.NotEmpty(placed);
		// Maps each bomb back to a cell with a pitch of 6.4 in x and 6.45 in z. An offset of
		// (12.8, 0, 19.35) rounds to cell (2, 3), which must be filled.
		foreach (Vector3 p in placed)
			Assert.NotEqual(0, bombs.DiamondColor[Mathf.RoundToInt(p.x / 6.4f), Mathf.RoundToInt(p.z / 6.45f)]);
		Host.Collide(Find("Bomb(Clone)"), Find("Player1"), 5);
		Host.Frame();
		// A hit at speed 5 removes one bomb within a frame.
		Assert.Equal(placed.Count - 1, Host.Objects.Count(g => g.name == "Bomb(Clone)"));
		Restart();
		Round(6, 1, 1, 0, 0);
		Diamond_Main_FOREVERALONE alone = Get<Diamond_Main_FOREVERALONE>("Bombs");
		Assert.Contains(Host.Objects, g => g.name == "Bomb(Clone)");
		// In the FOREVERALONE layout, bombs that share an x position come in columns of four.
		Assert.All(Host.Objects.Where(g => g.name == "Bomb(Clone)").GroupBy(g => g.transform.position.x), column => Assert.Equal(4, column.Count()));
		Assert.True(alone.RandomLevel >= 1 && alone.RandomLevel <= 3);
	}

	[Fact]
	public void TheMazeOpensEveryRoomJoinsTheFarCornerAndPlacesWallsAsItsModeSays()
	{
		HashSet<float> modes = new HashSet<float>();
		bool visitedAll = false;
		// Tries seeds 0–49 until all three maze modes have appeared and one seed has opened every
		// room, and fails if that never happens.
		for (int seed = 0; (modes.Count < 3 || !visitedAll) && seed < 50; seed++)
		{
			Restart();
			Random.seed = seed;
			Round(2, 1, 1, 0, 0);
			MAZEGENER maze = Get<MAZEGENER>("Maze");
			modes.Add(maze.MazeMode);
			// The 6 × 4 rooms. By the counts below, a room's x component gives its horizontal wall
			// (0 solid, 1 breakable) and its y component gives its vertical wall.
			Vector4[] rooms = Enumerable.Range(1, 6).SelectMany(x => Enumerable.Range(1, 4).Select(y => maze.roomNumber[x, y])).ToArray();
			// Both the start room (1, 1) and the far corner (6, 4) must be reached.
			Assert.NotEqual(new Vector4(0, 0, 0, 0), maze.roomNumber[1, 1]);
			Assert.NotEqual(new Vector4(0, 0, 0, 0), maze.roomNumber[6, 4]);
			int Count(string name) { return Host.Objects.Count(g => g.name == name + "(Clone)"); }
			Assert.Equal(15, Count("WallCorner"));
			if (maze.MazeMode == 1)
				Assert.Equal(new[] { rooms.Count(r => r.y == 0), rooms.Count(r => r.x == 0), 0 }, new[] { Count("WallVert"), Count("WallHorz"), Count("WallVertBreakable") + Count("WallHorzBreakable") });
			if (maze.MazeMode == 2)
				Assert.Equal(new[] { rooms.Count(r => r.y == 0), rooms.Count(r => r.y == 1), rooms.Count(r => r.x == 0), rooms.Count(r => r.x == 1) }, new[] { Count("WallVert"), Count("WallVertBreakable"), Count("WallHorz"), Count("WallHorzBreakable") });
			NoErrors();
			// Once a seed opens all 24 rooms, setting RoomCount to 23 and calling findNewPath
			// again adds another 15 WallCorner clones, making 30.
			if (!visitedAll && !rooms.Contains(new Vector4(0, 0, 0, 0)))
			{
				visitedAll = true;
				maze.RoomCount = 23;
				maze.findNewPath();
				Assert.Equal(30, Count("WallCorner"));
			}
			if (maze.MazeMode != 3) continue;
			// Mode 3 expects fixed counts: 4 + 20 vertical and 6 + 18 horizontal walls, both
			// summing to 24, the room count.
			Assert.Equal(new[] { 4, 20, 6, 18 }, new[] { Count("WallVert"), Count("WallVertBreakable"), Count("WallHorz"), Count("WallHorzBreakable") });
			BreackableBoxMAZE[] walls = Host.Objects.Where(g => g.name == "WallVertBreakable(Clone)").Select(g => g.GetComponent<BreackableBoxMAZE>()).ToArray();
			walls[1].immortal = true;
			Host.Collide(walls[0].gameObject, Find("Player1"), 1);
			Host.Collide(walls[1].gameObject, Find("Player1"), 9);
			Wait(2.6f);
			// A destroyed UnityEngine.Object converts to false. So walls[0] broke from a speed-1
			// hit, the immortal walls[1] survived a speed-9 hit, and only one breakout sound
			// played.
			Assert.False(walls[0]);
			Assert.True(walls[1]);
			Assert.Single(AudioController.Played, "breakout");
		}
		Assert.Equal(3, modes.Count);
		Assert.True(visitedAll);
	}
}

public class BoxTests : Game
{
	[Fact]
	public void BoxesWearDownUnderPlayerHitsAndBreak()
	{
		Round(3, 1, 1, 0, 0);
		GameObject player = Find("Player1");
		BreackableBox box = Get<BreackableBox>("Box1");
		Assert.Equal(new Color(0, 0, 1), box.box_viz_fbx.GetComponent<MeshFilter>().mesh.colors[2]);
		Host.Collide(box.gameObject, Scenes.Obj("Rock"), 9);
		// A player hit at 2 lowers health from 1 to 0, and the next hit turns vertex colour 0 red.
		// The box is then removed between 2.4 s and 2.6 s later.
		Host.Collide(box.gameObject, player, 1.9f);
		Assert.Equal(1, box.BoxHealth);
		Host.Collide(box.gameObject, player, 2);
		Assert.Equal(0, box.BoxHealth);
		Host.Collide(box.gameObject, player, 2);
		Assert.Equal(new Color(1, 0, 0), box.box_viz_fbx.GetComponent<MeshFilter>().mesh.colors[0]);
		Wait(2.4f);
		Assert.NotNull(Find("Box1"));
		Wait(0.2f);
		Assert.Null(Find("Box1"));
		Assert.Equal(2, AudioController.Played.Count(s => s == "breakout"));

		Collision_Tween skull = Get<Collision_Tween>("Skull");
		Host.Collide(skull.gameObject, player, 2.9f);
		// The skull drops to 0 from a hit at 2.9 and to −2 after two more at 3, yet it stays in
		// the scene.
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
		Round(3, 1, 1, 0, 0);
		Assert.Null(Find("Shortlived"));
		Rigidbody near = Find("Player1").rigidbody, far = Find("Player2").rigidbody;
		Vector3 farBefore = far.velocity;
		Host.Collide(Find("Mine1"), Scenes.Obj("Crate"), 1);
		Host.Frame();
		// The Mine1 blast pushes Player1 toward −x and −z, leaves Player2's velocity unchanged,
		// removes Mine1 and spawns a Flash. Pressing e then sets off Mine2, which pushes Player2
		// toward +x.
		Assert.True(near.velocity.x < 0 && near.velocity.z < 0);
		Assert.Equal(farBefore, far.velocity);
		Assert.Null(Find("Mine1"));
		Assert.NotNull(Find("Flash(Clone)"));
		Host.Key("e");
		Host.Frame();
		Assert.Null(Find("Mine2"));
		Assert.True(far.velocity.x > 0);
	}
}

public class MovingPieceTests : Game
{
	[Fact]
	public void AFlipperSwingsOutAndBackOnceAtATime()
	{
		Round(7, 1, 1, 0, 0);
		Flipper flipper = Get<Flipper>("Flipper");
		GameObject root = Find("FlipperRoot"), zone = Find("FlipZone");
		Host.Trigger(zone, Scenes.Obj("Crate"));
		Assert.False(flipper.OnTheRun);
		Host.Trigger(zone, Find("Player1"));
		Host.Trigger(zone, Find("Player2"));
		// A crate never starts the flipper. Player 2 enters while it runs, so only one pinball
		// sound plays.
		Assert.Single(AudioController.Played, "pinball");
		Wait(1.01f);
		Near(90, root.transform.localRotation.eulerAngles.y, 1);
		Wait(1.1f);
		Assert.False(flipper.OnTheRun);
		// The flipper swings to 90 degrees in about 1 s and returns within another 1.1 s. The %
		// 359.5 maps a reading of 359.8 to 0.3, so readings on both sides of zero pass.
		Near(0, Quaternion.Inverse(root.transform.localRotation).eulerAngles.y % 359.5f, 1);
	}

	[Fact]
	public void RunningGoalsRunOnceOrFollowTheirStates()
	{
		Round(8, 1, 1, 0, 0);
		GameObject goal = Find("Goal");
		Host.Trigger(Find("RunZone"), Find("Player2"));
		Wait(2.01f);
		// The first runner moves the goal to (0, 0, 17.5) in 2 s. After a reset, a second trigger
		// leaves the goal at the origin.
		Assert.Equal(new Vector3(0, 0, 17.5f), goal.transform.localPosition);
		goal.transform.localPosition = Vector3.zero;
		Host.Trigger(Find("RunZone"), Find("Player1"));
		Wait(1);
		Assert.Equal(Vector3.zero, goal.transform.localPosition);

		Restart();
		Round(9, 1, 1, 0, 0);
		RunningGoal_infinity infinity = Get<RunningGoal_infinity>("RunningGoal");
		goal = Find("Goal");
		Host.Trigger(Find("RunZone2"), Find("Player1"));
		Host.Trigger(Find("RunZone1"), Find("Player2"));
		Host.Trigger(Find("RunZone1"), Find("Player1"));
		Wait(5.01f);
		Assert.Equal(infinity.GoalPosition1.transform.position, goal.transform.position);
		// Zone 1 entered after zone 2 still leaves the goal at position 1 with goalState 2. Zones
		// 2–6 in turn end at position 6 with goalState back at 1.
		Assert.Equal(2, infinity.goalState);
		for (int stage = 2; stage <= 6; stage++)
		{
			Host.Trigger(Find("RunZone" + stage), Find("Player1"));
			Wait(5.01f);
		}
		Assert.Equal(infinity.GoalPosition6.transform.position, goal.transform.position);
		Assert.Equal(1, infinity.goalState);
	}

	[Fact]
	public void BlockersAndGravityWaitForTheControls()
	{
		Round(10, 1, 1, 0, 0);
		RC_Charger charger = Get<RC_Charger>("!RemoteControl");
		Blocker_A1 blocker = Get<Blocker_A1>("Blocker");
		Rigidbody balls = Find("Balls").rigidbody, boulder = Find("Boulder").rigidbody;
		Wait(6);
		Assert.Equal(Vector3.zero, blocker.transform.localPosition);
		// The blocker and balls stay still through 6 s before the controls come on. Within 1 s
		// after startTrial ends, the balls move toward +x and the boulder toward −z, and the
		// blocker reaches (0, 0, 10) about 14 s later.
		Assert.Equal(Vector3.zero, balls.velocity);
		while (charger.startTrial) Wait(0.1f);
		Wait(1);
		Assert.True(balls.velocity.x > 0 && boulder.velocity.z < 0);
		Assert.Equal(Vector3.zero, blocker.transform.localPosition);
		Wait(14.2f);
		Assert.Equal(new Vector3(0, 0, 10), blocker.transform.localPosition);
		NoErrors();
	}

	[Fact]
	public void ElectrodesSpinAndPentaGearsIgnoreTheirNeighbours()
	{
		Round(11, 1, 1, 0, 0);
		Wait(1);
		Near(90, Find("Electrode1").transform.localRotation.eulerAngles.y, 2);
		Near(270, Find("Electrode2").transform.localRotation.eulerAngles.y, 2);
		Collision_Tween gear = Find("PentaGear").AddComponent<Collision_Tween>();
		gear.BoxHealth = 5;
		Scenes.Fill(gear);
		Host.Collide(gear.gameObject, Find("GearWall1"), 5);
		Host.Collide(gear.gameObject, Find("GearWall6"), 5);
		// Hits from GearWall1 and GearWall6 at speed 5 leave health at 5, while a player hit at 5
		// takes one point.
		Assert.Equal(5, gear.BoxHealth);
		Host.Collide(gear.gameObject, Find("Player1"), 5);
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
		// With MaxLaps 2, this order of six calls, including three MidActive calls, registers two
		// laps.
		Assert.Equal(2, laps.playerlaps);
	}
}

public class PlayerPartTests : Game
{
	[Fact]
	public void CrashesSpawnPooledEffectsAndTheRightCry()
	{
		Round(1, 1, 1, 0, 0);
		dash_collider_script dash = Get<dash_collider_script>("Player2");
		int pooled = Host.Objects.Count(g => g.name == "Crash_particles(Clone)");
		Assert.Equal(0, Host.Objects.Count(g => g.name == "Crash_particles(Clone)" && g.activeInHierarchy));
		AudioController.Played.Clear();
		Host.Collide(dash.gameObject, Scenes.Obj("Wall"), 0.5f);
		// A 0.5 crash into a wall plays nothing. A 1.5 crash into the Rival object plays Punch
		// then p2_ouh but shows no particles. A 6 crash into a wall activates one particle object.
		Assert.Empty(AudioController.Played);
		Host.Collide(dash.gameObject, Scenes.Obj("Rival", null, "player"), 1.5f);
		Assert.Equal(new[] { "Punch", "p2_ouh" }, AudioController.Played);
		Assert.Equal(0, Host.Objects.Count(g => g.name == "Crash_particles(Clone)" && g.activeInHierarchy));
		Host.Collide(dash.gameObject, Scenes.Obj("Wall2"), 6);
		GameObject spawned = Host.Objects.Single(g => g.name == "Crash_particles(Clone)" && g.activeInHierarchy);
		dash.UnspawnBall(spawned);
		dash.SpawnBall();
		Assert.True(spawned.activeInHierarchy);
		dash.SpawnBall();
		dash.SpawnBall();
		// The next SpawnBall reuses the unspawned effect, and two more spawns grow the pool by
		// only one object.
		Assert.Equal(pooled + 1, Host.Objects.Count(g => g.name == "Crash_particles(Clone)"));
	}

	[Fact]
	public void HeadsParticlesAndArrowsFollowTheirOwners()
	{
		Round(1, 1, 1, 0, 0);
		Host.Collide(Find("Player1"), Scenes.Obj("Wall"), 6);
		Host.Frame();
		Player_RightHeadModel heads = Host.Objects.Single(g => g.name == "HeadModel" && g.transform.parent.name == "NEWPLAYER2").GetComponent<Player_RightHeadModel>();
		// After the crash, the HeadModel under NEWPLAYER2 shows only its second head.
		Assert.Equal(new[] { false, true, false, false }, new[] { heads.player1_head, heads.player2_head, heads.player3_head, heads.player4_head }.Select(h => h.activeInHierarchy));
		ParticleEmitter emitter = Host.Objects.Single(g => g.name == "Crash_particles(Clone)" && g.activeInHierarchy).particleEmitter;
		Assert.Equal(new[] { 1f, 2, 6 }, new[] { emitter.minSize, emitter.maxSize, emitter.localVelocity.y });
		Quaternion arrow = Get<joystick_rotator>("Joystick1").DashArrow.localRotation;
		Assert.Equal(0, arrow.x);
		Assert.Equal(0, arrow.y);
		// x = y = 0 with w ≠ 1 means the dash arrow is turned about the z axis only.
		Assert.NotEqual(1, arrow.w);
	}
}
