/*
 * Serializable pairing of a target transform with a component name, empty by default.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchLink
{
	public Transform targetTransform;

	public string componentName;

	public SwitchLink()
	{
		componentName = string.Empty;
	}
}
