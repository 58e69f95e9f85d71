// Shared by every test: a clean engine with the example's scenes registered, and short helpers
// that play the host's part.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
	protected Game()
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

	protected static void NoErrors() { Assert.Empty(Host.Errors); }
}
