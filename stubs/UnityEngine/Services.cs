// Stand-in for the Unity engine: time, prefs, scenes, resources, input, logging, sign-in and web
// requests, each in its plainest form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Counts frames at a fixed sixty a second, so it follows the frame loop and not the wall
		/// clock as Unity's does.
		/// </summary>
		public static float realtimeSinceStartup { get { return EngineHost.frames / 60f; } }
		internal static float time;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal System.Collections.IEnumerator routine;
		internal string name;
		internal bool done;
		internal object wait;
		internal int frame;
		internal float until;
		internal Coroutine waiter;
	}

	// Kept in a plain text file, one "key<TAB>type value" a line, so a later launch sees the values.
	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		internal static void Open(string path) {
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[line[0]] = line[1];
		}
		public static int GetInt(string key) { return Get(key, 'i', out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0; }
		public static float GetFloat(string key) { return Get(key, 'f', out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0; }
		public static void SetInt(string key, int value) { Set(key, "i" + value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture)); }

		static bool Get(string key, char type, out string value) {
			value = values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null;
			return value != null;
		}
		static void Set(string key, string value) {
			values[key] = value;
			// Rewrites the whole file on every set, while Unity keeps changes in memory until Save
			// or quit.
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Application {
		// The scene changes at the start of the next frame.
		public static void LoadLevel(string name) { EngineHost.pending = name; }
		/// <summary>
		/// Only prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Resources {
		public static Object Load(string path) { return EngineHost.resources.TryGetValue(path, out Object o) ? o : null; }
	}

	public enum TouchPhase { Began, Stationary = 2, Ended }

	public struct Touch {
		public TouchPhase phase { get; internal set; }
	}

	public static class Input {
		internal static readonly List<Touch> fingers = new List<Touch>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		public static Touch[] touches { get { return fingers.ToArray(); } }
		public static int touchCount { get { return fingers.Count; } }
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKey(string name) { return keys.Contains(name); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// Draws nothing, where Unity draws the ray in the editor's scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// A sign-in service is not rebuilt: signing in always fails.
	public static class Social {
		public static LocalUser localUser { get; } = new LocalUser();
	}

	public class LocalUser {
		public void Authenticate(Action<bool> callback) { callback(false); }
	}

	public class WWW {
		readonly Task fetch;
		public string error { get; private set; }

		public WWW(string url) { fetch = Fetch(url); }

		async Task Fetch(string url) {
			try {
				using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
					await client.GetByteArrayAsync(url);
			} catch (Exception e) {
				error = e.Message;
			}
		}
		internal void Wait() { fetch.Wait(); }
	}
}
