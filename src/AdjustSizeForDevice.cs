using System;
using UnityEngine;

[Serializable]
public class AdjustSizeForDevice : MonoBehaviour
{
	private float targetScale = default(float);

	public float scaleBig = 0.85f;

	public float scaleSmall = 1f;

	public virtual void Start()
	{
	}

	/// <summary>
	/// targetScale is never set here, so it stays zero and collapses width and height to zero;
	/// depth is untouched.
	/// </summary>
	public virtual void AdjustSize()
	{
		Vector3 scale = transform.localScale;
		scale.x = transform.localScale.x * targetScale;
		transform.localScale = scale;

		scale = transform.localScale;
		scale.y = transform.localScale.y * targetScale;
		transform.localScale = scale;
	}
}
