// Stand-in for the engine's static services (Application, Time, Screen, PlayerPrefs, Debug,
// Input), its enums and attributes, and WaitForSeconds: only what the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Clears the scene and has the host build the scene at that index of its list.</summary>
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(scene => scene.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else Engine.LoadLevel(index);
		}

		public static void Quit() { Engine.quit = true; }
	}

	/// <summary>Game time: deltaTime is the frame's step scaled by timeScale.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720 here; Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory for this process only, while Unity saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return s_Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}
		public static void SetInt(string key, int value) { s_Values[key] = value; }

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return s_Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}
		public static void SetFloat(string key, float value) { s_Values[key] = value; }

		public static void DeleteAll() { s_Values.Clear(); }
	}

	/// <summary>Writes to standard output and keeps each line for the host.</summary>
	public static class Debug
	{
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Write("Error: " + message); }

		static void Write(string line)
		{
			Engine.log.Add(line);
			Console.WriteLine(line);
		}
	}

	/// <summary>The input of the current frame, as the host set it for that frame.</summary>
	public static class Input
	{
		static Vector3 s_Mouse, s_PendingMouse;
		static bool s_Down, s_Up, s_PendingDown, s_PendingUp, s_AutoRelease;
		static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>(), s_KeysUp = new HashSet<KeyCode>();
		static Touch[] s_Touches = new Touch[0];
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		internal static Touch[] pendingTouches = new Touch[0];

		public static Vector3 mousePosition { get { return s_Mouse; } }
		/// <summary>
		/// Only the left button (0) is ever pressed here; Unity reports the right and middle
		/// buttons too.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }

		/// <summary>
		/// GetKey is true only in the frame the key was queued, like GetKeyDown, while Unity's
		/// stays true every frame the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return s_KeysDown.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		/// <summary>Takes a GUI point (top-left origin) and stores it in screen pixels (bottom-left).</summary>
		internal static void Queue(float x, float y, bool down, bool autoRelease)
		{
			s_PendingMouse = new Vector3(x, Screen.height - y, 0);
			s_PendingDown = down;
			s_PendingUp = !down;
			s_AutoRelease = autoRelease;
		}

		internal static void NextFrame()
		{
			s_Mouse = s_PendingMouse;
			s_Down = s_PendingDown;
			s_Up = s_PendingUp;
			s_PendingUp = s_Down && s_AutoRelease;
			s_PendingDown = false;
			s_KeysUp.Clear();
			s_KeysUp.UnionWith(s_KeysDown);
			s_KeysDown.Clear();
			s_KeysDown.UnionWith(pendingKeys);
			pendingKeys.Clear();
			s_Touches = pendingTouches;
			pendingTouches = new Touch[0];
			GUI.click = s_Down ? new Vector2(s_Mouse.x, Screen.height - s_Mouse.y) : (Vector2?)null;
		}

		internal static void Clear()
		{
			pendingKeys.Clear();
			pendingTouches = new Touch[0];
			s_PendingDown = s_PendingUp = false;
			NextFrame();
			s_KeysUp.Clear();
		}
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }
	public enum TextAnchor { UpperLeft }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class Multiline : Attribute { public Multiline(int lines) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}
