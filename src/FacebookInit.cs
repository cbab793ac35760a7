/*
 * Empty MonoBehaviour with no fields or methods.
 */
using System;

[Serializable]
public class FacebookInit : UnityEngine.MonoBehaviour {

}
