// Stand-in for the Unity engine, not the engine: an immediate-mode GUI that draws nothing and
// records what each frame's OnGUI drew, for the host to print.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle FindStyle(string styleName) { return Array.Find(customStyles, s => s.name == styleName); }
	}

	/// <summary>One thing drawn: kind is label, button or texture; alpha is GUI.color's.</summary>
	public record Drawn(string kind, Rect rect, string text, float alpha);

	public enum EventType { Repaint }

	/// <summary>The GUI event being handled; the stand-in's one OnGUI call a frame is the repaint.</summary>
	public class Event {
		public static readonly Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI {
		public static Color color;
		public static GUISkin skin;
		public static readonly List<Drawn> drawn = new List<Drawn>();

		public static void Label(Rect position, string text) { drawn.Add(new Drawn("label", position, text, color.a)); }

		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		public static void DrawTexture(Rect position, Texture image) { drawn.Add(new Drawn("texture", position, null, color.a)); }

		/// <summary>True on the frame a touch lifts inside it.</summary>
		public static bool Button(Rect position, string text) {
			drawn.Add(new Drawn("button", position, text, color.a));
			return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && position.Contains(Input.GetTouch(0).position);
		}
	}
}
