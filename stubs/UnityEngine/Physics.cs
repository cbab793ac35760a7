// Stand-in for the game engine (Unity 4 API): rigid bodies, colliders, joints and ray casts. It
// detects no collisions (the host says which objects touch, see Engine); joints are kept but not
// simulated. Each step a body that is not kinematic adds its forces and gravity to its velocity,
// applies drag and its frozen axes, and moves.
using System;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionY = 4 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;

		public float mass = 1, drag, angularDrag = 0.05f;

		public bool useGravity = true, isKinematic;

		public RigidbodyConstraints constraints;

		Vector3 force;

		public void AddForce(Vector3 f) => force += f;

		public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));

		internal void Step(float dt)
		{
			if (!isKinematic)
			{
				velocity += force * (dt / mass);
				if (useGravity) velocity.y -= 9.81f * dt;
				velocity *= Mathf.Clamp(1 - drag * dt, 0, 1);
				if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
				if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
				transform.position += velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	public class PhysicMaterial : Object
	{
	}

	public class Collider : Component
	{
		public bool isTrigger;

		public PhysicMaterial material;

		// The box is the object's position plus or minus half its scale; answers the distance along
		// the ray where it enters the box, 0 from inside.
		internal bool Intersect(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 centre = transform.position, half = transform.lossyScale / 2;
			float near = 0, far = float.MaxValue;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] low = { centre.x - Math.Abs(half.x), centre.y - Math.Abs(half.y), centre.z - Math.Abs(half.z) };
			float[] high = { centre.x + Math.Abs(half.x), centre.y + Math.Abs(half.y), centre.z + Math.Abs(half.z) };
			distance = 0;
			for (int axis = 0; axis < 3; axis++)
			{
				if (d[axis] == 0)
				{
					if (o[axis] < low[axis] || o[axis] > high[axis]) return false;
					continue;
				}
				float t1 = (low[axis] - o[axis]) / d[axis], t2 = (high[axis] - o[axis]) / d[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;

		public Vector3 axis, anchor;
	}

	public class HingeJoint : Joint
	{
	}

	public class FixedJoint : Joint
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;

		public Collider otherCollider;
	}

	public class Collision
	{
		public GameObject gameObject;

		public ContactPoint[] contacts;

		public Transform transform => gameObject.transform;

		public Collider collider => gameObject.collider;
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) =>
			Raycast(origin, direction, out hitInfo, distance, ~(1 << 2));

		// Tests the ray against each collider's box, skipping layers outside the mask, and answers
		// the nearest hit within the distance. As in the engine, a box that holds the origin (a hit
		// at distance 0) is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			if (direction.magnitude == 0) return false;
			Vector3 unit = direction / direction.magnitude;
			float nearest = distance;
			bool hit = false;
			foreach (var collider in Engine.scene.SelectMany(go => go.components).OfType<Collider>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0).ToList())
				if (collider.Intersect(origin, unit, out float at) && at > 0 && at <= nearest)
				{
					nearest = at;
					hit = true;
					hitInfo = new RaycastHit { collider = collider, point = origin + unit * at };
				}
			return hit;
		}
	}
}
