// Stand-in for Unity's engine services: Time, Input, Screen, Application, PlayerPrefs, Debug, Resources, WWW and sound.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float fixedDeltaTime = 1f / 60f;
		public static float timeScale = 1;
		public static float time;
		public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
	}

	public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch { public TouchPhase phase; public Vector2 position; }

	// The host presses and releases keys and the mouse; each change shows in the next frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool mouseHeld, mousePressed, mouseDown, mouseUp;
		static readonly List<GameObject> clicks = new List<GameObject>();
		static string typed = "";
		// This frame's typed text, taken by the text field that has keyboard focus.
		internal static string typing = "";
		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index"); }

		public static void PressKey(KeyCode key) { pressed.Add(key); }
		public static void ReleaseKey(KeyCode key) { released.Add(key); }
		public static void PressMouse(Vector3 screenPosition) { mousePosition = screenPosition; mousePressed = true; }
		public static void ReleaseMouse() { mouseUp = true; }
		// Stands in for the engine's hit test: the object gets OnMouseDown in the next frame.
		public static void Click(GameObject target) { clicks.Add(target); }
		// Keys typed by the player: the next frame hands them to the focused text field; '\b' deletes the character before it.
		public static void Type(string text) { typed += text; }

		internal static void BeginFrame()
		{
			down = new HashSet<KeyCode>(pressed); up = new HashSet<KeyCode>(released);
			held.UnionWith(pressed); held.ExceptWith(released);
			pressed.Clear(); released.Clear();
			typing = typed; typed = "";
			mouseDown = mousePressed; mousePressed = false;
			if (mouseDown) mouseHeld = true;
			if (mouseUp) { mouseHeld = false; mouseUp = false; }
		}
		internal static List<GameObject> TakeClicks()
		{
			var l = new List<GameObject>(clicks);
			clicks.Clear();
			return l;
		}
		internal static void Reset()
		{
			held.Clear(); pressed.Clear(); released.Clear(); down.Clear(); up.Clear(); clicks.Clear();
			mouseHeld = mousePressed = mouseDown = mouseUp = false;
			mousePosition = Vector3.zero;
			typed = typing = "";
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static readonly List<string> OpenedURLs = new List<string>();
		static string url;
		// The page the game is on; a file: URL of the working folder unless the host sets one.
		public static string absoluteURL
		{
			get { return url ?? new Uri(Directory.GetCurrentDirectory() + "/").AbsoluteUri; }
			set { url = value; }
		}
		public static void OpenURL(string address) { OpenedURLs.Add(address); Console.WriteLine("[OpenURL] " + address); }
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
		internal static void Reset() { url = null; OpenedURLs.Clear(); }
	}

	// Kept in a file of the working folder (name settable by the host), loaded on first use, written on each change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file = "PlayerPrefs.txt";
		public static string FileName { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return values;
		}
		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			string v; int i;
			return Values().TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return Values().TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		public static void SetString(string key, string value) { Values()[key] = value; Save(); }
		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Values()) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("[Error] " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("[Exception] " + exception); }
	}

	public static class Resources
	{
		// There is no asset folder here.
		public static Object Load(string path) { return null; }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// A placeholder: nothing is heard; a clip "plays" for its length.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, minDistance = 1, maxDistance = 500;
		public bool loop, playOnAwake = true;
		float startedAt = -1;
		public bool isPlaying
		{
			get { return startedAt >= 0 && clip != null && (loop || Time.time - startedAt < clip.length); }
		}
		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1; }
		public void PlayOneShot(AudioClip oneShot) { }
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { }
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}
