// Stand-in for the Unity engine's physics, plain and without a solver: a Rigidbody moves its object
// by its velocity (and gravity when useGravity is set); colliders are spheres; contacts that begin
// send OnTriggerEnter or OnCollisionEnter to the scripts of both objects. Nothing bounces or stops.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Impulse = 1 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;

		// An impulse on a mass of 1 changes the velocity by the force.
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class SphereCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public class Collision
	{
		public readonly Collider collider;

		internal Collision(Collider collider)
		{
			this.collider = collider;
		}

		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// Pairs touching after the last step, with whether they touched as a trigger pair.
		internal static HashSet<(Collider, Collider, bool)> touching = new HashSet<(Collider, Collider, bool)>();

		static List<Collider> Colliders() => Engine.Live<Collider>().Where(c => c.enabled).ToList();

		internal static void Step(float deltaTime)
		{
			foreach (Rigidbody body in Engine.Live<Rigidbody>())
			{
				if (body.useGravity)
				{
					body.velocity += gravity * deltaTime;
				}
				body.transform.position += body.velocity * deltaTime;
			}

			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider, bool)> now = new HashSet<(Collider, Collider, bool)>();
			List<(Collider, Collider, bool)> begun = new List<(Collider, Collider, bool)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody>() is null && b.GetComponent<Rigidbody>() is null
						|| Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
					{
						continue;
					}
					// A pair that stops or starts being a trigger pair counts as beginning to touch again.
					(Collider, Collider, bool) pair = (a, b, a.isTrigger || b.isTrigger);
					now.Add(pair);
					if (!touching.Contains(pair))
					{
						begun.Add(pair);
					}
				}
			}
			touching = now;

			foreach ((Collider a, Collider b, bool trigger) in begun)
			{
				Engine.Message(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision(b));
				Engine.Message(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision(a));
			}
		}

		/// <summary>
		/// The nearest collider on the ray, skipping any that holds the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (Collider collider in Colliders())
			{
				Vector3 center = collider.transform.position, toCenter = center - origin;
				float r2 = collider.radius * collider.radius, along = Vector3.Dot(toCenter, d);
				float off2 = toCenter.sqrMagnitude - along * along;
				if (toCenter.sqrMagnitude <= r2 || along < 0f || off2 > r2)
				{
					continue;
				}
				float t = along - MathF.Sqrt(r2 - off2);
				if (t < best)
				{
					best = t;
					Vector3 point = origin + d * t;
					hitInfo = new RaycastHit { point = point, normal = (point - center).normalized, distance = t, collider = collider };
				}
			}
			return best < float.PositiveInfinity;
		}

		/// <summary>
		/// The colliders that touch the sphere, on the layers in layerMask.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) =>
			Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0
				&& Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
	}
}
