// Plain stand-in for the Unity engine: GameObject, Component, Behaviour, MonoBehaviour and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool active = true, asset;
		internal readonly int born = Host.Stamp;  // when it was made (Host.Stamp)
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name = "New Game Object") {
			this.name = name;
			transform = (Transform)Add(typeof(Transform), false);
			Host.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		// In the scene: alive and not part of an asset (prefab) hierarchy.
		internal bool inScene { get {
			for (var t = transform; t != null; t = t.parent) if (t.gameObject.asset) return false;
			return !gone;
		} }

		public void SetActive(bool value) {
			active = value;
			if (value) Host.Wake(this);
		}

		internal Component Add(Type type, bool wake) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			comps.Add(c);
			if (c is MonoBehaviour b) {
				Object.SerializedDefaults(c);
				Host.behaviours.Add(b);
				if (wake) Host.Wake(this);
			}
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)Add(typeof(T), true);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) {
			foreach (var c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
		public Component GetComponentInChildren(Type type) {
			var all = new List<Component>();
			Collect(type, all, true);
			return all.Count > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() {
			var all = new List<Component>();
			Collect(typeof(T), all, false);
			var r = new T[all.Count];
			for (int i = 0; i < r.Length; i++) r[i] = (T)(object)all[i];
			return r;
		}
		// Depth first, this object first; only active objects, as the engine does by default.
		void Collect(Type type, List<Component> into, bool first) {
			if (!activeInHierarchy) return;
			foreach (var c in comps) if (type.IsInstanceOfType(c)) { into.Add(c); if (first) return; }
			foreach (var ch in transform.children) { ch.gameObject.Collect(type, into, first); if (first && into.Count > 0) return; }
		}
		public T GetComponentInParent<T>() {
			for (var t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(typeof(T)) is Component c) return (T)(object)c;
			return default;
		}

		static IEnumerable<GameObject> Live() {
			foreach (var go in Host.SceneObjects) if (go.activeInHierarchy) yield return go;
		}
		public static GameObject Find(string name) {
			foreach (var go in Live()) if (go.name == name) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (var go in Live()) if (go.tag == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			var r = new List<GameObject>();
			foreach (var go in Live()) if (go.tag == tag) r.Add(go);
			return r.ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public Component GetComponentInChildren(Type type) => gameObject.GetComponentInChildren(type);
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal readonly List<Coroutine> routines = new List<Coroutine>();

		// The game's debug prints stay quiet.
		public static void print(object message) { }

		public Coroutine StartCoroutine(IEnumerator routine) {
			var co = new Coroutine(routine);
			if (co.Step()) routines.Add(co);
			return co;
		}
	}

	public sealed class Coroutine {
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool endOfFrame;  // waits for the end-of-frame pass
		internal int stamp;        // when it last yielded (Host.Stamp)
		internal Coroutine(IEnumerator r) { stack.Push(r); }

		// Runs to the next yield; false when finished.
		internal bool Step() {
			while (stack.Count > 0) {
				var top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { stack.Push(inner); continue; }
				endOfFrame = top.Current is WaitForEndOfFrame;
				stamp = Host.Stamp;
				return true;
			}
			return false;
		}
	}

	public sealed class WaitForEndOfFrame { }
}
