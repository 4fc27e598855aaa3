// Plain stand-in for the Unity engine: PlayerPrefs as a real store kept in a file.
// One entry a line: type (i, f, s), tab, key, tab, value; backslash, tab, CR and LF escaped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		static Dictionary<string, (char type, string value)> store;
		static string path;

		public static void HostOpen(string file) {
			path = file;
			store = new Dictionary<string, (char, string)>();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path)) {
				var p = line.Split('\t');
				if (p.Length == 3 && p[0].Length == 1) store[Unescape(p[1])] = (p[0][0], Unescape(p[2]));
			}
		}
		static Dictionary<string, (char type, string value)> Store {
			get {
				if (store == null) HostOpen(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
					?? Path.Combine(AppContext.BaseDirectory, "game.prefs"));
				return store;
			}
		}

		public static void Save() {
			var sb = new StringBuilder();
			foreach (var kv in Store) sb.Append(kv.Value.type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
			File.WriteAllText(path, sb.ToString());
		}
		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		static string Unescape(string s) {
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c; }
				sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Every set rewrites the whole file at once; Unity keeps changes in memory until Save or a
		/// normal quit.
		/// </summary>
		static void Set(string key, char type, string value) { Store[key] = (type, value); Save(); }
		static string Get(string key, char type) => Store.TryGetValue(key, out var v) && v.type == type ? v.value : null;
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(Inv));
		public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", Inv));
		public static void SetString(string key, string value) => Set(key, 's', value ?? "");
		public static int GetInt(string key, int defaultValue = 0) => Get(key, 'i') is string s ? int.Parse(s, Inv) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, 'f') is string s ? float.Parse(s, Inv) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key, 's') ?? defaultValue;
		public static bool HasKey(string key) => Store.ContainsKey(key);
		public static void DeleteAll() { Store.Clear(); Save(); }
	}
}
