using System;
using UnityEngine;

/// <summary>
/// A moving platform; only its type is used: PlayerInfo notes one on the object that it touches.
/// </summary>
[Serializable]
public class Movement : MonoBehaviour {

}
