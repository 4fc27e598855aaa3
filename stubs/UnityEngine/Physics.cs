// Plain stand-in for the Unity engine: 2D colliders as boxes, falling bodies, trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 Size => new Vector2(1, 1);
		// World box: position + offset*lossyScale, size*|lossyScale|; rotation ignored.
		internal (Vector2 min, Vector2 max) Box {
			get {
				var t = transform; Vector3 s = t.lossyScale, p = t.position;
				var c = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
				var h = new Vector2(MathF.Abs(Size.x * s.x) / 2, MathF.Abs(Size.y * s.y) / 2);
				return (c - h, c + h);
			}
		}
		internal Rigidbody2D body => GetComponentInParent<Rigidbody2D>();
		internal bool Live => enabled && !gone && gameObject.inScene && gameObject.activeInHierarchy;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Size => size;
	}

	public class Rigidbody2D : Component {
		/// <summary>
		/// A public field here, so a single component can be changed in place, as Fall does; in
		/// Unity velocity is a property, where assigning to velocity.y alone does not compile.
		/// </summary>
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1;
	}

	public class Collision2D {
		public Collider2D collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Rigidbody2D rigidbody => collider.body;
	}

	public static class Physics2D {
		internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		const float Eps = 1e-4f;

		// Objects made after this frame's Start pass join the next step, as in the engine.
		internal static void Step(float dt) {
			var objs = new List<GameObject>();
			foreach (var go in Host.SceneObjects) if (go.activeInHierarchy && go.born <= Time.frameCount * 10 + 2) objs.Add(go);
			var all = new List<Collider2D>();
			foreach (var go in objs)
				foreach (var c in go.comps) if (c is Collider2D col && col.Live) all.Add(col);
			foreach (var go in objs)
				if (go.GetComponent<Rigidbody2D>() is Rigidbody2D rb && !rb.isKinematic) Fall(rb, all, dt);

			var now = new HashSet<(Collider2D, Collider2D)>();
			var boxes = all.ConvertAll(c => c.Box);
			var bodies = all.ConvertAll(c => c.body);
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider2D a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || bodies[i] != null && bodies[i] == bodies[j]) continue;  // parts of one body never meet
					// Any two live colliders that touch are reported, even when neither has a
					// Rigidbody2D; Unity reports trigger and collision pairs only when at least
					// one of the two has a body.
					if (Touch(boxes[i], boxes[j], a.isTrigger || b.isTrigger ? 0 : 0.01f)) now.Add((a, b));
				}
			foreach (var p in now) {
				bool trig = p.Item1.isTrigger || p.Item2.isTrigger, first = contacts.Add(p);
				string msg = trig ? (first ? "OnTriggerEnter2D" : "OnTriggerStay2D") : (first ? "OnCollisionEnter2D" : "OnCollisionStay2D");
				Tell(p.Item1, p.Item2, msg, trig); Tell(p.Item2, p.Item1, msg, trig);
			}
			foreach (var p in new List<(Collider2D, Collider2D)>(contacts)) {
				if (now.Contains(p)) continue;
				contacts.Remove(p);
				bool trig = p.Item1.isTrigger || p.Item2.isTrigger;
				string msg = trig ? "OnTriggerExit2D" : "OnCollisionExit2D";
				Tell(p.Item1, p.Item2, msg, trig); Tell(p.Item2, p.Item1, msg, trig);
			}
		}

		static bool Touch((Vector2 min, Vector2 max) a, (Vector2 min, Vector2 max) b, float eps) =>
			a.min.x <= b.max.x + eps && b.min.x <= a.max.x + eps && a.min.y <= b.max.y + eps && b.min.y <= a.max.y + eps;

		// The message goes to the behaviours on the collider's own object, with the other collider.
		static void Tell(Collider2D self, Collider2D other, string msg, bool trigger) {
			if (self.gone || !self.gameObject.inScene) return;
			object arg = trigger ? other : new Collision2D { collider = other };
			foreach (var c in self.gameObject.comps.ToArray())
				if (c is MonoBehaviour b && Host.Runs(b)) Host.Send(b, msg, arg);
		}

		// Gravity, then the move: vertical first (landing on tops, stopping under ceilings), then horizontal
		// (stopping at walls); last, pushed out of any static solid it was moved into.
		static void Fall(Rigidbody2D rb, List<Collider2D> all, float dt) {
			// Gravity is fixed at 9.81 down per second squared, scaled by gravityScale; Unity
			// reads it from Physics2D.gravity, which can be changed and only defaults to that
			// value.
			rb.velocity.y -= 9.81f * rb.gravityScale * dt;
			var mine = new List<Collider2D>();
			var walls = new List<Collider2D>();
			foreach (var c in all) {
				if (c.isTrigger) continue;
				if (c.body == rb) mine.Add(c); else walls.Add(c);
			}
			var t = rb.transform;
			float dy = rb.velocity.y * dt, dx = rb.velocity.x * dt;
			foreach (var m in mine)
				foreach (var w in walls) dy = Sweep(m.Box, w.Box, 1, dy, ref rb.velocity.y);
			t.position += new Vector3(0, dy, 0);
			foreach (var m in mine)
				foreach (var w in walls) dx = Sweep(m.Box, w.Box, 0, dx, ref rb.velocity.x);
			t.position += new Vector3(dx, 0, 0);
			foreach (var m in mine)
				foreach (var w in walls) {
					var wb = w.body;
					if (wb != null && !wb.isKinematic) continue;
					var (a, b) = (m.Box, w.Box);
					float left = a.max.x - b.min.x, right = b.max.x - a.min.x, down = a.max.y - b.min.y, up = b.max.y - a.min.y;
					float least = MathF.Min(MathF.Min(left, right), MathF.Min(down, up));
					if (least <= 0.01f) continue;
					if (least == up) { t.position += new Vector3(0, up, 0); if (rb.velocity.y < 0) rb.velocity.y = 0; }
					else if (least == down) t.position -= new Vector3(0, down, 0);
					else if (least == left) t.position -= new Vector3(left, 0, 0);
					else t.position += new Vector3(right, 0, 0);
				}
		}

		// Moves box a by d along an axis (0 = x, 1 = y) unless it would enter b; then it stops at b's face.
		static float Sweep((Vector2 min, Vector2 max) a, (Vector2 min, Vector2 max) b, int axis, float d, ref float v) {
			int o = 1 - axis;
			if (a.min[o] >= b.max[o] - Eps || b.min[o] >= a.max[o] - Eps) return d;
			if (d < 0 && a.min[axis] >= b.max[axis] - 0.01f && a.min[axis] + d < b.max[axis]) { v = 0; return MathF.Min(0, b.max[axis] - a.min[axis]); }
			if (d > 0 && a.max[axis] <= b.min[axis] + 0.01f && a.max[axis] + d > b.min[axis]) { v = 0; return MathF.Max(0, b.min[axis] - a.max[axis]); }
			return d;
		}
	}
}
