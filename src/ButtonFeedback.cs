using System;
using UnityEngine;

/// <summary>
/// Added to a tapped button: grows it by expandSizeX and expandSizeY for feedbackTime of real time,
/// then restores it and removes itself. A latent action blocks the buttons until its feedback ends.
/// </summary>
[Serializable]
public class ButtonFeedback : MonoBehaviour {

[NonSerialized]
public static bool latentAction;

public float expandSizeX = 1.05f;

public float expandSizeY = 1.05f;

public float feedbackTime = 0.2f;

private bool isLatentAction;

private float endTime;

private Vector3 originalScale;

public virtual void Awake()
{
	endTime = Time.realtimeSinceStartup + feedbackTime;
}

public virtual void Start()
{
	// A feedback added while another still runs takes that one's scale, not the grown one.
	ButtonFeedback first = GetComponent<ButtonFeedback>();
	originalScale = first == this ? transform.localScale : first.originalScale;
	transform.localScale = new Vector3(originalScale.x * expandSizeX, originalScale.y * expandSizeY, originalScale.z);
}

public virtual void Update()
{
	if (!(Time.realtimeSinceStartup <= endTime))
	{
		transform.localScale = originalScale;
		UnityEngine.Object.Destroy(this);
	}
}

public virtual void SetLatentAction()
{
	isLatentAction = true;
	latentAction = true;
}

public virtual void OnDestroy()
{
	if (isLatentAction)
	{
		latentAction = false;
	}
}

}
