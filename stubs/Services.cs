// Stand-in for Unity's time, input, saved preferences and level loading (UnityEngine API), so the
// game's scripts can run without Unity. Only the members the game's scripts and the host call.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float deltaTime { get { return fixedDeltaTime; } }
		public static float time { get { return Engine.frame * fixedDeltaTime; } }
		public static float timeSinceLevelLoad { get { return (Engine.frame - Engine.levelFrame) * fixedDeltaTime; } }
	}

	public enum KeyCode {
		Escape
	}

	/// <summary>
	/// Keys and buttons are pressed by the host for one frame; axes are held until set again.
	/// </summary>
	public static class Input {
		static readonly HashSet<object> down = new HashSet<object>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetButtonDown (string buttonName) {
			return down.Contains(buttonName);
		}

		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		// The host's side, not Unity's API.
		public static void Press (KeyCode key) {
			down.Add(key);
		}

		public static void Press (string buttonName) {
			down.Add(buttonName);
		}

		public static void SetAxis (string axisName, float value) {
			axes[axisName] = value;
		}

		internal static void Release () {
			down.Clear();
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key, string defaultValue) {
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear();
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The load happens at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
