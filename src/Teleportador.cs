/*
 * Moves this object among a list of local positions. Under the TIME rule it steps one index every
 * teleportDelay seconds of level time, either wrapping around or bouncing back. Under the SWITCH
 * rule it sits at positions[0] while stateOn is true and at positions[1] otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class Teleportador : MonoBehaviour
{
	public bool stateOn;

	public float teleportDelay;

	public TeleportRule teleportRule;

	public TeleportingPath teleportingPath;

	public Vector3[] positions;

	private TeleportingDirection teleportingDirection;

	private float lastTeleport;

	private int currentPosition;

	public Teleportador()
	{
		stateOn = true;
		teleportDelay = 2F;
	}

	public virtual void FixedUpdate()
	{
		if (teleportRule == TeleportRule.TIME)
		{
			// Level time scales with timeScale, so stepping stops while time is frozen. With a
			// delay of 2, the first step, to index 1, happens after 2 seconds.
			if (!(Time.timeSinceLevelLoad <= lastTeleport + teleportDelay))
			{
				if (teleportingDirection == TeleportingDirection.FORWARD)
				{
					currentPosition++;
					// With three positions, ZIGZAG steps 1, 2, then overshoots to 3, reverses and
					// lands on 1, giving 0, 1, 2, 1, 0, 1. Wrapping instead gives 0, 1, 2, 0.
					if (currentPosition > positions.Length - 1)
						if (teleportingPath == TeleportingPath.ZIGZAG)
						{
							teleportingDirection = TeleportingDirection.BACKWARD;
							currentPosition -= 2;
						}
						else
							currentPosition = 0;

				}
				else
				{
					currentPosition--;
					if (currentPosition < 0)
						if (teleportingPath == TeleportingPath.ZIGZAG)
						{
							teleportingDirection = TeleportingDirection.FORWARD;
							currentPosition += 2;
						}
						else
							currentPosition = positions.Length - 1;

				}

				transform.localPosition = positions[currentPosition];
				lastTeleport = Time.timeSinceLevelLoad;
			}

		}
		else
			if (teleportRule == TeleportRule.SWITCH)
				if (stateOn)
					transform.localPosition = positions[0];
				else
					transform.localPosition = positions[1];
	}
}
