// Plain stand-in for the Unity engine: immediate-mode GUI that records what the Repaint pass of OnGUI drew.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public struct Drawn { public string Content; public Rect Position; }
		public static List<Drawn> LastPass = new List<Drawn>();
		public static int depth;
		public static Color color = Color.white, contentColor = Color.white, backgroundColor = Color.white;

		internal static void Reset() {
			LastPass.Clear();
			depth = 0;
			color = contentColor = backgroundColor = Color.white;
		}
		static void Draw(string content, Rect r) => LastPass.Add(new Drawn { Content = content, Position = r });

		public static void DrawTexture(Rect position, Texture image) => Draw(image ? image.name : "", position);
		public static string TextField(Rect position, string text, GUIStyle style) { Draw(text, position); return text; }
		public static string TextArea(Rect position, string text, GUIStyle style) { Draw(text, position); return text; }
		public static void FocusControl(string name) { }
	}

	// Each frame OnGUI gets a Layout event, then a Repaint event.
	public enum EventType { Layout, Repaint }

	public class Event {
		public static Event current = new Event();
		public EventType type;
	}

	[Serializable]
	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	[Serializable]
	public class GUIStyleState {
		public Color textColor = Color.white;
	}
}
