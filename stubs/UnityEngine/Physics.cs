// Stand-in for the Unity 4 engine's physics (UnityEngine): rigidbodies integrated each fixed step
// with their drags, colliders with shared physic materials, collisions and overlap queries.
// Contacts are not detected: the host delivers them (Host.Collide, Host.Trigger).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class PhysicMaterial : Object
	{
		public float bounciness, dynamicFriction, staticFriction;
	}

	public class Collider : Component
	{
		public PhysicMaterial sharedMaterial;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float drag, angularDrag = 0.05f, mass = 1;
		Vector3 force, torque;

		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
		public void AddRelativeTorque(Vector3 t) { torque += transform.rotation * t; }
		public void AddRelativeTorque(float x, float y, float z) { AddRelativeTorque(new Vector3(x, y, z)); }

		/// <summary>Pushes away from the explosion, lifted by upwardsModifier, fading to nothing at the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (distance > explosionRadius) return;
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			AddForce((transform.position - from).normalized * explosionForce * (1 - distance / explosionRadius));
		}

		internal void Integrate(float dt)
		{
			// No gravity is added here, unlike Unity, whose rigidbodies fall under Physics.gravity
			// unless useGravity is off.
			velocity = (velocity + force / mass * dt) * Math.Max(0, 1 - drag * dt);
			angularVelocity = (angularVelocity + torque / mass * dt) * Math.Max(0, 1 - angularDrag * dt);
			force = torque = Vector3.zero;
			transform.position += velocity * dt;
			float speed = angularVelocity.magnitude;
			if (speed > 0) transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public static class Physics
	{
		internal static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();

		/// <summary>The colliders whose objects lie within the radius.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			// Only each object's position is measured; Unity tests each collider's shape against
			// the sphere.
			return Engine.objects.Where(g => g.activeInHierarchy && Vector3.Distance(g.transform.position, position) <= radius)
				.SelectMany(g => g.GetComponents<Collider>()).ToArray();
		}

		public static void IgnoreCollision(Collider a, Collider b) { ignored.Add(Tuple.Create(a, b)); ignored.Add(Tuple.Create(b, a)); }

		internal static bool Ignored(Collider a, Collider b) { return (object)a != null && (object)b != null && ignored.Contains(Tuple.Create(a, b)); }

		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.objects.ToArray())
				if (g.activeInHierarchy) foreach (Rigidbody r in g.GetComponents<Rigidbody>()) r.Integrate(dt);
		}
	}
}
