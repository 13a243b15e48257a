// Stand-in for the Unity engine, not the engine: the built-in components and assets the scripts use.
// There is no physics, sound or picture; each keeps the state the scripts and the host read.
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
	}

	public class Camera : Behaviour {
	}

	public class Collision {
	}

	/// <summary>A box, size and centre offset from the transform's position, that the trigger check uses.</summary>
	public class Collider : Component {
		public Vector3 size;
		public Vector3 center;

		internal bool Overlaps(Collider other) {
			Vector3 gap = transform.position + center - other.transform.position - other.center;
			return Mathf.Abs(gap.x) * 2 < size.x + other.size.x
				&& Mathf.Abs(gap.y) * 2 < size.y + other.size.y
				&& Mathf.Abs(gap.z) * 2 < size.z + other.size.z;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class AudioSource : Behaviour {
		public int playCount;

		public void Play() { playCount++; }
	}

	public class AnimationState {
		public float speed = 1;
		public float weight;
	}

	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) {
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}

		public void Blend(string name, float weight, float time) { this[name].weight = weight; }
	}

	public class GUITexture : Behaviour {
		public Color color;
	}

	public class Texture : Object {
	}

	public class Font : Object {
	}
}
