// Plain stand-in for the Unity engine: Transform with a parent/child hierarchy.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get => _parent; set => SetParent(value); }
		public Transform root => _parent is null ? this : _parent.root;
		public int childCount => children.Count;
		public Transform GetChild(int i) => children[i];
		/// <summary>
		/// Only direct children are matched, by their whole name; Unity's Transform.Find also
		/// accepts a slash-separated path down the hierarchy.
		/// </summary>
		public Transform Find(string name) {
			foreach (var c in children) if (c.name == name) return c;
			return null;
		}

		public void SetParent(Transform p, bool worldPositionStays = true) {
			Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
			if (!worldPositionStays) return;
			position = pos; rotation = rot;
			var ps = p is null ? Vector3.one : p.lossyScale;
			localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Vector3 TransformPoint(Vector3 p) {
			var v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return _parent is null ? v : _parent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 w) {
			var v = Quaternion.Inverse(localRotation) * ((_parent is null ? w : _parent.InverseTransformPoint(w)) - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}

		public Vector3 position {
			get => _parent is null ? localPosition : _parent.TransformPoint(localPosition);
			set => localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => _parent is null ? localRotation : _parent.rotation * localRotation;
			set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

		// Space.Self, as the engine's default: the move follows the object's rotation.
		public void Translate(Vector3 v) => position += rotation * v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 euler) => localRotation = (localRotation * Quaternion.Euler(euler)).Normalized();
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	}
}
