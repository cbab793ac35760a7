using System;
using UnityEngine;

[Serializable]
public class AdjustSizeForDevice : MonoBehaviour
{
	private float targetScale;

	public float scaleBig = 0.85f;

	public float scaleSmall = 1f;

	public virtual void Start()
	{
		// A 4:3 screen takes scaleBig; the wider 3:2 and 16:9 screens take scaleSmall.
		targetScale = (float)Screen.width / Screen.height < 1.4f ? scaleBig : scaleSmall;
		AdjustSize();
	}

	/// <summary>
	/// Scales width and height by targetScale, which Start picks for the screen's shape; depth is
	/// untouched.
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
