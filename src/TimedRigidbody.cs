/*
 * Turns a kinematic body into a simulated one after "PlayerBox" has touched it for physicsHealth
 * seconds of contact in total. OnCollisionStay subtracts the time between contact frames,
 * OnCollisionExit stops the counting, and FixedUpdate releases the body once health reaches zero.
 * After that, shot stops all further counting.
 */
using System;
using UnityEngine;

[Serializable]
public class TimedRigidbody : MonoBehaviour
{
	public float physicsHealth;

	public bool shot;

	public float lastHit;

	public bool isTouching;

	public TimedRigidbody()
	{
		physicsHealth = 5F;
	}

	public virtual void FixedUpdate()
	{
		if (physicsHealth <= 0)
		{	
			GetComponent<Rigidbody>().isKinematic = false;
			shot = true;
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		if (!shot && collision.transform.name == "PlayerBox")
		{
			if (isTouching)
			{
				// The first contact frame subtracts nothing. With health 5, contact from second 2
				// to second 7 brings health to 0, and the body is released on the next physics
				// step.
				physicsHealth -= Time.timeSinceLevelLoad - lastHit;
				lastHit = Time.timeSinceLevelLoad;
			}
			else
			{
				isTouching = true;
				lastHit = Time.timeSinceLevelLoad;
			}

		}


	}

	public virtual void OnCollisionExit(Collision collision)
	{
		if (!shot && collision.transform.name == "PlayerBox")
		{
			// Clearing the flag keeps time spent apart from being counted when contact resumes.
			isTouching = false;
		}
	}
}
