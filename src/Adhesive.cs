/// <summary>
/// Settings for the adhesive box; MimicInfo waits jumpBuffer seconds after a jump before it holds a
/// touching box still.
/// </summary>
[System.Serializable]
public class Adhesive {
    public float drag;
    public float angularDrag;
    public float jumpBuffer;
    public int angleClip;
    public UnityEngine.Transform attachedTo;
    public Adhesive() {
        drag = 1f;
        angularDrag = 1f;
        jumpBuffer = 0.1f;
        angleClip = 5;
    }
}
