// Plain stand-in for the Unity engine: Object (null-like when destroyed), Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int lastId;
		readonly int id = ++lastId;
		internal bool gone;  // really destroyed (end of frame)
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }
		public int GetInstanceID() => id;

		static bool Dead(Object o) => o is null || o.gone;
		public static implicit operator bool(Object o) => !Dead(o);
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is null ? gone : o is Object b && this == b;
		public override int GetHashCode() => id;
		public override string ToString() => name;

		public static void Destroy(Object obj, float t = 0) => Host.Destroy(obj, t);

		public static Object[] FindObjectsOfType(Type type) {
			var found = new List<Component>();
			foreach (var go in Host.SceneObjects)
				if (go.activeInHierarchy)
					foreach (var c in go.comps)
						if (type.IsInstanceOfType(c)) found.Add(c);
			var a = (Object[])Array.CreateInstance(type, found.Count);
			for (int i = 0; i < a.Length; i++) a[i] = found[i];
			return a;
		}

		public static Object Instantiate(Object original) => Copy(original, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
			Copy(original, t => { t.position = position; t.rotation = rotation; });

		// Copies the GameObject hierarchy (of a component: its GameObject, returning the matching component).
		static Object Copy(Object original, Action<Transform> place) {
			var src = original as GameObject ?? (original as Component)?.gameObject;
			if (src is null) throw new ArgumentException("Instantiate: not a GameObject or Component");
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = src.transform.position;
			copy.transform.rotation = src.transform.rotation;
			place?.Invoke(copy.transform);
			foreach (var kv in map)
				if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, c.GetType(), map);
			Host.Wake(copy);
			return map.TryGetValue(original, out var r) ? r : null;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(src.name) { tag = src.tag, active = src.active };
			map[src] = go;
			map[src.transform] = go.transform;
			var t = go.transform;
			t.SetParent(parent, false);
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			foreach (var c in src.comps)
				if (!(c is Transform)) map[c] = go.Add(c.GetType(), false);
			foreach (var ch in src.transform.children) CopyTree(ch.gameObject, t, map);
			return go;
		}

		// Fields the engine serializes: public ones of game scripts, all of the stand-in's own (not [NonSerialized]).
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map) {
			for (var t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType) {
				if (t == typeof(MonoBehaviour)) continue;
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((engine || f.IsPublic) && !f.IsNotSerialized && !f.IsInitOnly)
						f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map) {
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (v is Array a) {
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(CopyValue(b.GetValue(i), map), i);
				return b;
			}
			if (v is IList l && v.GetType().IsGenericType) {
				var n = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e in l) n.Add(CopyValue(e, map));
				return n;
			}
			if (v != null && Plain(v.GetType())) {
				var n = Activator.CreateInstance(v.GetType());
				CopyFields(v, n, v.GetType(), map);
				return n;
			}
			return v;
		}

		// A [Serializable] class of the game or the stand-in: the engine stores it by value.
		static bool Plain(Type t) => t.IsClass && t.IsDefined(typeof(SerializableAttribute), false)
			&& t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t);

		// What the inspector leaves in a new component's public fields: "" for strings, empty arrays and lists,
		// new instances of [Serializable] classes.
		internal static void SerializedDefaults(Component c) {
			for (var t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
					var ft = f.FieldType;
					if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null || typeof(Object).IsAssignableFrom(ft)) continue;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if ((Plain(ft) || ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
						&& ft.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(ft));
				}
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
}

namespace UnityEngine.SceneManagement {
	// Only `using`d by two scripts; a namespace needs a type.
	public static class SceneManager { }
}
