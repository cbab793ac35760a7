/// <summary>
/// Copies the player's jumps onto a nearby box. MimicJump stores the screen force and Jump applies
/// it, mirrored according to the jump direction mode and negated again under CLICKTARGET. The force
/// applies only when the box is within minDistanceToPlayer of PlayerBox. Start finds the player,
/// fixes the box's depth, and loads the physics of its box type; for an adhesive box it may also
/// stop the box.
/// </summary>
[System.Serializable]
public class MimicInfo : UnityEngine.MonoBehaviour {
    public JumpDirectionMode jumpDirectionMode;
    public bool correctCollisionBug;
    public ControlMode controlMode;
    public BoxType boxType;
    public int boxIndex;
    public BoxInfo[] boxInfo;
    public bool isClicking;
    private bool isClickingBox;
    private bool isDoubleJumping;
    public UnityEngine.Vector3 collisionPoint;
    private int contactPoints;
    public int validContactPoints;
    private int contactObjects;
    private UnityEngine.Vector3 contactPointPosition;
    public float minContactDistance;
    private float jumpForce;
    public float jumpForceMultiplier;
    public int forceMultiplier;
    private float forceX;
    private float forceY;
    private float screenForceX;
    private float screenForceY;
    public Adhesive adhesive;
    public float lastJumpTime;
    public Movement attachedMovement;
    public UnityEngine.Vector3 originalPos;
    public UnityEngine.GameObject playerBox;
    public PlayerInfo playerInfo;
    public UnityEngine.GameObject map;
    public LevelCompletion levelCompletion;
    public int minDistanceToPlayer;
    public MimicInfo() {
        // UpdateBoxInfo indexes up to 11, so the array needs twelve entries; Level replaces this
        // six-slot default.
        boxInfo = new BoxInfo[6];
        minContactDistance = 0.25f;
        jumpForce = 50f;
        jumpForceMultiplier = 1.5f;
        forceMultiplier = 450;
        minDistanceToPlayer = 6;
    }
    public virtual void Start() {
        playerBox = UnityEngine.GameObject.Find("PlayerBox");
        playerInfo = playerBox.GetComponent<PlayerInfo>();
        UnityEngine.Vector3 position = transform.position;
        // The depth is fixed at -0.31 before originalPos is taken, so the saved position includes
        // it.
        position.z = -0.31f;
        transform.position = position;
        originalPos = transform.position;
        UpdateBoxInfo();
        if (boxType == BoxType.ADHESIVE) UpdateAdhesiveBox();
    }
    public virtual void UpdateBoxInfo() {
        // Maps each listed type to its slot, PAPER 0 through TWELFTH 11; any other type, such as
        // RANDOM, leaves boxIndex at its previous value, which is 0 on a fresh object.
        if (boxType == BoxType.PAPER) boxIndex = 0; else if (boxType == BoxType.METAL) boxIndex = 1; else if (boxType == BoxType.RUBBER) boxIndex = 2; else if (boxType == BoxType.ICE) boxIndex = 3; else if (boxType == BoxType.ADHESIVE) boxIndex = 4; else if (boxType == BoxType.ZERO_GRAVITY) boxIndex = 5; else if (boxType == BoxType.BUBBLE) boxIndex = 6; else if (boxType == BoxType.SPIDER) boxIndex = 7; else if (boxType == BoxType.FLOAT) boxIndex = 8; else if (boxType == BoxType.TENTH) boxIndex = 9; else if (boxType == BoxType.ELEVENTH) boxIndex = 10; else if (boxType == BoxType.TWELFTH) boxIndex = 11;
        // With the default jumpForce of 2 and a multiplier of 1.5 this gives 3; the rigidbody and
        // collider then take the slot's other settings.
        jumpForce = boxInfo[boxIndex].jumpForce * jumpForceMultiplier;
        rigidbody.mass = boxInfo[boxIndex].mass;
        rigidbody.drag = boxInfo[boxIndex].drag;
        rigidbody.angularDrag = boxInfo[boxIndex].angularDrag;
        rigidbody.useGravity = boxInfo[boxIndex].useGravity;
        collider.material = boxInfo[boxIndex].physicMaterial;
    }
    public virtual void UpdatePaperBox() {
    }
    public virtual void UpdateMetalBox() {
    }
    public virtual void UpdateRubberBox() {
    }
    public virtual void UpdateIceBox() {
    }
    public virtual void UpdateAdhesiveBox() {
        // The box is stopped and taken off gravity only after jumpBuffer seconds, 0.1 by default,
        // have passed since lastJumpTime and only while it has a contact point.
        if (UnityEngine.Time.timeSinceLevelLoad > lastJumpTime + adhesive.jumpBuffer && contactPoints > 0) {
            rigidbody.velocity = UnityEngine.Vector3.zero;
            rigidbody.angularVelocity = UnityEngine.Vector3.zero;
            rigidbody.useGravity = false;
        }
    }
    public virtual void UpdateZeroGravityBox() {
    }
    public virtual void MimicJump(UnityEngine.Vector2 screenForce) {
        screenForceX = screenForce.x;
        screenForceY = screenForce.y;
        Jump();
    }
    public virtual void Jump() {
        // Jumps beyond minDistanceToPlayer are dropped: at 2 units from the player the force
        // applies, but at 7 units it does not.
        if (UnityEngine.Vector3.Distance(playerBox.transform.position, transform.position) < minDistanceToPlayer) {
            // The split modes flip the stored fields in place, so SPLIT_HORIZONTAL turns (100, 50)
            // into (-100, 50); a second Jump without a new MimicJump flips them back.
            if (jumpDirectionMode == JumpDirectionMode.SPLIT_HORIZONTAL) screenForceX = -screenForceX; else if (jumpDirectionMode == JumpDirectionMode.SPLIT_VERTICAL) screenForceY = -screenForceY; else if (jumpDirectionMode == JumpDirectionMode.SPLIT_ALL) {
                screenForceY = -screenForceY;
                screenForceX = -screenForceX;
            }
            // CLICKTARGET negates both axes once more, so SPLIT_ALL combined with CLICKTARGET
            // pushes in the original screen direction.
            if (controlMode == ControlMode.CLICKTARGET) {
                UnityEngine.MonoBehaviour.print("Jump by ClickTarget");
                rigidbody.AddForce(-screenForceX, -screenForceY, 0f);
            } else rigidbody.AddForce(screenForceX, screenForceY, 0f);
        }
    }
}
