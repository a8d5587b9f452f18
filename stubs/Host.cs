// Stand-in only, no Unity counterpart: the engine's frame loop, scene loading and prefab registry, driven by the
// host program (the example and the tests) in place of Unity's player.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal class Call { public MonoBehaviour target; public string method; public float at, repeat; }

		/// <summary>
		/// Every frame lasts this fixed length, unlike Unity, where deltaTime changes with how long
		/// the device takes for each frame.
		/// </summary>
		public static float frameTime = 0.05f;
		public static KeyCode keyDown;
		public static bool quit;
		public static string prefsPath;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Call> calls = new List<Call>();
		internal static int loading;
		internal static string levelToLoad;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = new GameObject(path, build); }
		internal static GameObject Prefab(string path) { GameObject p; prefabs.TryGetValue(path, out p); return p; }

		/// <summary>A new process: no objects, scenes, prefabs, prefs, timers or time.</summary>
		public static void Reset() {
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); destroyQueue.Clear(); calls.Clear(); scenes.Clear(); prefabs.Clear();
			loading = 0; levelToLoad = null; keyDown = KeyCode.None; quit = false; prefsPath = null;
			Time.Reset(); PlayerPrefs.DeleteAll(); Random.state = new System.Random(0);
			Screen.width = 1280; Screen.height = 720; Input.mousePosition = Vector3.zero;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.loadedLevelName = "";
			SystemInfo.supportsAccelerometer = true;
		}

		/// <summary>Sets the file that PlayerPrefs.Save writes and reads what it holds.</summary>
		public static void UsePrefsFile(string path) {
			prefsPath = path;
			PlayerPrefs.Read(path);
		}

		public static void Run(float seconds) {
			for (float t = 0f; t < seconds - 0.0001f; t += frameTime) Frame();
		}

		public static void Frame() {
			Time.Advance(frameTime);
			var live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in live.Where(b => b.enabled && b.awoken && !b.started)) {
				b.started = true;
				Send(b, "Start", null);
			}
			foreach (var b in live.Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy)) Send(b, "Update", null);
			foreach (var c in calls.Where(c => c.at <= Time.time).ToList()) {
				if (c.repeat < 0f) calls.Remove(c); else c.at += Math.Max(c.repeat, frameTime);
				if (c.target) Send(c.target, c.method, null);
			}
			keyDown = KeyCode.None;
			EndOfFrame();
		}

		static void EndOfFrame() {
			while (destroyQueue.Count > 0) {
				var o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o, true);
			}
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				foreach (var g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g, true);
				Application.loadedLevelName = name;
				loading++;
				scenes[name]();
				EndLoad();
			}
		}

		static void DestroyNow(Object o, bool message) {
			if (!o) return;
			var go = o as GameObject;
			if (go == null) {
				var c = (Component)o;
				if (message && c is MonoBehaviour && ((MonoBehaviour)c).awoken) Send(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				calls.RemoveAll(x => x.target == c);
				return;
			}
			foreach (var t in go.transform.children.ToList()) DestroyNow(t.gameObject, message);
			foreach (var c in go.components.ToList()) DestroyNow(c, message);
			go.destroyed = true;
			go.transform.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static void EndLoad() {
			if (--loading == 0) WakeAll();
		}

		internal static void WakeAll() {
			for (int i = 0; i < objects.Count; i++) {
				var g = objects[i];
				if (!g.destroyed && g.activeInHierarchy)
					foreach (var c in g.components.ToList()) Wake(c);
			}
		}

		internal static void Wake(Component c) {
			var b = c as MonoBehaviour;
			if (b != null && !b.awoken && c.gameObject.activeInHierarchy) {
				b.awoken = true;
				Send(b, "Awake", null);
			}
		}

		internal static void Schedule(MonoBehaviour target, string method, float time, float repeat) {
			calls.Add(new Call { target = target, method = method, at = Time.time + time, repeat = repeat });
		}

		/// <summary>Calls a message method by name, private ones too, taking the value when the method has a parameter.</summary>
		internal static void Send(Component c, string method, object value) {
			var type = c.GetType();
			string key = type.FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (var t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e) {
				// The exception leaves Frame and reaches the host program, unlike Unity's player,
				// which logs it and goes on with the other objects and later frames.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
