// Plain stand-in for the Unity engine: input set by the host for each frame.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static void SetHeld(IEnumerable<string> names) {
			held = new HashSet<string>();
			foreach (var n in names) held.Add(n.ToLowerInvariant());
		}
		public static void SetAxis(string name, float value) => axes[name.ToLowerInvariant()] = value;
		public static void SetMouse(Vector3 screenPosition) => mousePosition = screenPosition;
		public static void ClearAll() {
			held.Clear(); last.Clear(); down.Clear(); up.Clear(); axes.Clear();
			mousePosition = Vector3.zero;
		}

		// Edges, once at the start of a frame.
		internal static void NextFrame() {
			down = new HashSet<string>(held); down.ExceptWith(last);
			up = new HashSet<string>(last); up.ExceptWith(held);
			last = new HashSet<string>(held);
		}

		// Unity's key names ("up", "left shift", "1", "return"...) to KeyCode names, lower case.
		static string Key(string name) {
			var n = name.ToLowerInvariant().Replace(" ", "").Replace("ctrl", "control");
			if (n == "up" || n == "down" || n == "left" || n == "right") return n + "arrow";
			if (n.Length == 1 && char.IsDigit(n[0])) return "alpha" + n;
			return n;
		}
		static string Key(KeyCode k) => k.ToString().ToLowerInvariant();

		public static bool GetKey(KeyCode k) => held.Contains(Key(k));
		public static bool GetKey(string name) => held.Contains(Key(name));
		public static bool GetKeyDown(KeyCode k) => down.Contains(Key(k));
		public static bool GetKeyDown(string name) => down.Contains(Key(name));
		public static bool GetKeyUp(KeyCode k) => up.Contains(Key(k));
		public static bool GetKeyUp(string name) => up.Contains(Key(name));
		public static bool GetButton(string name) => held.Contains(name.ToLowerInvariant());
		public static bool GetButtonDown(string name) => down.Contains(name.ToLowerInvariant());
		public static bool GetButtonUp(string name) => up.Contains(name.ToLowerInvariant());
		public static float GetAxis(string name) => axes.TryGetValue(name.ToLowerInvariant(), out var v) ? v : 0;
		public static bool anyKey => held.Count > 0;
	}

	public enum KeyCode {
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0, Mouse1,
	}
}
