// Stand-in for the Unity engine, not the engine: time, screen, input, storage and the Java bridge.
// The host sets the input for each frame; storage is kept in memory for the run.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		/// <summary>The frame's length: 1/60 s unless the host sets another.</summary>
		public static float deltaTime { get; set; } = 1f / 60;
	}

	public static class Screen {
		public static int width { get { return 420; } }
		public static int height { get { return 640; } }
	}

	public enum KeyCode { A, D }

	public enum TouchPhase { Stationary, Ended }

	/// <summary>The position is in screen points, y from the top as in GUI rects.</summary>
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKey(KeyCode key) { return heldKeys.Contains(key); }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
	}

	/// <summary>The bridge to a Java class of an Android plugin; there is no Java here, so no ads.</summary>
	public class AndroidJavaObject {
		public AndroidJavaObject(string className) {
			Console.WriteLine("AndroidJavaObject: stand-in for the Java class " + className + "; no ads here");
		}
	}
}
