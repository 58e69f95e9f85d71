// Stand-in for the iTween tweening library: MoveTo, MoveAdd, ScaleTo, RotateTo, RotateAdd,
// PunchScale, PunchRotation, ValueTo, Stop and Hash. Tweens really take their time (the charge
// reads a tween's progress): each runs over "time" after "delay", advanced every frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	internal class Tween
	{
		public GameObject target;
		public string kind;
		public Hashtable args;
		public float time, delay, elapsed;
		public bool started, loop, unscaled, local;
		public Vector3 from, to;
		public Quaternion fromRotation;
		public float fromValue, toValue;
	}

	internal static readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void MoveAdd(GameObject target, Hashtable args) { Add(target, "moveadd", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Add(target, "rotateadd", args); }
	public static void PunchScale(GameObject target, Hashtable args) { Add(target, "punchscale", args); }
	public static void PunchRotation(GameObject target, Hashtable args) { Add(target, "punchrotation", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Add(target, "value", args); }
	public static void Stop(GameObject target) { tweens.RemoveAll(t => t.target == target); }

	static void Add(GameObject target, string kind, Hashtable args)
	{
		if (!target) return;
		Hashtable a = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		// Only a looptype given as the string "loop" repeats here. iTween's pingPong looptype, and
		// any looptype passed as its LoopType enum, run once.
		Tween tween = new Tween
		{
			target = target, kind = kind, args = a,
			time = a.ContainsKey("time") ? Convert.ToSingle(a["time"]) : 1,
			delay = a.ContainsKey("delay") ? Convert.ToSingle(a["delay"]) : 0,
			loop = "loop".Equals(a["looptype"]),
			unscaled = a["ignoretimescale"] is bool && (bool)a["ignoretimescale"],
			local = a["islocal"] is bool && (bool)a["islocal"]
		};
		tweens.Add(tween);
		if (tween.delay <= 0) Begin(tween);
	}

	static Vector3 Target(Hashtable a, string vectorKey, Vector3 start)
	{
		if (a[vectorKey] is Vector3) return (Vector3)a[vectorKey];
		return new Vector3(a.ContainsKey("x") ? Convert.ToSingle(a["x"]) : start.x,
			a.ContainsKey("y") ? Convert.ToSingle(a["y"]) : start.y,
			a.ContainsKey("z") ? Convert.ToSingle(a["z"]) : start.z);
	}

	static void Begin(Tween t)
	{
		Transform tr = t.target.transform;
		t.started = true;
		if (t.kind == "move" || t.kind == "scale") tweens.RemoveAll(o => o != t && o.started && o.target == t.target && o.kind == t.kind);
		t.fromRotation = t.local ? tr.localRotation : tr.rotation;
		switch (t.kind)
		{
			case "move": t.from = t.local ? tr.localPosition : tr.position; t.to = Target(t.args, "position", t.from); break;
			case "moveadd": t.from = t.local ? tr.localPosition : tr.position; t.to = t.from + Target(t.args, "amount", Vector3.zero); break;
			case "scale": t.from = tr.localScale; t.to = Target(t.args, "scale", t.from); break;
			case "rotate": t.from = t.fromRotation.eulerAngles; t.to = Target(t.args, "rotation", t.from); break;
			case "rotateadd": case "punchrotation": t.fromRotation = tr.localRotation; t.to = Target(t.args, "amount", Vector3.zero); break;
			case "punchscale": t.from = tr.localScale; t.to = Target(t.args, "amount", Vector3.zero); break;
			case "value": t.fromValue = Convert.ToSingle(t.args["from"]); t.toValue = Convert.ToSingle(t.args["to"]); break;
		}
		Callback(t, "onstart", null);
	}

	static void Apply(Tween t, float p)
	{
		Transform tr = t.target.transform;
		float e = Ease(t.args["easetype"] as string, p);
		switch (t.kind)
		{
			case "move":
			case "moveadd":
				if (t.local) tr.localPosition = Vector3.Lerp(t.from, t.to, e); else tr.position = Vector3.Lerp(t.from, t.to, e);
				break;
			case "scale": tr.localScale = Vector3.Lerp(t.from, t.to, e); break;
			case "rotate":
				Vector3 angles = new Vector3(Angle(t.from.x, t.to.x, e), Angle(t.from.y, t.to.y, e), Angle(t.from.z, t.to.z, e));
				if (t.local) tr.localRotation = Quaternion.Euler(angles); else tr.rotation = Quaternion.Euler(angles);
				break;
			case "rotateadd": tr.localRotation = t.fromRotation * Quaternion.Euler(t.to * e); break;
			case "punchrotation": tr.localRotation = t.fromRotation * Quaternion.Euler(t.to * Punch(p)); break;
			case "punchscale": tr.localScale = t.from + t.to * Punch(p); break;
			case "value": Callback(t, "onupdate", t.fromValue + (t.toValue - t.fromValue) * e); return;
		}
		if (t.args.ContainsKey("onupdate")) Callback(t, "onupdate", null);
	}

	static float Angle(float from, float to, float e)
	{
		float d = Mathf.Repeat(to - from + 180, 360) - 180;
		return from + d * e;
	}

	/// <summary>A shake that dies away and ends where it began.</summary>
	static float Punch(float p) { return p >= 1 ? 0 : (float)Math.Sin(p * Math.PI * 6) * (1 - p); }

	/// <summary>Linear and the quad and cubic curves; any other ease falls back to linear.</summary>
	static float Ease(string ease, float p)
	{
		switch (ease)
		{
			case "easeInQuad": return p * p;
			case "easeOutQuad": return p * (2 - p);
			case "easeInOutQuad": return p < 0.5f ? 2 * p * p : -1 + (4 - 2 * p) * p;
			case "easeInCubic": return p * p * p;
			case "easeOutCubic": return (p - 1) * (p - 1) * (p - 1) + 1;
			case "easeInOutCubic": return p < 0.5f ? 4 * p * p * p : (p - 1) * (2 * p - 2) * (2 * p - 2) + 1;
			// A tween with no easetype moves linearly here, while iTween's default ease is
			// easeOutExpo, so tweens that leave the ease unset keep a different pace.
			default: return p;
		}
	}

	static void Callback(Tween t, string name, object value)
	{
		string method = t.args[name] as string;
		if (method == null) return;
		GameObject receiver = t.args[name + "target"] as GameObject ?? t.target;
		if (!receiver) return;
		if (value == null) receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		else receiver.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	internal static void Advance(float gameDelta, float realDelta)
	{
		foreach (Tween t in tweens.ToArray())
		{
			if (!tweens.Contains(t)) continue;
			if (!t.target) { tweens.Remove(t); continue; }
			t.elapsed += t.unscaled ? realDelta : gameDelta;
			if (!t.started)
			{
				if (t.elapsed < t.delay) continue;
				t.elapsed -= t.delay;
				Begin(t);
				if (!tweens.Contains(t)) continue;
			}
			float p = t.time > 0 ? Math.Min(1, t.elapsed / t.time) : 1;
			Apply(t, p);
			if (p < 1 || !t.target) continue;
			if (t.loop) { t.elapsed -= t.time; t.started = false; t.delay = 0; continue; }
			tweens.Remove(t);
			Callback(t, "oncomplete", null);
		}
	}
}
