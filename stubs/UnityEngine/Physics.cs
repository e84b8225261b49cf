// Plain stand-in for the Unity engine (4.x API), which is not on these machines: every collider
// is a sphere, a rigidbody has mass 1 and no gravity, a character controller moves without
// collisions.
namespace UnityEngine {
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public sealed class CharacterController : Collider {
		public void Move(Vector3 motion) {
			transform.position += motion;
		}
	}

	public sealed class Rigidbody : Component {
		public Vector3 velocity;

		/// <summary>One physics step of 0.02 s on a mass of 1.</summary>
		public void AddForce(Vector3 force) {
			velocity += force * 0.02f;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>The nearest sphere the ray (of unit direction) enters within maxDistance; a
		/// sphere that holds the origin is not hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float nearest = maxDistance;
			foreach (var sphere in Host.All<Collider>()) {
				Vector3 to = sphere.transform.position - ray.origin;
				float apart = Dot(to, to), along = Dot(to, ray.direction), across = apart - along * along, square = sphere.radius * sphere.radius;
				if (apart <= square || across > square) continue;
				float enter = along - Mathf.Sqrt(square - across);
				if (enter >= 0 && enter <= nearest) {
					nearest = enter;
					hit.collider = sphere;
				}
			}
			return hit.collider != null;
		}

		internal static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
	}
}
