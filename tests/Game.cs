// Shared by every test: a clean engine with the example's scenes registered, and short helpers
// that play the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
	protected Game() { Restart(); }

	/// <summary>A clean engine with the example's scenes registered.</summary>
	protected static void Restart()
	{
		Host.Reset();
		Scenes.RegisterAll();
	}

	protected static GameObject Find(string name) { return Host.Find(name); }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	protected static void Click(string name) { Host.Click(Find(name)); }
	protected static void Wait(float seconds) { Host.Run(seconds); }
	protected static float Pref(string key) { return PlayerPrefs.GetFloat(key); }
	protected static void Pref(string key, float value) { PlayerPrefs.SetFloat(key, value); }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static bool Played(string sound) { return AudioController.Played.Contains(sound); }

	/// <summary>Seats saved as the lobby saves them, 0 empty, 1 human, 2 robot.</summary>
	protected static void Seats(params float[] states)
	{
		for (int i = 0; i < 4; i++) Pref("Player" + (i + 1) + "_AI_State_pp", states[i]);
	}

	protected static void Levels(params int[] selected)
	{
		float[] levels = new float[25];
		foreach (int level in selected) levels[level] = 1;
		PlayerPrefsX.SetFloatArray("LevelsAllowed", levels);
	}

	protected static void NoErrors() { Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors)); }

	/// <summary>The platform services that INTRO creates and that every later scene expects.</summary>
	protected static void Services()
	{
		Host.Build(() =>
		{
			Scenes.Obj("GAMECENTER", null, "GAMECENTER").AddComponent<GameCenterReceiver>();
			Scenes.Obj("IAP_COMM", null, "IAP_COMM").AddComponent<StoreReceiver>();
		});
	}

	protected static List<string> GameCentre { get { return Get<GameCenterReceiver>("GAMECENTER").Received; } }
	protected static List<string> Store { get { return Get<StoreReceiver>("IAP_COMM").Received; } }

	/// <summary>Opens a scene as the game would reach it, after the intro, and starts its objects.</summary>
	protected static void Open(string scene)
	{
		if (GameObject.Find("GAMECENTER") == null) Services();
		if (AudioController.GetCurrentMusic() == null)
		{
			AudioController.SetMusicPlaylist(new[] { "Slapstick" });
			AudioController.PlayMusicPlaylist();
		}
		Host.LoadFirst(scene);
		Host.Frame();
	}

	/// <summary>A round on one level with the given seats, entered from the lobby as the game does.</summary>
	protected static Game_stats Round(int level, params float[] seats)
	{
		Levels(level);
		Open("PRE_GAME_SCREEN");
		Seats(seats);
		Game_stats stats = Get<Game_stats>("Game_stats");
		stats.RandomizeLevel();
		Host.Frame();
		Host.Frame();
		return stats;
	}

	/// <summary>Places pieces the way a level does: the builder's fields are set before Awake.</summary>
	protected static T Place<T>(string name, Action<T> setup = null) where T : Component
	{
		T piece = null;
		Host.Build(() => { piece = Scenes.Obj(name).AddComponent<T>(); if (setup != null) setup(piece); });
		return piece;
	}

	/// <summary>A component that the pieces under test look up, its own scripts switched off.</summary>
	protected static T Off<T>(string name) where T : MonoBehaviour
	{
		T component = null;
		Host.Build(() => { component = Scenes.Obj(name).AddComponent<T>(); component.enabled = false; });
		return component;
	}

	protected static void Near(float expected, float actual, float tolerance = 0.01f) { Assert.InRange(actual, expected - tolerance, expected + tolerance); }
}
