/// <summary>
/// Physics settings for one box type, which MimicInfo.UpdateBoxInfo copies onto its rigidbody and
/// collider; drag stays at its default of zero.
/// </summary>
[System.Serializable]
public class BoxInfo {
    public string boxName;
    public float jumpForce;
    public float mass;
    public float drag;
    public float angularDrag;
    public bool useGravity;
    public UnityEngine.PhysicMaterial physicMaterial;
    public UnityEngine.Material material;
    public BoxInfo() {
        boxName = "Paper";
        jumpForce = 2f;
        mass = 1f;
        angularDrag = 0.05f;
        useGravity = true;
    }
}
