// Plain stand-in for the Unity engine (4.x API), which is not on these machines: input, screen,
// time, levels, animation and cameras, and Host, the host's side: it holds the scene, loads the
// levels that the host registers and runs one frame per call. No rendering, sound or editor.
using System;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static ICollection<string> keys = new string[0];
		internal static IList<Vector2> touches = new Vector2[0];

		public static bool GetKey(string name) {
			return keys.Contains(name);
		}

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) {
			return new Touch { position = touches[index] };
		}
	}

	public static class Screen {
		public static int width = 1000;
		public static int height = 600;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) {
			Host.pendingLevel = name;
		}

		public static void Quit() {
			Host.quitting = true;
		}
	}

	public enum WrapMode { Default, Once }

	public sealed class AnimationState {
		public WrapMode wrapMode;
	}

	/// <summary>Keeps the name of the clip now playing; the clips themselves are not here.</summary>
	public sealed class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		int playedFrame = -1;
		public string playing { get; private set; }

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play(string name) {
			playing = name;
			playedFrame = Host.frame;
		}

		/// <summary>A cross-fade takes time, so a clip played outright this frame stays the one seen.</summary>
		public void CrossFade(string name) {
			if (playedFrame != Host.frame) playing = name;
		}
	}

	/// <summary>Enabled is what is shown.</summary>
	public sealed class Camera : Behaviour {
	}

	/// <summary>The host's side of the stand-in: the scene, the levels, and the frame call.</summary>
	public static class Host {
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		/// <summary>What GUI drew in the last frame: buttons, textures and labels with their rects.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static bool quitting;
		internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static string pendingLevel;
		internal static int frame;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Empties the scene and runs the builder registered under that name.</summary>
		public static void Load(string name) {
			scene.Clear();
			destroyed.Clear();
			touching.Clear();
			Application.loadedLevelName = name;
			levels[name]();
		}

		/// <summary>Runs one frame with these keys held, these touches (screen pixels) and this
		/// click (GUI pixels), or none.</summary>
		public static void Frame(ICollection<string> keys, IList<Vector2> touches, Vector2? click) {
			frame++;
			Input.keys = keys;
			Input.touches = touches;
			GUI.click = click;
			Time.deltaTime = Time.timeScale / 60;
			var scripts = All<MonoBehaviour>().ToList();
			foreach (var script in scripts) {
				if (!script.enabled) continue;
				if (!script.started) {
					script.started = true;
					script.Send("Start");
				}
				script.Send("Update");
			}
			foreach (var body in All<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
			Triggers();
			drawn.Clear();
			foreach (var script in All<MonoBehaviour>().ToList()) if (script.enabled) script.Send("OnGUI");
			scene.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (pendingLevel != null) Load(pendingLevel);
			pendingLevel = null;
			GUI.click = null;
		}

		internal static IEnumerable<T> All<T>() where T : Component {
			return scene.SelectMany(o => o.components.OfType<T>());
		}

		/// <summary>Sends OnTriggerEnter to both sides of each pair, one a trigger at least, whose
		/// spheres begin to overlap this frame.</summary>
		static void Triggers() {
			var colliders = All<Collider>().ToList();
			var now = new HashSet<(Collider, Collider)>();
			var enters = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 apart = a.transform.position - b.transform.position;
					if (!(a.isTrigger || b.isTrigger) || Physics.Dot(apart, apart) >= (a.radius + b.radius) * (a.radius + b.radius)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) enters.Add((a, b));
				}
			}
			touching = now;
			foreach (var (a, b) in enters) {
				Tell(a, b);
				Tell(b, a);
			}
		}

		static void Tell(Collider self, Collider other) {
			foreach (var script in self.gameObject.components.OfType<MonoBehaviour>().ToList()) {
				if (script.enabled) script.Send("OnTriggerEnter", other);
			}
		}
	}
}
