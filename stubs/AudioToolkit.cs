// Stand-in for the audio toolkit's AudioController and AudioObject. There is no sound device:
// each play is recorded (Played) and printed.
using System.Collections.Generic;
using UnityEngine;

public class AudioObject
{
	public string audioID;
}

public class AudioController : MonoBehaviour
{
	public bool shufflePlaylist;
	static AudioController instance;
	static string[] playlist = new string[0];
	static AudioObject current;
	public static readonly List<string> Played = new List<string>();
	public static string[] Playlist { get { return playlist; } }

	void Awake() { instance = this; }

	public static AudioObject Play(string audioID) { return Play(audioID, 1, 0, 0); }
	public static AudioObject Play(string audioID, float volume, float delay, float startTime)
	{
		Played.Add(audioID);
		Host.Print("[sound] " + audioID);
		return new AudioObject { audioID = audioID };
	}

	public static void SetMusicPlaylist(string[] titles) { playlist = titles ?? new string[0]; }

	/// <summary>Plays the first title, or a random one when the controller's shufflePlaylist is on.</summary>
	public static AudioObject PlayMusicPlaylist()
	{
		if (playlist.Length == 0) return null;
		bool shuffle = instance != null && instance.shufflePlaylist;
		current = Play(playlist[shuffle ? Random.Range(0, playlist.Length) : 0]);
		return current;
	}

	public static AudioObject GetCurrentMusic() { return current; }

	internal static void Reset() { instance = null; playlist = new string[0]; current = null; Played.Clear(); }
}
