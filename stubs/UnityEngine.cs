// Stand-in for the Unity engine (UnityEngine): only the members that the scripts in src/ call, and the
// host's levers (Engine, Input.Press, PlayerPrefs.SetString and DeleteAll). Nothing is drawn and there is
// no physics: the host creates what a scene holds, plays it through Engine.Frame and delivers contacts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		// No parents here, so an object is active in the hierarchy when it is active itself.
		public bool activeInHierarchy { get { return activeSelf; } }

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Find and its kin see active objects only, as Unity's do.
		static IEnumerable<GameObject> Active(Func<GameObject, bool> match)
		{
			return scene.Where(o => o.activeSelf && match(o));
		}

		public static GameObject Find(string name)
		{
			return Active(o => o.name == name).FirstOrDefault();
		}

		public static GameObject FindWithTag(string tag)
		{
			return Active(o => o.tag == tag).FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Active(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Calls the named method after time seconds of scaled time, even if the object is hidden since.
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Engine.now + Engine.Ticks(time)));
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }
		public static string bundleIdentifier = "com.Company.ProductName";
		static List<string> buildOrder;

		// Unloads the whole scene, with its pending Invokes; the host then creates the new one.
		public static void LoadLevel(string name)
		{
			GameObject.scene.Clear();
			Engine.invokes.Clear();
			if (buildOrder == null)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "EditorBuildSettings.asset");
				buildOrder = File.ReadLines(file).Select(l => l.Trim()).Where(l => l.StartsWith("path: "))
					.Select(l => Path.GetFileNameWithoutExtension(l.Substring(6))).ToList();
			}
			loadedLevelName = name;
			loadedLevel = buildOrder.IndexOf(name);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Application.OpenURL " + url);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key)
		{
			return prefs.TryGetValue(key, out object value) && value is string s ? s : "";
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		// The host presses a key; GetKeyDown tells it during the next frame.
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		internal static void NextFrame()
		{
			down = pressed;
			pressed = new HashSet<KeyCode>();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// The host's frame loop, at 60 frames a second, and the contacts that physics would report.
	/// </summary>
	public static class Engine
	{
		// Scaled time in whole microseconds, so that Invokes fall due on the same frame every run.
		internal static long now;
		internal static List<(MonoBehaviour target, string method, long due)> invokes = new List<(MonoBehaviour, string, long)>();

		internal static long Ticks(float seconds)
		{
			return (long)Math.Round(seconds * 1e6);
		}

		public static void Frame()
		{
			Input.NextFrame();
			List<MonoBehaviour> all = GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in all.Where(b => !b.awoken))
			{
				if (b.gameObject.activeSelf) { b.awoken = true; Send(b, "Awake"); }
			}
			foreach (MonoBehaviour b in all.Where(b => !b.started))
			{
				if (b.gameObject.activeSelf && b.enabled && b.awoken) { b.started = true; Send(b, "Start"); }
			}
			foreach (MonoBehaviour b in all)
			{
				if (b.gameObject.activeSelf && b.enabled && b.started) Send(b, "Update");
			}
			now += Ticks(Time.deltaTime);
			foreach (var due in invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList())
			{
				if (invokes.Remove(due)) Send(due.target, due.method);
			}
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 60); n > 0; n--) Frame();
		}

		public static void Collide(GameObject a, GameObject b)
		{
			SendAll(a, "OnCollisionEnter", new Collision { gameObject = b });
			SendAll(b, "OnCollisionEnter", new Collision { gameObject = a });
		}

		public static void Trigger(GameObject trigger, GameObject other)
		{
			SendAll(trigger, "OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
		}

		static void SendAll(GameObject o, string method, object argument)
		{
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Send(b, method, argument);
		}

		// Unity calls its messages whatever their access; a script's exception reaches the host as it is.
		static void Send(MonoBehaviour b, string method, params object[] arguments)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
