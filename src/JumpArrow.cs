/// <summary>
/// Draws the jump-aiming arrow each frame from the pointer's offset to the screen centre: the angle
/// rotates the parent holder and the distance stretches the arrow. The arrow shows only while the
/// player is clicking, has control, the game is unpaused, and neither camera movement nor map mode
/// is active. In every other case the holder is pushed back to z -100.
/// </summary>
[System.Serializable]
public class JumpArrow : UnityEngine.MonoBehaviour {
    private UnityEngine.GameObject playerBox;
    private PlayerInfo playerInfo;
    private ReplayRecorder replayInfo;
    public float jumpRotation;
    public UnityEngine.Vector2 mousePosition;
    public float jumpStrength;
    public float scaleConvertion;
    public bool hideOnShowJump;
    public JumpArrow() => scaleConvertion = 320;
    public virtual void Start() {
        // Start must find the object named PlayerBox, because Update reads its PlayerInfo every
        // frame.
        playerBox = UnityEngine.GameObject.Find("PlayerBox");
        playerInfo = playerBox.GetComponent<PlayerInfo>();
    }
    public virtual void Update() {
        UnityEngine.Transform holder = transform.parent;
        if (!playerInfo.isMovingCamera && playerInfo.hasControl && GameplayInfo.gameTimeScale != 0 && !OverviewControl.instance.isMapMode) {
            mousePosition = new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x - UnityEngine.Screen.width / 2, UnityEngine.Input.mousePosition.y - UnityEngine.Screen.height / 2);
            jumpRotation = UnityEngine.Vector2.Angle(new UnityEngine.Vector2(100f, 0f), mousePosition);
            scaleConvertion = UnityEngine.Screen.height * 1.5f;
            // Vector2.Angle returns 0 to 180, so the angle is negated for pointers below the
            // centre: an offset of (0, -100) gives 90, which becomes -90.
            if (UnityEngine.Input.mousePosition.y - UnityEngine.Screen.height / 2 < 0) jumpRotation = -jumpRotation;
            if (playerInfo.isClicking) {
                jumpStrength = UnityEngine.Vector2.Distance(UnityEngine.Vector2.zero, mousePosition);
                UnityEngine.Vector3 holderPosition = holder.localPosition;
                holderPosition.z = 7;
                holder.localPosition = holderPosition;
                UnityEngine.Vector3 holderAngles = holder.localEulerAngles;
                holderAngles.z = jumpRotation;
                holder.localEulerAngles = holderAngles;
                // Length is the distance divided by 1.5 screen heights: 300 pixels on a 600-pixel
                // screen gives 300 / 900 ≈ 0.33, and the next step then places the arrow at x =
                // 0.33 / -0.2 - 0.7 ≈ -2.37.
                float arrowLength = jumpStrength / scaleConvertion;
                UnityEngine.Vector3 scale = transform.localScale;
                scale.x = arrowLength;
                transform.localScale = scale;
                UnityEngine.Vector3 position = transform.localPosition;
                position.x = arrowLength / -0.2f - 0.7f;
                transform.localPosition = position;
                scale = transform.localScale;
                scale.z = transform.localScale.x * 0.35f;
                transform.localScale = scale;
                scale = transform.localScale;
                // The z scale ends at 0.1 whatever the arrow's length.
                scale.z = 0.1f;
                transform.localScale = scale;
            } else {
                jumpRotation = 0;
                UnityEngine.Vector3 hiddenPosition = holder.localPosition;
                hiddenPosition.z = -100;
                holder.localPosition = hiddenPosition;
            }
        } else {
            jumpRotation = 0;
            UnityEngine.Vector3 hiddenPosition = holder.localPosition;
            hiddenPosition.z = -100;
            holder.localPosition = hiddenPosition;
        }
    }
}
