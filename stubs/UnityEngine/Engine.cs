// Stand-in for the Unity engine: the host's part. It keeps the build list and the objects, steps
// frames of 0.02 s, holds keys and clicks, and records what the game drew, played and handed to
// the page.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record GuiCall(string Kind, Rect Rect, string Text);

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly List<(Object obj, double at)> delayed = new List<(Object, double)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
		internal static Vector2? click;
		static Vector2? nextClick;
		static double now;
		static int frame;
		static int? load;

		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<GuiCall> Gui = new List<GuiCall>();
		/// <summary>Scripts and calls handed to the hosting page.</summary>
		public static readonly List<string> PageCalls = new List<string>();
		/// <summary>Clips played by AudioSource.PlayClipAtPoint.</summary>
		public static readonly List<AudioClip> Clips = new List<AudioClip>();

		public static void AddScene(int index, string name, Action build) { scenes[index] = (name, build); }
		public static void Hold(KeyCode key) { held.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); }
		// A point in GUI coordinates (top left origin), clicked in the next frame.
		public static void Click(float x, float y) { nextClick = new Vector2(x, y); }

		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray())
				Destroy(o);
			scenes.Clear();
			delayed.Clear();
			routines.Clear();
			held.Clear();
			keys.Clear();
			lastKeys.Clear();
			click = nextClick = null;
			load = null;
			now = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			PlayerPrefs.values.Clear();
			AudioListener.pause = false;
			Gui.Clear();
			PageCalls.Clear();
			Clips.Clear();
			Physics2D.contacts.Clear();
			Screen.width = 1024;
			Screen.height = 768;
			Screen.fullScreen = false;
		}

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				Frame();
		}

		static void Frame()
		{
			if (load.HasValue)
				Load();
			frame++;
			now += 0.02 * Time.timeScale;
			Time.time = (float)now;
			Time.deltaTime = 0.02f * Time.timeScale;
			lastKeys = keys;
			keys = new HashSet<KeyCode>(held);
			click = nextClick;
			nextClick = null;

			MonoBehaviour[] scripts = Scripts();
			foreach (MonoBehaviour s in scripts)
			{
				if (!s.awoken && Live(s))
				{
					s.awoken = true;
					Call(s, "Awake");
				}
			}
			foreach (MonoBehaviour s in scripts)
			{
				if (s.awoken && !s.started && s.enabled && Live(s))
				{
					s.started = true;
					if (Call(s, "Start") is IEnumerator routine)
						StartCoroutine(s, routine);
				}
			}
			if (Time.timeScale > 0)
			{
				// FixedUpdate runs exactly once per frame here, whenever timeScale is above zero;
				// Unity runs it as many times as its fixed timestep fits into the elapsed time.
				Send("FixedUpdate");
				Physics2D.Step(Time.deltaTime);
			}
			Send("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!Live(r.owner))
					routines.Remove(r);
				else if (r.frame < frame && now >= r.until - 1e-6)
					Advance(r);
			}
			Send("LateUpdate");
			Gui.Clear();
			Send("OnGUI");

			foreach ((Object obj, double at) d in delayed.ToArray())
			{
				if (now >= d.at - 1e-6)
				{
					delayed.Remove(d);
					Destroy(d.obj);
				}
			}
			if (load.HasValue)
				Load();
			click = null;
		}

		static MonoBehaviour[] Scripts() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray(); }
		static bool Live(MonoBehaviour s) { return s && s.gameObject.activeInHierarchy; }

		static void Send(string message)
		{
			foreach (MonoBehaviour s in Scripts())
				if (s.started && s.enabled && Live(s))
					Call(s, message);
		}

		// Messages are found by name, public or private; a script's exception is not caught.
		internal static object Call(MonoBehaviour script, string name, params object[] args)
		{
			Type type = script.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			return m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		// Runs the routine to its next yield: null waits a frame, WaitForSeconds game time.
		static void Advance(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.until = r.body.Current is WaitForSeconds wait ? now + wait.seconds : 0;
		}

		/// <summary>
		/// Destruction takes effect at once, so the object equals null straight away, while Unity's
		/// Object.Destroy waits until after the current update loop.
		/// </summary>
		internal static void Destroy(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				go.transform.parent = null;
				foreach (Component c in go.components)
					c.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}

		internal static void DestroyLater(Object obj, float seconds) { delayed.Add((obj, now + seconds)); }

		/// <summary>
		/// The copy's scripts wake and start only in the next stepped frame, unlike Unity, whose
		/// Instantiate calls Awake on the active copy before it returns.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = CloneTree(original, null);
			copy.name = original.name + "(Clone)";
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component field = (Component)c.Copy();
				if (field is MonoBehaviour s)
					s.awoken = s.started = false;
				copy.Attach(field);
			}
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject, copy.transform);
			return copy;
		}

		internal static void RequestLoad(int index)
		{
			if (scenes.ContainsKey(index))
				load = index;
			else
				Debug.Log("Scene " + index + " is not in the build list");
		}

		internal static void RequestLoad(string name)
		{
			foreach (KeyValuePair<int, (string name, Action build)> scene in scenes)
			{
				if (scene.Value.name == name)
				{
					load = scene.Key;
					return;
				}
			}
			Debug.Log("Scene " + name + " is not in the build list");
		}

		// Destroys every object not kept by DontDestroyOnLoad, then makes the scene's objects.
		static void Load()
		{
			int index = load.Value;
			load = null;
			foreach (GameObject o in objects.ToArray())
				if (o && !o.transform.root.gameObject.kept)
					Destroy(o);
			Application.loadedLevel = index;
			scenes[index].build();
		}

		internal static void Page(string call)
		{
			PageCalls.Add(call);
			Console.WriteLine("page: " + call);
		}
	}
}
