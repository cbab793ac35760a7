/*
 * Component whose only method is an empty Update; it does nothing each frame.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelAxis : MonoBehaviour {

public virtual void Update()
{
}

}
