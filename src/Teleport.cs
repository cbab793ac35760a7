/*
 * While "PlayerBox" stays inside this trigger and has passed its center on the configured side, it
 * is moved to the target transform and then sent "WebCut". The player's offset from this trigger's
 * center carries over to the target. For RIGHT and UP both offsets are kept, LEFT mirrors the x
 * offset, and DOWN mirrors the y offset. The editor draws a line to the target.
 */
using System;
using UnityEngine;

[Serializable]
public class Teleport : MonoBehaviour
{
	public Transform targetTransform;

	public TeleportSide teleportSide;

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name == "PlayerBox")
		{
			// Both offsets are measured before any move, so the x and y assignments below use the
			// player's original position.
			float offsetX = other.transform.position.x - transform.position.x;
			float offsetY = other.transform.position.y - transform.position.y;
			if (teleportSide == TeleportSide.RIGHT)
			{
				// For example, with the trigger at x 10, the player at 10.3 and the target at 50,
				// the player lands at x 50.3.
				if (!(other.transform.position.x <= transform.position.x))
				{
					Vector3 positionX = other.transform.position;
					positionX.x = targetTransform.transform.position.x + offsetX;
					other.transform.position = positionX;
					Vector3 positionY = other.transform.position;
					positionY.y = targetTransform.transform.position.y + offsetY;
					other.transform.position = positionY;
					// SendMessage with its default options expects some component on the player to
					// receive "WebCut".
					other.gameObject.SendMessage("WebCut");
				}
			}
			else
			{
				if (teleportSide == TeleportSide.LEFT)
				{
					// With the trigger at x 10 and the player at 9.7, the offset is -0.3 and is
					// subtracted, so the player lands at the target x plus 0.3.
					if (!(other.transform.position.x >= transform.position.x))
					{
						Vector3 positionX = other.transform.position;
						positionX.x = targetTransform.transform.position.x - offsetX;
						other.transform.position = positionX;
						Vector3 positionY = other.transform.position;
						positionY.y = targetTransform.transform.position.y + offsetY;
						other.transform.position = positionY;
						other.gameObject.SendMessage("WebCut");
					}
				}
			}

			// This is a separate check from the left and right one, but teleportSide holds one
			// value, so at most one teleport happens per call.
			if (teleportSide == TeleportSide.UP)
			{
				if (!(other.transform.position.y <= transform.position.y))
				{
					Vector3 positionX = other.transform.position;
					positionX.x = targetTransform.transform.position.x + offsetX;
					other.transform.position = positionX;
					Vector3 positionY = other.transform.position;
					positionY.y = targetTransform.transform.position.y + offsetY;
					other.transform.position = positionY;
					other.gameObject.SendMessage("WebCut");
				}

			}
			else
				if (teleportSide == TeleportSide.DOWN)
					if (!(other.transform.position.y >= transform.position.y))
					{
						Vector3 positionX = other.transform.position;
						positionX.x = targetTransform.transform.position.x + offsetX;
						other.transform.position = positionX;
						Vector3 positionY = other.transform.position;
						// The y offset is subtracted, mirroring the player above the target.
						positionY.y = targetTransform.transform.position.y - offsetY;
						other.transform.position = positionY;
						other.gameObject.SendMessage("WebCut");
					}

		}
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		if (GameObject.Find("PlayerBox").GetComponent<PlayerInfo>().lastCheckpoint == this.transform)
			Gizmos.color = Color.cyan;
		// The line is green when the target lies to the right of this trigger, and cyan otherwise.
		if (!(this.targetTransform.transform.position.x <= transform.position.x))
			Gizmos.color = Color.green;
		else
			Gizmos.color = Color.cyan;
		Gizmos.DrawLine(this.targetTransform.transform.position, transform.position);
	}
}
