// Stand-in for the Unity engine, not the engine: the scene and its frame loop, which the host drives.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Marks an object as an asset: it gets no messages, no lookup finds it, Instantiate copies it.</summary>
		public static GameObject Prefab(GameObject asset) {
			scene.Remove(asset);
			return asset;
		}

		/// <summary>
		/// One frame: Start for behaviours not yet started, Update, the trigger check, OnGUI, then the
		/// frame's Destroys. Objects made during a frame start on the next.
		/// </summary>
		public static void Step() {
			List<Component> live = scene.SelectMany(g => g.components).ToList();
			foreach (Component c in live) {
				if (started.Add(c)) {
					Send(c, "Start");
				}
			}
			foreach (Component c in live) {
				Send(c, "Update");
			}
			List<Collider> boxes = scene.SelectMany(g => g.components).OfType<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					if (boxes[i].Overlaps(boxes[j]) && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j]))) {
						SendAll(boxes[i].gameObject, "OnTriggerEnter", boxes[j]);
						SendAll(boxes[j].gameObject, "OnTriggerEnter", boxes[i]);
					}
				}
			}
			touching = now;
			GUI.drawn.Clear();
			foreach (Component c in live) {
				Send(c, "OnGUI");
			}
			foreach (GameObject g in doomed) {
				g.destroyed = true;
				scene.Remove(g);
			}
			doomed.Clear();
		}

		public static void Quit() {
			foreach (Component c in scene.SelectMany(g => g.components).ToList()) {
				Send(c, "OnApplicationQuit");
			}
		}

		/// <summary>Empties the scene and the run's storage and input, and restarts the random sequence and the frame length.</summary>
		public static void Reset() {
			foreach (GameObject g in scene) {
				g.destroyed = true;
			}
			scene.Clear();
			doomed.Clear();
			started.Clear();
			touching.Clear();
			PlayerPrefs.values.Clear();
			Input.touches.Clear();
			Input.heldKeys.Clear();
			Random.source = new System.Random(0);
			Time.deltaTime = 1f / 60;
		}

		static void SendAll(GameObject target, string message, params object[] args) {
			foreach (Component c in target.components.ToList()) {
				Send(c, message, args);
			}
		}

		/// <summary>Calls a behaviour's message method by name, private or not, if it has one.</summary>
		internal static void Send(Component target, string message, params object[] args) {
			MethodInfo method = target is MonoBehaviour
				? target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				: null;
			if (method != null) {
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
		}
	}
}
