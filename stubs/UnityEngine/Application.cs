// UnityEngine stand-in: the Unity engine is not here. The frame loop that the host drives, the scenes it
// registers, and the engine's services that the game calls: time, input, screen, prefs, assets, social.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName, url;
		public static bool quit;
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();	// scene builders, by name
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
		internal static bool loading;
		static string next;

		public static void LoadLevel(string name)
		{
			next = name;
		}

		public static void Quit()
		{
			quit = true;
		}

		/// <summary>
		/// The address is only kept in url for a test to read, where Unity opens it.
		/// </summary>
		public static void OpenURL(string address)
		{
			url = address;
		}

		// one frame of the game, as the engine runs it
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			Camera cam = Camera.main;
			foreach (Touch t in Input.touches)
				foreach (Collider2D c in Active<Collider2D>())
					if (cam != null && c.Contains(cam.ViewportToWorldPoint(new Vector3(t.position.x / Screen.width, t.position.y / Screen.height, 0))))
						c.gameObject.SendMessage("OnMouseDown");
			foreach (MonoBehaviour b in starting.ToArray())
				if (Live(b)) {
					starting.Remove(b);
					b.started = true;
					b.Send("Start");
				}
			foreach (MonoBehaviour b in Active<MonoBehaviour>()) if (b.started && Live(b)) b.Send("Update");
			foreach (Rigidbody2D b in Active<Rigidbody2D>()) b.Step();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Active<MonoBehaviour>())
				if (b.started && Live(b)) {
					GUI.matrix = Matrix4x4.identity;
					GUI.color = Color.white;
					GUI.enabled = true;
					b.Send("OnGUI");
				}
			Input.keys.Clear();
			Input.touches.Clear();
			if (quit) {
				foreach (MonoBehaviour b in Active<MonoBehaviour>()) b.Send("OnApplicationQuit");
				PlayerPrefs.Save();
			} else if (next != null) Load();
		}

		static bool Live(Behaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static List<T> Active<T>() where T : Component
		{
			return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();
		}

		// the old scene gets OnDisable and OnDestroy; the new one is built, then woken
		static void Load()
		{
			foreach (Component c in Active<Component>()) c.Sleep();
			foreach (GameObject o in scene.ToArray())
				foreach (Component c in o.components.ToArray()) if (c.awoken) c.Send("OnDestroy");
			scene.Clear();
			starting.Clear();
			loadedLevelName = next;
			next = null;
			loading = true;
			levels[loadedLevelName]();
			loading = false;
			foreach (Component c in Active<Component>()) c.Wake();
		}
	}

	public static class Time
	{
		public static float deltaTime = 1 / 60f, time;
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		/// <summary>
		/// Never returns max in this stub, unlike Unity, whose float Range can return it.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)random.NextDouble();
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public enum KeyCode { Space, Escape }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;	// screen pixels, 0,0 bottom left
	}

	// what the host says is pressed, and the touches that begin, in the next frame
	public static class Input
	{
		public static readonly List<KeyCode> keys = new List<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// True only in the frame the key is reported, since keys are cleared every frame; Unity's
		/// GetKey stays true while the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// kept in a file that the next start reads
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> prefs = File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { int v; return prefs.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		public static void Save() { File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	// the assets that the host put in, under their paths
	public static class Resources
	{
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			Object o;
			assets.TryGetValue(path, out o);
			return o as T;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return assets.Where(a => a.Key == path || a.Key.StartsWith(path + "/")).Select(a => a.Value).OfType<T>().ToArray();
		}
	}

	// the sign-in service is not here: nobody is signed in, unless a test says so; reports are kept
	public static class Social
	{
		public class LocalUser
		{
			public bool authenticated;
			public void Authenticate(Action<bool> callback) { callback(false); }
		}

		public static readonly LocalUser localUser = new LocalUser();
		public static readonly List<string> reported = new List<string>();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reported.Add(achievementID + " " + progress);
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			reported.Add(board + " " + score);
			callback(true);
		}
	}
}
