/*
 * Serializable holder of a transform and two positions that both default to zero.
 */
using System;
using UnityEngine;

[Serializable]
public class MenuMovementState
{
	public Transform axis;

	public Vector3 mainInPos = new Vector3(0f, 0f, 0f);

	public Vector3 mainOutPos = new Vector3(0f, 0f, 0f);
}
