// Stand-in of the Unity engine (not the engine): the frame loop, scene loading, time, input and saved prefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the host drives: the scene, its frames, the input and what the GUI drew
	public static class Engine
	{
		public const float Step = 0.02f;
		public static readonly List<GameObject> Scene = new ();
		public static readonly Dictionary<string, Action> Scenes = new ();
		public static readonly List<string> Drawn = new (), Log = new ();
		public static Vector2 Mouse;
		public static bool Click;
		public static KeyCode Key;
		static readonly List<(MonoBehaviour b, float at, Action run)> timers = new ();
		static int frames;

		// A new run: no objects, no timers, time back at zero
		public static void Reset ()
		{
			Scene.ForEach (g => g.destroyed = true);
			Scene.Clear ();
			timers.Clear ();
			Log.Clear ();
			frames = 0;
		}

		public static void Frame ()
		{
			Time.deltaTime = Step;
			Time.time = ++frames * Step;
			Awaken ();
			foreach (var b in Behaviours ())
				if (b && !b.started) {
					b.started = true;
					if (Call (b, "Start", out var r) && r is IEnumerator routine)
						Resume (b, routine);
				}
			foreach (var b in Behaviours ())
				if (b)
					Call (b, "Update", out _);
			foreach (var t in timers.Where (t => t.at <= Time.time + 1e-4f).ToList ()) {
				timers.Remove (t);
				if (t.b && t.b.gameObject.activeInHierarchy)
					t.run ();
			}
			Drawn.Clear ();
			foreach (var b in Behaviours ())
				if (b)
					Call (b, "OnGUI", out _);
			Click = false;
			Key = KeyCode.None;
		}

		internal static void Awaken ()
		{
			foreach (var b in Behaviours ())
				if (!b.awoke) {
					b.awoke = true;
					Call (b, "Awake", out _);
				}
		}

		static List<MonoBehaviour> Behaviours () => Scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		internal static void Later (MonoBehaviour b, float seconds, Action run) => timers.Add ((b, Time.time + seconds, run));

		// Runs a coroutine up to its next yield
		static void Resume (MonoBehaviour b, IEnumerator routine)
		{
			if (routine.MoveNext ())
				Later (b, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume (b, routine));
		}

		// Calls a method found by name, private or public; false when there is none
		internal static bool Call (object target, string method, out object result)
		{
			var m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			result = m?.Invoke (target, null);
			return m != null;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		// Destroys the scene but what is kept on load, then builds the named scene where the host has one
		public static void LoadLevel (string name)
		{
			foreach (var g in Engine.Scene.Where (g => !g.root.keep).ToList ()) {
				g.destroyed = true;
				Engine.Scene.Remove (g);
			}
			loadedLevelName = name;
			if (Engine.Scenes.TryGetValue (name, out var build))
				build ();
		}
	}

	public static class Time { public static float time, deltaTime; }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public enum KeyCode { None, Escape }

	public static class Input { public static bool GetKeyDown (KeyCode key) => Engine.Key == key; }

	public static class Screen { public static int width = 1280, height = 720; }

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Log.Add (message.ToString ());
			Console.WriteLine (message);
		}
	}

	public static class Mathf
	{
		public static float MoveTowards (float current, float target, float maxDelta) =>
			Math.Abs (target - current) <= maxDelta ? target : current + Math.Sign (target - current) * maxDelta;
	}

	// Kept in the file that PLAYERPREFS names, so that a second run finds what the first saved
	public static class PlayerPrefs
	{
		static string path => Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Read () => File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1]) : new ();

		static void Set (string key, string value)
		{
			var prefs = Read ();
			prefs [key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "=" + p.Value));
		}

		// A key saved as another type reads as 0, as in the engine
		static string Get (string key, string type) => Read ().TryGetValue (key, out var v) && v.StartsWith (type) ? v [type.Length..] : "0";

		public static bool HasKey (string key) => Read ().ContainsKey (key);
		public static int GetInt (string key) => int.Parse (Get (key, "int:"));
		public static float GetFloat (string key) => float.Parse (Get (key, "float:"), CultureInfo.InvariantCulture);
		public static void SetInt (string key, int value) => Set (key, "int:" + value);
		public static void SetFloat (string key, float value) => Set (key, "float:" + value.ToString (CultureInfo.InvariantCulture));
	}
}
