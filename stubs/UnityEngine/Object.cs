// Plain stand-in for the Unity engine (4.x API), which is not on these machines: scene objects,
// their components and the script base classes, with only the members the game calls.
using System.Linq;
using System.Reflection;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Copies the original's GameObject, each component pointed at the copy, into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.components.Clear();
			foreach (var part in source.components) {
				var clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.parent = null;
			copy.transform.position = position;
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Host.destroyed.Add((GameObject)obj);
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; internal set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T AddComponent<T>() where T : Component, new() {
			var part = new T { gameObject = this };
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return Host.scene.Find(o => o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>Calls the script's message of that name, public or private, if it has one.</summary>
		internal void Send(string message, params object[] args) {
			var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	/// <summary>Position, and a heading that turns about the vertical axis only (0 faces +z, 90 faces +x).</summary>
	public sealed class Transform : Component {
		Vector3 local;
		float heading;
		public Transform parent;

		public Vector3 position {
			get { return parent == null ? local : parent.position + parent.TransformDirection(local); }
			set { local = parent == null ? value : Turn(value - parent.position, -parent.heading); }
		}

		public Vector3 eulerAngles { get { return new Vector3(0, heading, 0); } }
		public Vector3 forward { get { return TransformDirection(Vector3.forward); } }

		public Vector3 TransformDirection(Vector3 direction) {
			return Turn(direction, heading);
		}

		public void Rotate(Vector3 euler) {
			heading = ((heading + euler.y) % 360 + 360) % 360;
		}

		static Vector3 Turn(Vector3 v, float degrees) {
			double angle = degrees * System.Math.PI / 180, sin = System.Math.Sin(angle), cos = System.Math.Cos(angle);
			return new Vector3((float)(v.x * cos + v.z * sin), v.y, (float)(v.z * cos - v.x * sin));
		}
	}
}
