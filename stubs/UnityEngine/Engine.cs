// Stand-in for the game engine's runtime (UnityEngine): the host's Engine loop and lifecycle, Time, Input, Screen, Application, Resources, PlayerPrefs, Debug, Gizmos, Random.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// What the engine's player does around the scripts, driven by the host: building a scene,
	/// running frames, pressing keys.
	/// </summary>
	public static class Engine
	{
		/// <summary>Set by Application.Quit().</summary>
		public static bool quit;

		internal static bool building;
		private static List<GameObject> objects = new List<GameObject>();
		private static List<Component> components = new List<Component>();
		private static int order;
		private static bool dirty;
		private static List<Object> pendingDestroy = new List<Object>();
		private static List<Coroutine> coroutines = new List<Coroutine>();
		private static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>
		/// Runs build; components added during it wait, then every live component awakes (Awake, then
		/// OnEnable) in creation order.
		/// </summary>
		public static void BuildScene(Action build)
		{
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.m_Destroyed && !go.IsTemplate && go.activeInHierarchy)
				{
					go.m_LifeActive = true;
				}
			}
			foreach (Component c in components.ToArray())
			{
				GameObject go = c.m_GameObject;
				if (c.m_Destroyed || c.m_Awoken || !go.m_LifeActive || !go.activeInHierarchy || go.IsTemplate)
				{
					continue;
				}
				ActivateComponent(c);
			}
		}

		/// <summary>
		/// One frame of Time.deltaTime: input, Start, Update, a fixed step (FixedUpdate, rigidbodies,
		/// contacts), animations, coroutines, LateUpdate, then the deferred destroys.
		/// </summary>
		public static void Frame()
		{
			Time.Advance();
			keysDown = new HashSet<KeyCode>(pendingKeys);
			pendingKeys.Clear();

			// Engine parts (an Animation playing automatically) start before the scripts do, so a
			// clip that a script's Start plays is not replaced.
			StartAll(false);
			StartAll(true);
			CallAll("Update");
			CallAll("FixedUpdate");
			Physics.Step(Time.fixedDeltaTime);
			foreach (Component c in components.ToArray())
			{
				Animation a = c as Animation;
				if (a != null && Runnable(a))
				{
					a.Step(Time.deltaTime);
				}
			}
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done)
				{
					continue;
				}
				if (co.owner.m_Destroyed || !co.owner.m_GameObject.activeInHierarchy)
				{
					co.Stop();
					continue;
				}
				if (co.Ready)
				{
					co.Step();
				}
			}
			coroutines.RemoveAll(co => co.done);
			CallAll("LateUpdate");
			ProcessDestroys();
			keysDown.Clear();
		}

		/// <summary>The key is down during the next Frame().</summary>
		public static void PressKey(KeyCode key)
		{
			pendingKeys.Add(key);
		}

		/// <summary>
		/// Forgets every object (without OnDestroy), registered prefab, pending key, coroutine and the
		/// time; quit is cleared and PlayerPrefs reloads from its file on next use.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.m_Destroyed = true;
			}
			foreach (Component c in components)
			{
				c.m_Destroyed = true;
			}
			objects.Clear();
			components.Clear();
			pendingDestroy.Clear();
			foreach (Coroutine co in coroutines)
			{
				co.done = true;
			}
			coroutines.Clear();
			pendingKeys.Clear();
			keysDown.Clear();
			building = false;
			dirty = false;
			quit = false;
			Time.Reset();
			Resources.Clear();
			PlayerPrefs.Unload();
			Physics.Reset();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		// ---- bookkeeping ----

		internal static void AddObject(GameObject go)
		{
			objects.Add(go);
		}

		internal static void AttachComponent(GameObject go, Component c)
		{
			c.m_GameObject = go;
			c.m_Order = ++order;
			go.m_Components.Add(c);
			components.Add(c);
			FillEmptyFields(c);
			if (go.m_LifeActive && !building && !go.IsTemplate)
			{
				ActivateComponent(c);
			}
		}

		/// <summary>Null string, list and array fields start empty, as the serializer leaves them.</summary>
		internal static void FillEmptyFields(Component c)
		{
			foreach (System.Reflection.FieldInfo f in Cloner.SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null)
				{
					continue;
				}
				Type t = f.FieldType;
				if (t == typeof(string))
				{
					f.SetValue(c, string.Empty);
				}
				else if (t.IsArray && t.GetArrayRank() == 1)
				{
					f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				}
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				{
					f.SetValue(c, Activator.CreateInstance(t));
				}
			}
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			for (int i = 0; i < objects.Count; i++)
			{
				GameObject go = objects[i];
				if (!go.m_Destroyed && !go.IsTemplate)
				{
					yield return go;
				}
			}
		}

		internal static IEnumerable<Component> LiveComponents()
		{
			for (int i = 0; i < components.Count; i++)
			{
				Component c = components[i];
				if (!c.m_Destroyed && !c.m_GameObject.IsTemplate)
				{
					yield return c;
				}
			}
		}

		/// <summary>The object and all below it, parents before children.</summary>
		internal static List<GameObject> Subtree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			AddSubtree(root.m_Transform, list);
			return list;
		}

		private static void AddSubtree(Transform t, List<GameObject> list)
		{
			list.Add(t.m_GameObject);
			foreach (Transform c in t.m_Children)
			{
				AddSubtree(c, list);
			}
		}

		// ---- lifecycle ----

		private static bool Runnable(Behaviour b)
		{
			GameObject go = b.m_GameObject;
			return !b.m_Destroyed && b.m_Awoken && b.enabled && go.m_LifeActive && go.activeInHierarchy && !go.IsTemplate;
		}

		private static void StartAll(bool scripts)
		{
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && (b is MonoBehaviour) == scripts && !b.m_Started && Runnable(b))
				{
					b.m_Started = true;
					b.EngineStart();
				}
			}
		}

		private static void CallAll(string message)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.m_Started && Runnable(mb))
				{
					Messages.Call(mb, message);
				}
			}
		}

		private static void ActivateComponent(Component c)
		{
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				c.EngineAwake();
			}
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && !b.m_EnabledNotified && !b.m_Destroyed && b.m_GameObject.m_LifeActive)
			{
				b.m_EnabledNotified = true;
				b.EngineEnable();
			}
		}

		private static void DeactivateComponent(Component c)
		{
			if (c.m_EnabledNotified)
			{
				c.m_EnabledNotified = false;
				c.EngineDisable();
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.StopAllCoroutines();
			}
		}

		/// <summary>Brings the objects below root to life or puts them to sleep as their active state says.</summary>
		internal static void RefreshActive(GameObject root)
		{
			if (building)
			{
				return;
			}
			foreach (GameObject go in Subtree(root))
			{
				if (go.m_Destroyed || go.IsTemplate)
				{
					continue;
				}
				bool now = go.activeInHierarchy;
				if (now && !go.m_LifeActive)
				{
					go.m_LifeActive = true;
					foreach (Component c in go.m_Components.ToArray())
					{
						if (!go.m_LifeActive || !go.activeInHierarchy)
						{
							break;
						}
						if (!c.m_Destroyed)
						{
							ActivateComponent(c);
						}
					}
				}
				else if (!now && go.m_LifeActive)
				{
					go.m_LifeActive = false;
					foreach (Component c in go.m_Components.ToArray())
					{
						DeactivateComponent(c);
					}
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (building || b.m_Destroyed || !b.m_Awoken || b.m_GameObject.IsTemplate)
			{
				return;
			}
			if (b.enabled && !b.m_EnabledNotified && b.m_GameObject.m_LifeActive)
			{
				b.m_EnabledNotified = true;
				b.EngineEnable();
			}
			else if (!b.enabled && b.m_EnabledNotified)
			{
				b.m_EnabledNotified = false;
				b.EngineDisable();
			}
		}

		internal static void AddCoroutine(Coroutine co)
		{
			coroutines.Add(co);
		}

		// ---- destruction ----

		internal static void ScheduleDestroy(Object obj)
		{
			if (!pendingDestroy.Contains(obj))
			{
				pendingDestroy.Add(obj);
			}
		}

		private static void ProcessDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
			if (dirty)
			{
				objects.RemoveAll(go => go.m_Destroyed);
				components.RemoveAll(c => c.m_Destroyed);
				dirty = false;
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> subtree = Subtree(go);
				foreach (GameObject g in subtree)
				{
					if (g.m_LifeActive)
					{
						g.m_LifeActive = false;
						foreach (Component c in g.m_Components.ToArray())
						{
							DeactivateComponent(c);
						}
					}
				}
				foreach (GameObject g in subtree)
				{
					foreach (Component c in g.m_Components.ToArray())
					{
						if (!c.m_Destroyed && c.m_Awoken)
						{
							c.EngineDestroy();
						}
					}
				}
				foreach (GameObject g in subtree)
				{
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components)
					{
						c.m_Destroyed = true;
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null)
						{
							mb.StopAllCoroutines();
						}
					}
				}
				if (go.m_Transform.m_Parent != null)
				{
					go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
				}
				dirty = true;
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
					return;
				}
				DeactivateComponent(comp);
				if (comp.m_Awoken)
				{
					comp.EngineDestroy();
				}
				comp.m_Destroyed = true;
				comp.m_GameObject.m_Components.Remove(comp);
				dirty = true;
				return;
			}
			obj.m_Destroyed = true;
		}
	}

	public static class Time
	{
		internal static double preciseTime;

		/// <summary>The length of a frame: 1/30 s.</summary>
		public static float deltaTime { get { return 1f / 30f; } }
		public static float fixedDeltaTime { get { return 1f / 30f; } }
		/// <summary>Seconds from the first frame to the start of this one.</summary>
		public static float time { get { return (float)preciseTime; } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			preciseTime = frameCount * (double)(1f / 30f);
		}

		internal static void Reset()
		{
			frameCount = 0;
			preciseTime = 0;
		}
	}

	public static class Input
	{
		/// <summary>Whether the host pressed the key for this frame.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}
	}

	public enum KeyCode
	{
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106,
		K = 107, L = 108, M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116,
		U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaLocalAreaNetwork = 2,
	}

	public static class Application
	{
		/// <summary>The device's network, a setting of the host (default: local network).</summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Ends the host's loop (Engine.quit).</summary>
		public static void Quit()
		{
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.Out.WriteLine("OpenURL: " + url);
		}
	}

	/// <summary>A text file loaded by Resources.Load.</summary>
	public class TextAsset : Object
	{
		private string m_Text;

		public TextAsset(string text)
		{
			m_Text = text;
		}

		public string text { get { return m_Text; } }
	}

	public static class Resources
	{
		private static Dictionary<string, GameObject> registered = new Dictionary<string, GameObject>();

		/// <summary>
		/// Makes prefab (and all below it) a template that never runs; path may be null for a prefab
		/// referenced only by fields.
		/// </summary>
		public static void Register(string path, GameObject prefab)
		{
			foreach (GameObject go in Engine.Subtree(prefab))
			{
				go.m_Template = true;
			}
			if (path != null)
			{
				registered[path] = prefab;
			}
		}

		/// <summary>
		/// The template registered for path, else a TextAsset from the output's Resources folder (the
		/// file whose name without its last extension is the path), else null.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			if (registered.TryGetValue(path, out prefab) && prefab != null)
			{
				return prefab;
			}
			string baseDir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string dirPart = Path.GetDirectoryName(path);
			string dir = string.IsNullOrEmpty(dirPart) ? baseDir : Path.Combine(baseDir, dirPart);
			string file = Path.GetFileName(path);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			List<string> files = new List<string>(Directory.GetFiles(dir));
			files.Sort(StringComparer.Ordinal);
			foreach (string f in files)
			{
				if (Path.GetFileNameWithoutExtension(f) == file)
				{
					TextAsset asset = new TextAsset(File.ReadAllText(f));
					asset.name = file;
					return asset;
				}
			}
			return null;
		}

		internal static void Clear()
		{
			registered.Clear();
		}
	}

	/// <summary>Saved settings, kept in a text file (one "key TAB i|s TAB value" line each), written on every change.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		private static Dictionary<string, KeyValuePair<char, string>> values;

		private static Dictionary<string, KeyValuePair<char, string>> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, KeyValuePair<char, string>>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 3 && parts[1].Length == 1)
							{
								values[Unescape(parts[0])] = new KeyValuePair<char, string>(parts[1][0], Unescape(parts[2]));
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			KeyValuePair<char, string> v;
			int result;
			if (Values.TryGetValue(key, out v) && v.Key == 'i' && int.TryParse(v.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
			{
				return result;
			}
			return 0;
		}

		public static string GetString(string key)
		{
			KeyValuePair<char, string> v;
			if (Values.TryGetValue(key, out v) && v.Key == 's')
			{
				return v.Value;
			}
			return "";
		}

		public static void SetInt(string key, int value)
		{
			Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, 's', value ?? string.Empty);
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
			{
				Save();
			}
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, KeyValuePair<char, string>> kv in Values)
			{
				sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value.Key).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}

		private static void Set(string key, char type, string value)
		{
			Values[key] = new KeyValuePair<char, string>(type, value);
			Save();
		}

		internal static void Unload()
		{
			values = null;
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char ch = s[i];
				if (ch == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
				{
					sb.Append(ch);
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>Logging to standard output; warnings and errors carry a short prefix.</summary>
	public static class Debug
	{
		private static string Text(object message)
		{
			return message != null ? message.ToString() : "Null";
		}

		public static void Log(object message)
		{
			Console.Out.WriteLine(Text(message));
		}

		public static void LogWarning(object message)
		{
			Console.Out.WriteLine(Text(message));
		}

		/// <summary>Printed as it is, like Log: the level is not part of the message.</summary>
		public static void LogError(object message)
		{
			Console.Out.WriteLine(Text(message));
		}

		public static void LogException(Exception exception)
		{
			Console.Out.WriteLine(exception);
		}

		/// <summary>Editor line drawing: nothing is drawn here.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}
	}

	/// <summary>Editor gizmos: nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}
	}

	/// <summary>The engine's random numbers: one seedable generator.</summary>
	public static class Random
	{
		private static System.Random rng = new System.Random();

		public static void InitState(int seed)
		{
			rng = new System.Random(seed);
		}

		/// <summary>A number from 0 to 1, both included.</summary>
		public static float value
		{
			get { return rng.Next(0, 16777217) / 16777216f; }
		}

		/// <summary>An int from min (included) to max (excluded).</summary>
		public static int Range(int min, int max)
		{
			return max > min ? rng.Next(min, max) : min;
		}

		/// <summary>A float from min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}
	}
}
