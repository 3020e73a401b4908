// Stand-in for the engine's physics: rigidbodies as spheres (a SphereCollider's radius) moved under gravity,
// against axis-aligned box colliders. A trigger sends OnTriggerEnter once on entry; a solid box sends
// OnCollisionEnter and bounces the body back off the face it crossed, losing some speed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		internal readonly HashSet<Collider> touching = new HashSet<Collider>();

		public Vector3 velocity;
		/// <summary>
		/// Physics.Step here never turns a body by angularVelocity and never reads
		/// maxAngularVelocity, unlike Unity, which rotates rigidbodies by their angular velocity.
		/// </summary>
		public Vector3 angularVelocity;
		public float maxAngularVelocity = 7f;
		public bool useGravity = true;
		public float mass = 1f;

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		/// <summary>A force, applied over one physics step as Unity's ForceMode.Force.</summary>
		public void AddForce(Vector3 force)
		{
			// The velocity changes at once in this stub, while Unity applies the force during the
			// next physics step, so velocity read right after the call differs from Unity's.
			velocity = velocity + force * (Physics.fixedDeltaTime / mass);
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public const float fixedDeltaTime = 0.02f;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		private const float bounce = 0.6f;
		private const int steps = 8;

		internal static void Step(float dt)
		{
			if (dt <= 0f)
				return;
			List<BoxCollider> boxes = new List<BoxCollider>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject go in Host.Objects())
				if (go.activeInHierarchy)
				{
					boxes.AddRange(go.GetComponents<BoxCollider>());
					bodies.AddRange(go.GetComponents<Rigidbody>());
				}
			foreach (Rigidbody body in bodies)
			{
				GameObject go = body.gameObject;
				SphereCollider sphere = go.GetComponent<SphereCollider>();
				float r = sphere == null ? 0f : sphere.radius, h = dt / steps;
				for (int i = 0; i < steps && !body.destroyed; i++)
				{
					if (body.useGravity)
						body.velocity = body.velocity + gravity * h;
					Vector3 from = go.transform.position, to = from + body.velocity * h;
					foreach (BoxCollider box in boxes)
						if (box.gameObject != go)
							to = Meet(body, box, r, from, to);
					go.transform.position = to;
				}
			}
		}

		private static Vector3 Meet(Rigidbody body, BoxCollider box, float r, Vector3 from, Vector3 to)
		{
			Vector3 c = box.transform.position + box.center, half = box.size / 2f + new Vector3(r, r, r);
			bool inside = Mathf.Abs(to.x - c.x) < half.x && Mathf.Abs(to.y - c.y) < half.y && Mathf.Abs(to.z - c.z) < half.z;
			if (box.isTrigger)
			{
				if (inside && body.touching.Add(box))
					Host.SendAll(body.gameObject, "OnTriggerEnter", box);
				else if (!inside)
					body.touching.Remove(box);
				return to;
			}
			if (!inside)
				return to;
			Vector3 v = body.velocity;
			if (Mathf.Abs(from.x - c.x) >= half.x)
			{
				to.x = c.x + (from.x < c.x ? -half.x : half.x);
				v.x = -v.x * bounce;
			}
			else if (Mathf.Abs(from.y - c.y) >= half.y)
			{
				to.y = c.y + (from.y < c.y ? -half.y : half.y);
				v.y = -v.y * bounce;
			}
			else
			{
				to.z = c.z + (from.z < c.z ? -half.z : half.z);
				v.z = -v.z * bounce;
			}
			body.velocity = v * 0.9f;
			Host.SendAll(body.gameObject, "OnCollisionEnter", new Collision(box));
			return to;
		}
	}
}
