// Stand-in for the Unity 4 engine (UnityEngine): value types, maths, time, the device values (set by the host as
// a device would), PlayerPrefs (kept in memory, Save writes Host.prefsPath), Application and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y; } }
		public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }
		public float SqrMagnitude() { return sqrMagnitude; }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		/// <summary>
		/// Prints each float in full, unlike Unity, whose ToString rounds each component to one
		/// decimal, so text built from vectors can differ.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>
		/// t is not clamped here, unlike Unity's Vector3.Lerp, which clamps it to 0..1. A t outside
		/// that range therefore goes past a or b.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color Lerp(Color x, Color y, float t) {
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum Space { World, Self }
	public enum KeyCode { None, Escape }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class SleepTimeout {
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float LerpAngle(float a, float b, float t) {
			float d = ((b - a) % 360f + 540f) % 360f - 180f;
			return a + d * Clamp01(t);
		}
		public static float Abs(float v) { return Math.Abs(v); }
		public static float Sin(float v) { return (float)Math.Sin(v); }
		public static float Cos(float v) { return (float)Math.Cos(v); }
		public static float Sqrt(float v) { return (float)Math.Sqrt(v); }
		public static int RoundToInt(float v) { return (int)Math.Round(v); }
		public static int FloorToInt(float v) { return (int)Math.Floor(v); }
		public static int CeilToInt(float v) { return (int)Math.Ceiling(v); }
	}

	public static class Time {
		static double scaled, real;
		public static float timeScale = 1f;
		public static float time { get { return (float)scaled; } }
		public static float deltaTime { get; private set; }
		public static float realtimeSinceStartup { get { return (float)real; } }
		/// <summary>
		/// Real time grows only by the seconds the host passes each frame. In Unity,
		/// realtimeSinceStartup follows the device's clock.
		/// </summary>
		internal static void Advance(float realSeconds) {
			real += realSeconds;
			deltaTime = realSeconds * timeScale;
			scaled += deltaTime;
		}
		internal static void Reset() { scaled = real = deltaTime = 0f; timeScale = 1f; }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class SystemInfo {
		public static bool supportsAccelerometer = true;
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Host.keyDown == key; }
	}

	public static class Random {
		/// <summary>
		/// Seeded with 0, so every run draws the same sequence, unlike Unity, whose starting seed
		/// differs from run to run.
		/// </summary>
		internal static System.Random state = new System.Random(0);
		public static int Range(int min, int max) { return max <= min ? min : state.Next(min, max); }
		/// <summary>
		/// Never returns max, because NextDouble stays below 1, unlike Unity's float Range, which
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)state.NextDouble() * (max - min); }
	}

	public static class Resources {
		public static Object Load(string path) { return Host.Prefab(path); }
	}

	public static class Application {
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
		public static void Quit() { Host.quit = true; PlayerPrefs.Save(); }
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		static T Get<T>(string key, T defaultValue) {
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		/// <summary>Writes one line a key: type letter, key and value, escaped.</summary>
		public static void Save() {
			if (Host.prefsPath == null) return;
			File.WriteAllLines(Host.prefsPath, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s")
				+ Uri.EscapeDataString(kv.Key) + " " + Uri.EscapeDataString(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
		}

		internal static void Read(string path) {
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path)) {
				var parts = line.Substring(1).Split(' ');
				string key = Uri.UnescapeDataString(parts[0]), v = Uri.UnescapeDataString(parts[1]);
				var inv = System.Globalization.CultureInfo.InvariantCulture;
				values[key] = line[0] == 'i' ? int.Parse(v) : line[0] == 'f' ? (object)float.Parse(v, inv) : v;
			}
		}
	}
}
