// Stand-in for the Unity 4 engine's runtime (UnityEngine): the scene, the frame loop with the
// MonoBehaviour lifecycle, coroutines, SendMessage, level loading, Time, Application, Input, Debug,
// PlayerPrefs and GUI. Host (at the end) is not Unity's: it is the small API through which the host
// program (example/ or a test) registers scene builders, runs frames and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object waitingFor;
		internal int startFrame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Component> pendingAwake;
		internal static string pendingLevel;
		internal static int frame;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				methods[key] = m;
			}
			return m;
		}

		internal static object Invoke(Component target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		/// <summary>Calls a lifecycle method by name whatever its access; an IEnumerator result runs as a coroutine.</summary>
		internal static void Call(Component c, string name, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), name, args.Length);
			if (m == null) return;
			IEnumerator routine = Invoke(c, m, args.Length == 0 ? null : args) as IEnumerator;
			if (routine != null && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine(routine);
		}

		internal static void Awaken(Component c)
		{
			// Calls Awake whether or not the GameObject is active; Unity defers Awake on an
			// inactive object until it is first activated.
			if (!(c is MonoBehaviour) || c.transform.root.gameObject.isAsset) return;
			if (pendingAwake != null) pendingAwake.Add(c);
			else Call(c, "Awake");
		}

		internal static void SendMessage(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
		{
			// Reaches components of inactive GameObjects too, unlike Unity, which sends no message
			// to an inactive object.
			bool received = false;
			foreach (Component c in g.components.ToArray())
			{
				if (c.destroyed) continue;
				MethodInfo m = (hasValue ? FindMethod(c.GetType(), name, 1) : null) ?? FindMethod(c.GetType(), name, 0) ?? FindMethod(c.GetType(), name, 1);
				if (m == null) continue;
				received = true;
				ParameterInfo[] p = m.GetParameters();
				object[] args = p.Length == 0 ? null : new[] { Convert(value, p[0].ParameterType) };
				IEnumerator routine = Invoke(c, m, args) as IEnumerator;
				if (routine != null && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine(routine);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type)) return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			Debug.LogError("Cannot pass " + value.GetType().Name + " as " + type.Name);
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine, startFrame = frame };
			Step(co);
			if (!co.done) coroutines.Add(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.waitingFor = null;
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { Debug.LogException(e); co.done = true; return; }
			object current = co.routine.Current;
			if (current is WaitForSeconds) co.waitingFor = Time.time + ((WaitForSeconds)current).seconds;
			else co.waitingFor = current;
		}

		static bool Ready(Coroutine co)
		{
			if (co.waitingFor is float) return Time.time >= (float)co.waitingFor;
			if (co.waitingFor is Coroutine) return ((Coroutine)co.waitingFor).done;
			return co.startFrame != frame;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray())
				.OfType<MonoBehaviour>().Where(b => !b.destroyed && b.enabled);
		}

		internal static void Frame(float realDelta)
		{
			frame++;
			Time.unscaledDeltaTime = realDelta;
			Time.deltaTime = realDelta * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			float frameDelta = Time.deltaTime;

			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
			{
				if (b.destroyed) continue;
				b.started = true;
				Call(b, "Main");
				Call(b, "Start");
			}

			// Unlike Unity, a long frame's time is not capped by a maximum delta, so a large
			// realDelta runs as many FixedUpdate steps as fit in it.
			fixedTime += frameDelta;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;

			// No LateUpdate is called in this stub; Unity calls it on every enabled behaviour
			// after all Update calls.
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (!b.destroyed) Call(b, "Update");
			iTween.Advance(frameDelta, realDelta);

			foreach (Coroutine co in coroutines.ToArray())
			{
				// Coroutines of inactive GameObjects keep running here; Unity stops a behaviour's
				// coroutines when its GameObject is deactivated.
				if (co.done || co.owner == null) { co.done = true; continue; }
				if (Ready(co)) Step(co);
			}
			coroutines.RemoveAll(co => co.done);

			// OnGUI runs once per frame here; Unity calls it once for each GUI event, at least a
			// layout and a repaint pass every frame.
			GUI.labels.Clear();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Call(b, "OnGUI");

			EndOfFrame();
		}
		static float fixedTime;

		internal static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				Object[] queue = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in queue) DestroyNow(o);
			}
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow(level);
			}
		}

		internal static void DestroyNow(Object o)
		{
			// Unlike Unity, no OnDisable or OnDestroy is called on the objects and components
			// removed here.
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			if ((object)g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
		}

		internal static void LoadNow(string level)
		{
			Action builder;
			if (!Host.builders.TryGetValue(level, out builder))
			{
				Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			List<GameObject> survivors = objects.Where(g => g.transform.root.gameObject.keptOnLoad).ToList();
			foreach (GameObject g in objects.ToArray()) if (!g.transform.root.gameObject.keptOnLoad) DestroyNow(g);
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = 0;
			Host.Print("== scene " + level);
			Host.Build(builder);
			int index = Host.builders.Keys.ToList().IndexOf(level);
			foreach (GameObject g in survivors.Where(g => !g.destroyed))
				foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Call(c, "OnLevelWasLoaded", index);
		}

		/// <summary>Clones a GameObject with its children and components; references to the original's own parts point at the clone's.</summary>
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> pending = pendingAwake;
			pendingAwake = new List<Component>();
			GameObject copy = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			List<Component> awake = pendingAwake;
			pendingAwake = pending;
			foreach (Component c in awake) Awaken(c);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name + (source.transform.parent == null && map.Count == 0 ? "(Clone)" : ""));
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
				Awaken(cc);
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParentKeepLocal(copy.transform);
			return copy;
		}

		/// <summary>
		/// Copies every instance field, including private and non-serialized ones, and shares other
		/// reference values such as lists. Unity's Instantiate copies only serialized fields and
		/// gives serialized lists and classes copies of their own.
		/// </summary>
		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					Object o = value as Object;
					Array array = value as Array;
					if ((object)o != null && map.ContainsKey(o)) value = map[o];
					else if (array != null)
					{
						Array copy = (Array)array.Clone();
						if (array.Rank == 1)
							for (int i = 0; i < copy.Length; i++)
							{
								Object e = copy.GetValue(i) as Object;
								if ((object)e != null && map.ContainsKey(e)) copy.SetValue(map[e], i);
							}
						value = copy;
					}
					f.SetValue(to, value);
				}
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad, timeScale = 1, fixedDeltaTime = 0.02f;
		internal static float unscaledDeltaTime;
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>Loads the level at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>Records and prints the address; nothing is opened.</summary>
		public static void OpenURL(string url) { Host.OpenedUrls.Add(url); Host.Print("[open url] " + url); }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly HashSet<string> keysDown = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly List<Touch> touches = new List<Touch>();
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		/// <summary>
		/// A key name Unity does not know gives false here; Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		/// <summary>
		/// True only in the frame the key was fed, just like GetKeyDown; Unity's GetKey stays true
		/// for as long as the key is held.
		/// </summary>
		public static bool GetKey(string name) { return GetKeyDown(name); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Touches last one frame with phase Began; Unity keeps a held touch across frames, moving
		/// it through Moved or Stationary to Ended.
		/// </summary>
		internal static void EndFrame() { keysDown.Clear(); touches.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message + ""); Host.Log.Add(message + ""); }
		public static void LogError(object message) { Host.Print("ERROR " + message); Host.Errors.Add(message + ""); }
		internal static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
			LogError(e.GetType().Name + ": " + e.Message + " " + at.Trim());
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are gone when the process ends; Unity keeps PlayerPrefs
		/// on disk between runs.
		/// </summary>
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class GUI
	{
		internal static readonly List<string> labels = new List<string>();
		/// <summary>Keeps the label for the host to read this frame.</summary>
		public static void Label(Rect position, string text) { labels.Add(text); }
	}

	/// <summary>
	/// The host's side (not Unity's): scene builders, frames, input and what the game printed.
	/// </summary>
	public static class Host
	{
		public const float FrameTime = 0.02f;
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static readonly List<string> Log = new List<string>(), Errors = new List<string>(), OpenedUrls = new List<string>();
		/// <summary>Where printed lines go; null keeps them quiet.</summary>
		public static Action<string> Output;

		public static void Print(string line) { if (Output != null) Output(line); }

		/// <summary>A clean engine: no objects, time 0 at scale 1, empty PlayerPrefs, Random seeded with 0.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Engine.objects.ToArray()) Engine.DestroyNow(g);
			Engine.objects.Clear(); Engine.destroyQueue.Clear(); Engine.coroutines.Clear();
			Engine.pendingLevel = null; Engine.pendingAwake = null;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0; Time.timeScale = 1;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll(); Input.axes.Clear(); Input.EndFrame(); GUI.labels.Clear(); Physics.ignored.Clear();
			Random.seed = 0;
			builders.Clear(); Log.Clear(); Errors.Clear(); OpenedUrls.Clear();
			iTween.tweens.Clear();
			AudioController.Reset();
		}

		public static void Register(string scene, Action builder) { builders[scene] = builder; }

		/// <summary>Runs a builder as a scene build: Awake comes after it, once its fields are set.</summary>
		public static void Build(Action builder)
		{
			if (Engine.pendingAwake != null) { builder(); return; }
			Engine.pendingAwake = new List<Component>();
			try { builder(); }
			finally
			{
				List<Component> awake = Engine.pendingAwake;
				Engine.pendingAwake = null;
				foreach (Component c in awake) if (!c.destroyed && !c.transform.root.gameObject.isAsset) Engine.Call(c, "Awake");
			}
		}

		public static void LoadFirst(string scene) { Engine.LoadNow(scene); }

		/// <summary>A blank prefab: not in the scene, found by no lookup, kept across loads, cloned by Instantiate.</summary>
		public static GameObject Asset(GameObject g)
		{
			Engine.objects.Remove(g);
			g.isAsset = true;
			foreach (Transform child in g.transform.children) Asset(child.gameObject);
			return g;
		}

		public static void Frame() { Engine.Frame(FrameTime); }

		/// <summary>Runs frames for the given seconds of game time (of real time while the game is paused).</summary>
		public static void Run(float seconds)
		{
			float game = 0, real = 0;
			while (game < seconds - 1e-4f && !(Time.timeScale == 0 && real >= seconds - 1e-4f))
			{
				float before = Time.time;
				Frame();
				game += Time.time - before;
				real += FrameTime;
			}
		}

		/// <summary>Every object in the scene.</summary>
		public static IEnumerable<GameObject> Objects { get { return Engine.objects.ToArray(); } }

		/// <summary>Any object of that name, active ones first.</summary>
		public static GameObject Find(string name)
		{
			return GameObject.Find(name) ?? Engine.objects.FirstOrDefault(g => g.name == name);
		}

		static bool Touchable(GameObject g)
		{
			UIButton button = g ? g.GetComponent<UIButton>() : null;
			return g && g.activeInHierarchy && (button == null || button.isEnabled);
		}

		public static void Press(GameObject g) { if (Touchable(g)) { g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver); Engine.EndOfFrame(); } }
		public static void Release(GameObject g)
		{
			if (!Touchable(g)) return;
			g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			g.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			Engine.EndOfFrame();
		}
		public static void Click(GameObject g)
		{
			if (!Touchable(g)) return;
			g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			g.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			Engine.EndOfFrame();
		}

		/// <summary>A touch begins at that screen point for the next frame.</summary>
		public static void Touch(float x, float y) { Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) }); Frame(); }

		/// <summary>The key is down for the next frame.</summary>
		public static void Key(string key) { Input.keysDown.Add(key.ToLowerInvariant()); Frame(); }
		public static void Axis(string name, float value) { Input.axes[name] = value; }

		/// <summary>Both objects receive OnCollisionEnter at that relative speed, unless their colliders ignore each other.</summary>
		public static void Collide(GameObject a, GameObject b, float speed)
		{
			if (Physics.Ignored(a.collider, b.collider)) return;
			Vector3 point = (a.transform.position + b.transform.position) / 2;
			Collision forA = new Collision { gameObject = b, relativeVelocity = new Vector3(speed, 0, 0), contacts = new[] { new ContactPoint { point = point } } };
			Collision forB = new Collision { gameObject = a, relativeVelocity = new Vector3(-speed, 0, 0), contacts = new[] { new ContactPoint { point = point } } };
			foreach (Component c in a.components.ToArray()) if (c is MonoBehaviour) Engine.Call(c, "OnCollisionEnter", forA);
			foreach (Component c in b.components.ToArray()) if (c is MonoBehaviour) Engine.Call(c, "OnCollisionEnter", forB);
			Engine.EndOfFrame();
		}

		/// <summary>Other enters the trigger's collider.</summary>
		public static void Trigger(GameObject trigger, GameObject other)
		{
			Collider c = other.collider ?? other.AddComponent<Collider>();
			foreach (Component t in trigger.components.ToArray()) if (t is MonoBehaviour) Engine.Call(t, "OnTriggerEnter", c);
			Engine.EndOfFrame();
		}

		/// <summary>What the screen shows: each active label's text and sprite's name, then the GUI labels.</summary>
		public static List<string> Screen()
		{
			List<string> lines = new List<string>();
			foreach (GameObject g in Engine.objects.Where(o => o.activeInHierarchy))
				foreach (UIWidget w in g.GetComponents<UIWidget>())
				{
					if (w is UILabel) lines.Add(g.name + ": \"" + ((UILabel)w).text + "\"");
					if (w is UISprite) lines.Add(g.name + ": [" + ((UISprite)w).spriteName + "]");
				}
			lines.AddRange(GUI.labels.Select(l => "GUI: \"" + l + "\""));
			return lines;
		}
	}
}
