// The start: plays Unity's part. Builds the scenes, loads the first one and runs the game on
// typed commands, one a line, until the end of input.
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Runs the game from a console loop. It sends host output to the console, registers every scene,
/// and loads the scene named by the first argument, or INTRO if there is none. Each non-blank input
/// line is echoed with "&gt; ". Any object named by the line is looked up before its verb is
/// dispatched, and an unknown verb prints the command list.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Output = Console.WriteLine;
		Scenes.RegisterAll();
		Host.LoadFirst(args.Length > 0 ? args[0] : "INTRO");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			// The second word is an object name except for wait, key and axis. For example, "click
			// Button_Play" looks up Button_Play, while "wait 2" and a lone "show" look nothing up.
			bool named = w.Length > 1 && w[0] != "wait" && w[0] != "key" && w[0] != "axis";
			// An unknown name skips the whole line before the switch runs.
			GameObject target = named ? Host.Find(w[1]) : null;
			if (named && target == null) { Console.WriteLine("no object " + w[1]); continue; }
			switch (w[0])
			{
				case "wait": Host.Run(Number(w[1])); break;
				case "click": case "check": Host.Click(target); break;
				case "press": Host.Press(target); break;
				case "release": Host.Release(target); break;
				case "key": Host.Key(w[1]); break;
				case "axis": Host.Axis(w[1], Number(w[2])); break;
				case "slide": target.GetComponent<UISlider>().sliderValue = Number(w[2]); break;
				case "hit": Host.Collide(target, Host.Find(w[2]), Number(w[3])); break;
				case "enter": Host.Trigger(target, Host.Find(w[2])); break;
				case "show":
					foreach (string shown in Host.Screen()) Console.WriteLine("  " + shown);
					// show also lists each active object that has a rigidbody, with its position
					// rounded on each axis.
					foreach (GameObject g in Host.Objects)
						if (g.activeInHierarchy && g.rigidbody) Console.WriteLine("  " + g.name + " at (" + Mathf.Round(g.transform.position.x) + ", " + Mathf.Round(g.transform.position.y) + ", " + Mathf.Round(g.transform.position.z) + ")");
					break;
				default: Console.WriteLine("commands: wait S, click/press/release/check NAME, key KEY, axis NAME V, slide NAME V, hit NAME OTHER SPEED, enter NAME OTHER, show"); break;
			}
		}
	}

	/// <summary>
	/// Parses with the invariant culture, so "0.5" reads the same under any locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
