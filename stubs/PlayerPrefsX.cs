// Stand-in for the PlayerPrefsX array-prefs script: float arrays kept in PlayerPrefs as text.
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetFloatArray(string key, float[] array)
	{
		PlayerPrefs.SetString(key, string.Join("|", array.Select(f => f.ToString("R", CultureInfo.InvariantCulture))));
	}

	/// <summary>A missing key gives an empty array.</summary>
	public static float[] GetFloatArray(string key)
	{
		string text = PlayerPrefs.GetString(key);
		return text == "" ? new float[0] : text.Split('|').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
	}
}
