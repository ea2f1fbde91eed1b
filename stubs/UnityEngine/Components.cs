// Stand-in for the Unity engine: renderers, materials, legacy animations with blank placeholder
// clips, the animator, audio sources and cameras, holding the state the scripts set.
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		public Material material { get; private set; } = new Material();

		internal override Component CopyFor(GameObject go) {
			Renderer copy = (Renderer)base.CopyFor(go);
			copy.material = material.Copy();
			return copy;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Material {
		public Color color = Color.white;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2(0, 0); }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { return floats.TryGetValue(propertyName, out float v) ? v : 0; }

		internal Material Copy() {
			Material m = new Material { color = color };
			foreach (var p in offsets) m.offsets[p.Key] = p.Value;
			foreach (var p in floats) m.floats[p.Key] = p.Value;
			return m;
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState {
		public string name;
		public float speed = 1;
		public WrapMode wrapMode;
	}

	// Legacy animation: a played state stays playing until it is stopped or replaced.
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState current;

		/// <summary>
		/// In this stub, a name with no state gets a new one. Unity's indexer gives null for a clip
		/// the component does not hold.
		/// </summary>
		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool isPlaying { get { return current != null; } }

		// Plays the default clip, the first state it holds.
		public bool Play() {
			foreach (AnimationState s in states.Values) return Play(s.name);
			return Play("");
		}

		public bool Play(string animation) {
			current = this[animation];
			return true;
		}

		public void Stop() { current = null; }

		public bool IsPlaying(string name) { return current != null && current.name == name; }

		internal override Component CopyFor(GameObject go) {
			Animation copy = (Animation)base.CopyFor(go);
			copy.current = null;
			return copy;
		}
	}

	public class Animator : Behaviour {
		public string playing;

		public void Play(string stateName) { playing = stateName; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
	}

	public class Camera : Behaviour { }
}
