/*
 * Treats this trigger volume as the level's bounds: when "PlayerBox" leaves it, a death coroutine
 * starts on the player. In the editor, the bounds are drawn as a red rectangle.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayArea : MonoBehaviour
{
	public virtual void Start()
	{
		Vector3 scale = transform.localScale;
		// The volume is stretched to depth 50 so that its bounds are set by x and y only.
		scale.z = 50;
		transform.localScale = scale;
	}

	public virtual void OnTriggerExit(Collider other)
	{
        if (other.gameObject.name == "PlayerBox")
        {
            PlayerInfo playerInfo = other.gameObject.GetComponent(typeof(PlayerInfo)) as PlayerInfo;
            // The isDead check keeps a second Death coroutine from starting, and the area's center
            // is passed as the position.
            if (!playerInfo.isDead) playerInfo.StartCoroutine(playerInfo.Death(this.transform.position, true, false, false, false, false));
        }
    }

	public virtual void OnDrawGizmos()
	{
		// Assumes an unrotated unit-sized box. At x 0 with lossy scale 20, left is -10 and right
		// is 10, and the outline is drawn at z 0.
		float left = transform.position.x - transform.lossyScale.x / 2;
		float right = transform.position.x + transform.lossyScale.x / 2;
		float bottom = transform.position.y - transform.lossyScale.y / 2;
		float top = transform.position.y + transform.lossyScale.y / 2;

		Vector3 bottomLeft = new Vector3(left, bottom, 0f);
		Vector3 bottomRight = new Vector3(right, bottom, 0f);
		Vector3 topRight = new Vector3(right, top, 0f);
		Vector3 topLeft = new Vector3(left, top, 0f);

		Gizmos.color = Color.red;
		Gizmos.DrawLine(bottomLeft, bottomRight);
		Gizmos.DrawLine(bottomRight, topRight);
		Gizmos.DrawLine(topRight, topLeft);
		Gizmos.DrawLine(topLeft, bottomLeft);
	}
}
