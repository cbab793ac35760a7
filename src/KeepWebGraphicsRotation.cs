/// <summary>
/// Turns the object each frame to face the camera tagged MainCamera.
/// </summary>
[System.Serializable]
public class KeepWebGraphicsRotation : UnityEngine.MonoBehaviour {
    public KeepWebGraphicsRotation() {
    }
    public virtual void Update() => transform.LookAt(UnityEngine.Camera.main.gameObject.transform);
}
