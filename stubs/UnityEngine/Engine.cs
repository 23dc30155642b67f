// Stand-in for the Unity engine's player loop: scene loading, waking, the frame and its message calls.
// This is the stand-in's own surface for the host (example/, tests), not Unity API.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static Action<string> loader;
		internal static string pendingLoad;
		public static readonly List<string> LoadedScenes = new List<string>();
		public static bool LoadingScene { get; private set; }

		public static void SetSceneLoader(Action<string> sceneLoader) { loader = sceneLoader; }
		internal static void Register(GameObject go) { objects.Add(go); }

		// A GameObject outside the scene, to serve as Instantiate's original.
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		public static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in objects.ToArray()) if (go.inScene) yield return go;
		}

		public static void LoadScene(string name)
		{
			pendingLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.keep) Kill(go);
			LoadedScenes.Add(name);
			LoadingScene = true;
			try { loader(name); }
			finally { LoadingScene = false; }
			foreach (GameObject go in SceneObjects()) if (go.transform.parent == null) Wake(go);
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			toDestroy.Clear(); coroutines.Clear(); LoadedScenes.Clear();
			pendingLoad = null;
			Time.timeScale = 1; Time.time = 0;
			Input.Reset(); GUI.Reset(); Application.Reset(); PlayerPrefs.FileName = PlayerPrefs.FileName;
			Random.generator = new System.Random(0);
			Physics2D.gravity = new Vector2(0, -9.81f);
			AudioListener.pause = false;
		}

		public static int Run(int frames, Func<bool> until = null)
		{
			for (int i = 0; i < frames; i++)
			{
				if (until != null && until()) return i;
				Frame();
			}
			return frames;
		}

		public static void Frame()
		{
			// Time moves by one fixed deltaTime each frame, and FixedUpdate and the physics step
			// below run exactly once per frame with that step, unlike Unity, where frame time is
			// real elapsed time and fixed steps may run zero or several times in a frame.
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live)
				if (!b.started && Active(b)) { b.started = true; Messages.Call(b, "Start"); }
			Each(live, "FixedUpdate");
			Physics2D.Simulate(Time.deltaTime);
			foreach (GameObject go in Input.TakeClicks())
				if (go && go.activeInHierarchy) go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			Each(live, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.owner || !c.owner.gameObject.activeInHierarchy || !Step(c)) coroutines.Remove(c);
			Each(live, "LateUpdate");
			Renderer.UpdateVisibility();
			GUI.BeginFrame();
			Each(live, "OnGUI");
			for (int i = 0; i < toDestroy.Count; i++)
				if (toDestroy[i].Value <= Time.time) { DestroyNow(toDestroy[i].Key); toDestroy.RemoveAt(i--); }
			if (pendingLoad != null) LoadScene(pendingLoad);
		}

		static List<MonoBehaviour> Live()
		{
			var l = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				if (go.activeInHierarchy && !go.unborn)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && c.awoken) l.Add((MonoBehaviour)c);
			return l;
		}
		static bool Active(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
		static void Each(List<MonoBehaviour> live, string message)
		{
			foreach (MonoBehaviour b in live) if (b.started && Active(b)) Messages.Call(b, message);
		}

		internal static bool Step(Coroutine c)
		{
			// Only WaitForSeconds holds the routine back, and any other yielded value resumes it
			// on the next frame, unlike Unity, which waits for a yielded Coroutine to finish.
			var w = c.waiting as WaitForSeconds;
			if (w != null && Time.time < w.until) return true;
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e) { Debug.LogException(e); return false; }
			c.waiting = c.routine.Current;
			return true;
		}

		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy || go.destroyed) return;
			Transform[] children = go.transform.children.ToArray();
			foreach (Component c in go.components.ToArray()) WakeComponent(c);
			foreach (Transform child in children) Wake(child.gameObject);
		}

		internal static void WakeComponent(Component c)
		{
			if (c.destroyed || !c.gameObject.activeInHierarchy) return;
			bool first = !c.awoken;
			c.awoken = true;
			if (first) Messages.Call(c, "Awake");
			var b = c as Behaviour;
			if (b != null && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) Messages.Call(c, "OnEnable");
		}

		internal static void Disable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) Messages.Call(c, "OnDisable");
			foreach (Transform child in go.transform.children.ToArray()) Disable(child.gameObject);
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		/// <summary>
		/// Neither this nor Kill sends OnDisable or OnDestroy, unlike Unity, which sends both to
		/// scripts as they are destroyed, and also when a scene is unloaded.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			var c = obj as Component;
			if (c != null)
			{
				// Destroying a Transform removes its whole GameObject here, unlike Unity, which
				// refuses to destroy a Transform and logs an error.
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var go = obj as GameObject;
			if (go == null) { obj.destroyed = true; return; }
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			Kill(go);
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
		}
	}

	// Finds message methods by name through a class and its base classes, private ones too; the most derived one wins.
	static class Messages
	{
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		static MethodInfo Find(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo m;
			if (cache.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsAbstract) { m = mi; if (mi.GetParameters().Length == 0) break; }
			cache[key] = m;
			return m;
		}

		internal static bool Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static void Send(GameObject go, string name, object arg, SendMessageOptions options)
		{
			bool received = false;
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) received |= Call(c, name, arg);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver on " + go.name);
		}
	}
}
