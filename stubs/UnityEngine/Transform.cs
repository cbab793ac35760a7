// Stand-in for the game engine (Unity 4 API): positions in the scene's tree. The position is the
// parent's position plus the parent's scale times the local position; rotation is kept as angles and
// is not applied to children. LookAt turns the z axis toward the target.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// World position, scale and angles are recomputed from the parent chain on every read.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		Transform parentTransform;

		public Vector3 localPosition;

		public Vector3 localEulerAngles;

		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position, worldScale = lossyScale, worldAngles = eulerAngles;
				SetParent(value);
				position = worldPosition;
				localScale = value == null ? worldScale : Vector3.Divide(worldScale, value.lossyScale);
				eulerAngles = worldAngles;
			}
		}

		internal void SetParent(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
			set => localPosition = parentTransform == null ? value : Vector3.Divide(value - parentTransform.position, parentTransform.lossyScale);
		}

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 eulerAngles
		{
			get => parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles;
			set => localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles;
		}

		public Quaternion rotation
		{
			get => Quaternion.Euler(eulerAngles);
			set => eulerAngles = value.eulerAngles;
		}

		/// <summary>
		/// Direct children only, unlike Unity, whose Find also follows '/' paths.
		/// </summary>
		public Transform Find(string name) => children.Find(child => child.name == name);

		public Vector3 InverseTransformPoint(Vector3 point) => Vector3.Divide(point - position, lossyScale);

		public void LookAt(Transform target) => LookAt(target.position);

		/// <summary>
		/// worldUp is ignored here, unlike Unity, which uses it for the up direction.
		/// </summary>
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) => LookAt(worldPosition);

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d == Vector3.zero) return;
			float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			float yaw = MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg;
			eulerAngles = new Vector3((pitch + 360) % 360, (yaw + 360) % 360, 0);
		}
	}
}
