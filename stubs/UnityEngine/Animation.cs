// Plain stand-in for the Unity engine: clip animation keeps a state per clip; nothing moves.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum WrapMode { Default, Once, Loop, ClampForever }
	public enum AnimationBlendMode { Blend, Additive }

	public class AnimationState {
		public string name;
		public bool enabled;
		public float speed = 1, normalizedSpeed = 1, normalizedTime, weight, time;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
	}

	public class Animation : Behaviour {
		public WrapMode wrapMode;
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The clip that plays now (CrossFade), or null after Stop.
		public string playing;

		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name, wrapMode = wrapMode };
				return s;
			}
		}
		// Fades the clip in and the others of its layer out; one already playing goes on.
		public void CrossFade(string name) {
			var st = this[name];
			if (!st.enabled) st.time = st.normalizedTime = 0;
			foreach (var s in states.Values) if (s.layer == st.layer) { s.enabled = false; s.weight = 0; }
			st.enabled = true; st.weight = 1;
			playing = name;
		}
		public void Stop() {
			foreach (var s in states.Values) { s.enabled = false; s.time = s.normalizedTime = 0; }
			playing = null;
		}
	}
}
