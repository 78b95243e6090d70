// Stand-in for the Unity engine: math, colours, time, input, application, logging, saved settings and scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Max(0f, Mathf.Min(1f, t));
			return a + (b - a) * t;
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public static class Mathf
	{
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
	}

	public static class Random
	{
		static System.Random s_random = new System.Random();

		public static int Range(int min, int max) { return s_random.Next(min, max); }
		/// <summary>
		/// Never returns max itself, while Unity's float Range can.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
		public static int RandomRange(int min, int max) { return Range(min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	// The host reports a key or the mouse button; it reads as down or up for the next frame only.
	public static class Input
	{
		static HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
		static bool s_mouseDown, s_mouseUp;

		public static void ReportKey(KeyCode key) { s_keys.Add(key); }
		public static void ReportMouse(bool down) { if (down) s_mouseDown = true; else s_mouseUp = true; }

		public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_mouseUp; }

		internal static void EndFrame()
		{
			s_keys.Clear();
			s_mouseDown = s_mouseUp = false;
		}
	}

	public enum SystemLanguage { English, Korean }

	public static class Application
	{
		public static int targetFrameRate;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		/// <summary>
		/// Sets the flag that ends Host's command loop and frame waits; Unity instead closes the
		/// player and ignores the call in the editor.
		/// </summary>
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing and returns nothing; Unity's version unloads unreferenced assets and
		/// returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	// Kept in memory for as long as the program runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> s_prefs = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) { return s_prefs.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { s_prefs[key] = value; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		// The scene is built again at the end of this frame.
		public static void LoadScene(string sceneName) { Engine.s_pending = sceneName; }

		public static Scene GetActiveScene() { return new Scene { name = Engine.s_active }; }
	}
}
