using System;
using UnityEngine;

/// <summary>
/// A conveyor belt; only its type is used: a grab anchor is not parented to one.
/// </summary>
[Serializable]
public class Esteira : MonoBehaviour {

}
