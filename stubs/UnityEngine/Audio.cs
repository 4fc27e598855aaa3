// Plain stand-in for the Unity engine: audio keeps its state; nothing is heard.

namespace UnityEngine {
	public class AudioClip : Object {
		public float length;
		// Host constructor.
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing; float since;
		public void Play() { playing = true; since = Time.time; }
		public void Stop() => playing = false;
		// Until Stop, or until the clip's length has passed when not looping.
		public bool isPlaying => playing && (loop || clip is null || Time.time - since < clip.length);
	}
}
