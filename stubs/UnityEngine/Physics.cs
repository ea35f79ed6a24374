// Stand-in for the Unity engine (not rebuilt here): physics without dynamics. A Rigidbody that is
// not kinematic moves by its velocity; colliders are boxes that report when they begin to overlap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public Vector3 centerOfMass;
	}

	public class Collider : Component
	{
		public Vector3 size;
		public bool isTrigger;

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	// A wheel is a ray down from its transform, not a box: it takes part in no overlap.
	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius;
		public float suspensionDistance;
		public float rpm { get; private set; }

		Vector3? lastPosition;

		// Rolling without slip: the distance moved along forward, in turns of the wheel, per minute.
		internal void Roll(float step)
		{
			Vector3 now = transform.position;
			if (lastPosition.HasValue && radius > 0)
			{
				float distance = Vector3.Dot(now - lastPosition.Value, transform.forward);
				rpm = distance / (2 * (float) Math.PI * radius) / step * 60;
			}
			lastPosition = now;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		internal Collision(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Hits the nearest box within distance that does not hold the ray's start.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction / direction.magnitude;
			bool hit = false;
			foreach (Collider c in Engine.All<Collider>())
			{
				Bounds b = c.bounds;
				if (b.Contains(origin))
				{
					continue;
				}
				float near = 0, far = distance;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = origin[axis], v = d[axis], lo = b.min[axis], hi = b.max[axis];
					if (Math.Abs(v) < 1e-6f)
					{
						if (o < lo || o > hi) far = -1;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
				{
					hit = true;
					distance = near;
					hitInfo.point = origin + d * near;
					hitInfo.distance = near;
				}
			}
			return hit;
		}

		internal static void Step(float step)
		{
			foreach (Rigidbody body in Engine.All<Rigidbody>())
			{
				if (!body.isKinematic)
				{
					body.transform.position += body.velocity * step;
				}
			}
			List<Collider> boxes = new List<Collider>();
			foreach (Collider c in Engine.All<Collider>())
			{
				if (c is WheelCollider wheel)
				{
					wheel.Roll(step);
				}
				else
				{
					boxes.Add(c);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if (boxes[i].bounds.Intersects(boxes[j].bounds))
					{
						now.Add((boxes[i], boxes[j]));
						if (!touching.Contains((boxes[i], boxes[j])))
						{
							Touch(boxes[i], boxes[j]);
							Touch(boxes[j], boxes[i]);
						}
					}
				}
			}
			touching = now;
		}

		// Tells the scripts on one object that another began to overlap it.
		static void Touch(Collider self, Collider other)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			foreach (Component c in self.gameObject.components.ToArray())
			{
				if (c is MonoBehaviour script && script.enabled)
				{
					Engine.Send(script, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object) other : new Collision(other.gameObject));
				}
			}
		}
	}
}
