// Stand-in for the Unity engine's static services, which is not rebuilt here: time, input, screen,
// application, saved data, logging, 2D physics queries and vibration, as the scripts use them.
// What the player would see or feel is printed to the console, the host's screen here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float) (Engine.frame * (double) Engine.STEP); } }
		public static float deltaTime { get { return Engine.STEP; } }
	}

	public enum KeyCode
	{
		Alpha1, Alpha2, Alpha3, Alpha4, E, Escape, H, J, L, P, Q, R, T, W, Z
	}

	/// <summary>
	/// The host sets what is held; a press or release counts for the one frame of the change.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool mouseHeld, mouseWasHeld;
		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysWereHeld = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return keysHeld.Contains(key) && !keysWereHeld.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !keysHeld.Contains(key) && keysWereHeld.Contains(key); }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !mouseWasHeld; }
		public static bool GetMouseButtonUp(int button) { return !mouseHeld && mouseWasHeld; }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 1280;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static bool isEditor { get { return Engine.editMode; } }
		public static bool isPlaying { get { return !Engine.editMode; } }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Physics2D
	{
		/// <summary>
		/// Each collider of an active object whose box meets the circle.
		/// </summary>
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			return Engine.Colliders().Where(c =>
			{
				float dx = Math.Max(Math.Abs(point.x - c.centre.x) - c.halfSize.x, 0);
				float dy = Math.Max(Math.Abs(point.y - c.centre.y) - c.halfSize.y, 0);
				return dx * dx + dy * dy <= radius * radius;
			}).ToArray();
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("vibrate"); }
	}
}
