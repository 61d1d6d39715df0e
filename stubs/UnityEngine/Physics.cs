// Stand-in for the Unity engine's physics (not rebuilt): colliders found by distance, bodies moved
// by their velocity; there is no solver, rays hit nothing, and contacts come from the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider { }

	public class CapsuleCollider : Collider { }

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - explosionPosition;
			float falloff = 1f - Mathf.Clamp01(away.magnitude / explosionRadius);
			velocity += (away.normalized + Vector3.up * upwardsModifier * 0.1f).normalized * explosionForce * falloff;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collision
	{
		public readonly Collider collider;
		public Collision(Collider collider) { this.collider = collider; }
		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics
	{
		/// <summary>
		/// Matches a collider when its transform position lies within radius, unlike Unity, which
		/// tests the collider's shape against the sphere.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Runtime.ActiveObjects().SelectMany(g => g.components.OfType<Collider>())
				.Where(c => c.enabled && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}

		/// <summary>
		/// Always reports no hit and leaves hitInfo at its default, unlike Unity, which casts the
		/// ray against the scene's colliders.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}

		internal static void Step(IEnumerable<Component> live)
		{
			foreach (var c in live)
			{
				if (c is Rigidbody rb && !rb.isKinematic) rb.transform.position += rb.velocity * Time.fixedDeltaTime;
				if (c is Rigidbody2D rb2) rb2.transform.position += (Vector3)rb2.velocity * Time.fixedDeltaTime;
			}
		}
	}
}
