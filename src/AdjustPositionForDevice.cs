/*
 * Sets this object's local position along one axis to a stored per-screen target at startup. Start
 * sorts the screen by its width-to-height ratio and passes the matching position to
 * AdjustPosition.
 */
using System;
using UnityEngine;

[Serializable]
public class AxisBoolean
{
	public bool x;
	public bool y;
	public bool z;
}

[Serializable]
public class AdjustPositionForDevice : MonoBehaviour
{
	public AxisBoolean adjustAxis;
	public Vector3 ipadPos;
	public Vector3 iphone4Pos;
	public Vector3 iphone5Pos;

	public virtual void Start()
	{
		// 4:3 screens take ipadPos, 3:2 screens iphone4Pos and 16:9 screens iphone5Pos.
		float aspect = (float)Screen.width / Screen.height;
		// A portrait screen has a ratio below 1, so it also takes ipadPos.
		AdjustPosition(aspect < 1.4f ? ipadPos : aspect < 1.6f ? iphone4Pos : iphone5Pos);
	}

	public virtual void AdjustPosition(Vector3 targetPos)
	{
		// Only the first flagged axis, checked x then y then z, is copied, and the other
		// coordinates keep their current values.
		if (adjustAxis.x)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.x = targetPos.x;
			transform.localPosition = localPosition;
		}
		else if (adjustAxis.y)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.y = targetPos.y;
			transform.localPosition = localPosition;
		}
		else if (adjustAxis.z)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.z = targetPos.z;
			transform.localPosition = localPosition;
		}
	}
}
