using System;
using UnityEngine;

/// <summary>
/// Gives the jump preview of a bubble the same small upward force that PlayerInfo gives a bubble.
/// </summary>
[Serializable]
public class BubbleGravity : MonoBehaviour {

public virtual void FixedUpdate()
{
	rigidbody.AddForce(new Vector3(0, 7, 0));
}

}
