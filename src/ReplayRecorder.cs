using System;
using UnityEngine;

/// <summary>
/// The replay recorder; only its type is used, by the references that PlayerInfo and JumpArrow keep.
/// </summary>
[Serializable]
public class ReplayRecorder : MonoBehaviour {

}
