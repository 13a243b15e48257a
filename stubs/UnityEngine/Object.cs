// Stand-in for the Unity engine, not the engine: the object model the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool alive { get { return !destroyed; } }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || !a.alive, bNull = (object)b == null || !b.alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object obj) { return obj != null; }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies a GameObject with its components and their field values; given a component, returns
		/// the copy's component of the same type.
		/// </summary>
		public static Object Instantiate(Object original) {
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.components.Clear();
			foreach (Component c in source.components) {
				// MemberwiseClone copies fields shallowly, so a copy's reference fields still
				// point where the original's did; Unity instead copies serialized fields and
				// remaps references inside the copied object to the copy.
				copy.Attach((Component)c.MemberwiseClone());
			}
			foreach (Component c in copy.components) {
				Engine.Send(c, "Awake");
			}
			return part != null ? copy.components[source.components.IndexOf(part)] : copy;
		}

		public static void Destroy(Object obj) {
			// Only a GameObject is accepted here, as the cast shows; Unity also takes a component
			// and removes just that component.
			Engine.doomed.Add((GameObject)obj);
		}

		public static Object FindObjectOfType(Type type) {
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type) {
			return Engine.scene.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type) {
			Component c = Attach((Component)Activator.CreateInstance(type));
			if (Engine.scene.Contains(this)) {
				Engine.Send(c, "Awake");
			}
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			// Any tag string is accepted here and an unknown one yields an empty array, unlike
			// Unity, which throws for a tag that is not defined.
			return Engine.scene.Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		internal override bool alive { get { return gameObject.alive; } }

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Component GetComponent(string type) {
			return gameObject.components.Find(c => c.GetType().Name == type);
		}

		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
	}

	public class Behaviour : Component {
	}

	/// <summary>The engine calls its Awake, Start, Update, OnGUI, OnTriggerEnter and OnApplicationQuit by name.</summary>
	public class MonoBehaviour : Behaviour {
	}

	/// <summary>No parent math: position and localPosition are one value.</summary>
	public class Transform : Component {
		public Vector3 position { get; set; }
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Transform parent;

		internal Transform() {
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(float x, float y, float z) {
			position = position + rotation * new Vector3(x, y, z);
		}

		public void Rotate(float x, float y, float z) {
			rotation = rotation * Quaternion.Euler(x, y, z);
		}

		public void LookAt(Vector3 target) {
			rotation = Quaternion.LookRotation(target - position);
		}
	}
}
