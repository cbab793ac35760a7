/// <summary>
/// Pins an object to the local position it had at Start by resetting it every frame.
/// </summary>
[System.Serializable]
public class KeepLocalPosition : UnityEngine.MonoBehaviour {
    private UnityEngine.Vector3 originalPos;
    public KeepLocalPosition() {
    }
    public virtual void Start() => originalPos = transform.localPosition;
    public virtual void Update() => transform.localPosition = originalPos;
}
