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
        playerBox = UnityEngine.GameObject.Find("PlayerBox");
        playerInfo = playerBox.GetComponent<PlayerInfo>();
    }
    public virtual void Update() {
        UnityEngine.Transform holder = transform.parent;
        // The arrow shows only while the player has control, the camera is not being dragged, the
        // game is not paused and map mode is off. In every other case it is hidden and the
        // rotation reads 0.
        if (!playerInfo.isMovingCamera && playerInfo.hasControl && GameplayInfo.gameTimeScale != 0 && !OverviewControl.instance.isMapMode) {
            // The mouse is measured from screen centre, which the aiming treats as the box
            // position. Integer halving of odd screen sizes drops half a pixel.
            mousePosition = new UnityEngine.Vector2(UnityEngine.Input.mousePosition.x - UnityEngine.Screen.width / 2, UnityEngine.Input.mousePosition.y - UnityEngine.Screen.height / 2);
            jumpRotation = UnityEngine.Vector2.Angle(new UnityEngine.Vector2(100f, 0f), mousePosition);
            // The arrow length scales with screen height, so the same relative drag gives the same
            // arrow on any resolution. At height 720 the divisor is 1080, so a 540 pixel drag
            // gives a length of 0.5.
            scaleConvertion = UnityEngine.Screen.height * 1.5f;
            // Angle returns 0 to 180 only, so the sign is taken from whether the cursor is below
            // screen centre. A cursor straight below centre, at (0, -100), gives 90 and then
            // becomes -90.
            if (UnityEngine.Input.mousePosition.y - UnityEngine.Screen.height / 2 < 0) jumpRotation = -jumpRotation;
            if (playerInfo.isClicking) {
                // The drag distance from centre, in pixels, is the jump strength; it also sets the
                // arrow length below.
                jumpStrength = UnityEngine.Vector2.Distance(UnityEngine.Vector2.zero, mousePosition);
                UnityEngine.Vector3 holderPosition = holder.localPosition;
                // The holder is shown by bringing it to z 7 and hidden by parking it at z -100. It
                // is never disabled, so this script keeps running while it is hidden.
                holderPosition.z = 7;
                holder.localPosition = holderPosition;
                UnityEngine.Vector3 holderAngles = holder.localEulerAngles;
                holderAngles.z = jumpRotation;
                holder.localEulerAngles = holderAngles;
                float arrowLength = jumpStrength / scaleConvertion;
                UnityEngine.Vector3 scale = transform.localScale;
                scale.x = arrowLength;
                transform.localScale = scale;
                UnityEngine.Vector3 position = transform.localPosition;
                // The arrow is shifted back along its local x in step with its length, so its near
                // end stays put while it grows. A length of 0.5 gives 0.5 / -0.2 - 0.7 = -3.2.
                position.x = arrowLength / -0.2f - 0.7f;
                transform.localPosition = position;
                scale = transform.localScale;
                scale.z = transform.localScale.x * 0.35f;
                transform.localScale = scale;
                scale = transform.localScale;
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
[System.Serializable]
public class KeepLocalPosition : UnityEngine.MonoBehaviour {
    private UnityEngine.Vector3 originalPos;
    public KeepLocalPosition() {
    }
    public virtual void Start() => originalPos = transform.localPosition;
    public virtual void Update() => transform.localPosition = originalPos;
}
[System.Serializable]
public class KeepWebGraphicsRotation : UnityEngine.MonoBehaviour {
    public KeepWebGraphicsRotation() {
    }
    public virtual void Update() => transform.LookAt(UnityEngine.Camera.main.gameObject.transform);
}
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
        // The box is forced onto a fixed depth before its start position is recorded, so
        // originalPos already holds that depth.
        position.z = -0.31f;
        transform.position = position;
        originalPos = transform.position;
        UpdateBoxInfo();
        if (boxType == BoxType.ADHESIVE) UpdateAdhesiveBox();
    }
    public virtual void UpdateBoxInfo() {
        if (boxType == BoxType.PAPER) boxIndex = 0; else if (boxType == BoxType.METAL) boxIndex = 1; else if (boxType == BoxType.RUBBER) boxIndex = 2; else if (boxType == BoxType.ICE) boxIndex = 3; else if (boxType == BoxType.ADHESIVE) boxIndex = 4; else if (boxType == BoxType.ZERO_GRAVITY) boxIndex = 5; else if (boxType == BoxType.BUBBLE) boxIndex = 6; else if (boxType == BoxType.SPIDER) boxIndex = 7; else if (boxType == BoxType.FLOAT) boxIndex = 8; else if (boxType == BoxType.TENTH) boxIndex = 9; else if (boxType == BoxType.ELEVENTH) boxIndex = 10; else if (boxType == BoxType.TWELFTH) boxIndex = 11;
        // Each material's base jump force is scaled by jumpForceMultiplier. With the default 1.5,
        // a base of 2 gives 3.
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
        // An adhesive box sticks only after jumpBuffer seconds have passed since its last jump, so
        // a fresh jump is not cancelled by the contact it is leaving.
        if (UnityEngine.Time.timeSinceLevelLoad > lastJumpTime + adhesive.jumpBuffer && contactPoints > 0) {
            rigidbody.velocity = UnityEngine.Vector3.zero;
            rigidbody.angularVelocity = UnityEngine.Vector3.zero;
            // Gravity stays off after sticking until something switches it back on.
            rigidbody.useGravity = false;
        }
    }
    public virtual void UpdateZeroGravityBox() {
    }
    public virtual void MimicJump(UnityEngine.Vector2 screenForce) {
        // The force is in screen units, as taken from the player's drag, and is applied unchanged
        // apart from the sign flips below.
        screenForceX = screenForce.x;
        screenForceY = screenForce.y;
        Jump();
    }
    public virtual void Jump() {
        // Only copies within minDistanceToPlayer world units of the player box react; the default
        // is 6. Copies further away ignore the jump completely.
        if (UnityEngine.Vector3.Distance(playerBox.transform.position, transform.position) < minDistanceToPlayer) {
            // The split modes mirror the jump: horizontal flips x, vertical flips y, and all flips
            // both.
            if (jumpDirectionMode == JumpDirectionMode.SPLIT_HORIZONTAL) screenForceX = -screenForceX; else if (jumpDirectionMode == JumpDirectionMode.SPLIT_VERTICAL) screenForceY = -screenForceY; else if (jumpDirectionMode == JumpDirectionMode.SPLIT_ALL) {
                screenForceY = -screenForceY;
                screenForceX = -screenForceX;
            }
            // Click-target control pushes the other way, which adds to any mirroring above. A
            // horizontally split copy in this mode therefore ends up with only y reversed.
            if (controlMode == ControlMode.CLICKTARGET) {
                UnityEngine.MonoBehaviour.print("Jump by ClickTarget");
                rigidbody.AddForce(-screenForceX, -screenForceY, 0f);
            } else rigidbody.AddForce(screenForceX, screenForceY, 0f);
        }
    }
}
[System.Serializable]
public class MinSpeed {
    public float jumpUp;
    public float fallDown;
    public float sideSpeed;
    public float deathSpeed;
    public MinSpeed() {
        jumpUp = 0.1f;
        fallDown = 0.1f;
        sideSpeed = 0.2f;
        deathSpeed = 3f;
    }
}
[System.Serializable]
public class AnimationInfo {
    public string name;
    public string box;
    public UnityEngine.Texture spriteAtlas;
    public float yTiling;
    public float xTiling;
    public int[] standBy;
    public int[] jumpUp;
    public int[] deathFall;
    public int[] deadBody;
    public int[] deathShock;
    public int[] spiderWeb;
    public AnimationInfo() {
        name = "Pet Name";
        box = "Box Name";
        yTiling = 0.5f;
        xTiling = 0.2f;
        // This idle cycle is 16 steps long. It loops back to the first entry once the end is
        // passed.
        standBy = new int[]{1, 2, 3, 4, 5, 4, 3, 2, 1, 2, 3, 4, 6, 4, 3, 2};
        jumpUp = new int[]{7};
        deathFall = new int[]{8, 9};
        deadBody = new int[]{10};
        deathShock = new int[]{7, 9, 8, 10};
        spiderWeb = new int[]{3};
    }
}
[System.Serializable]
public class PetAnimation : UnityEngine.MonoBehaviour {
    public UnityEngine.Texture[] altTextures;
    private UnityEngine.Shader defaultShader;
    public UnityEngine.Shader invisibleShader;
    private UnityEngine.GameObject playerBox;
    private PlayerInfo playerInfo;
    private BoxType boxType;
    public int boxIndex;
    public int lastBoxIndex;
    private bool deathAlert;
    public float frameSpeed;
    private float lastFrameTime;
    public int currentFrame;
    public int row;
    public int column;
    public AnimationInfo[] animationInfo;
    public MinSpeed minSpeed;
    private UnityEngine.Vector3 velocity;
    private float moveDirection;
    public PetAction petAction;
    public PetAction lastAction;
    private UnityEngine.Vector3 originalEulerAngles;
    private UnityEngine.Vector3 collisionPoint;
    private bool pointingToAttach;
    private bool zeroEulerAngles;
    private bool hasPowerInvisible;
    public PetAnimation() {
        boxIndex = 1;
        lastBoxIndex = 1;
        frameSpeed = 0.5f;
        row = 1;
        column = 1;
        animationInfo = new AnimationInfo[6];
    }
    [System.NonSerialized]
    public static bool firstRun = true;
    public virtual void StartFly() {
        animationInfo[4].spriteAtlas = altTextures[0];
        // The fly texture swap only takes effect on screen when the current box index is 4.
        renderer.material.mainTexture = animationInfo[boxIndex].spriteAtlas;
    }
    public virtual void StopFly() {
        animationInfo[4].spriteAtlas = altTextures[1];
        renderer.material.mainTexture = animationInfo[boxIndex].spriteAtlas;
    }
    public virtual void Start() {
        lastBoxIndex = 1;
        playerBox = UnityEngine.GameObject.Find("PlayerBox");
        playerInfo = playerBox.GetComponent<PlayerInfo>();
        boxType = playerInfo.boxType;
        boxIndex = playerInfo.boxIndex;
        originalEulerAngles = transform.parent.eulerAngles;
        defaultShader = renderer.material.shader;
        // The sheet for index 1 is applied at start whatever the player's box is. This matches
        // lastBoxIndex being 1, so a different box is swapped in on the first frame tick.
        renderer.material.mainTexture = animationInfo[1].spriteAtlas;
    }
    public virtual void Update() {
        boxType = playerInfo.boxType;
        boxIndex = playerInfo.boxIndex;
        deathAlert = playerInfo.deathAlert;
        velocity = playerBox.rigidbody.velocity;
        pointingToAttach = false;
        zeroEulerAngles = false;
        petAction = GetCurrentAction();
        UpdateAnim();
        // A change in the invisibility power takes priority. The float box toggles its shader only
        // on frames when that power has not changed.
        if (playerInfo.hasPowerInvisible != hasPowerInvisible) {
            hasPowerInvisible = playerInfo.hasPowerInvisible;
            if (hasPowerInvisible) renderer.material.shader = invisibleShader; else renderer.material.shader = defaultShader;
        } else if (boxType == BoxType.FLOAT) {
            // The float box is drawn with the invisible shader only while standing by.
            if (petAction == PetAction.STAND_BY && renderer.material.shader != invisibleShader) renderer.material.shader = invisibleShader; else if (petAction != PetAction.STAND_BY && renderer.material.shader != defaultShader) renderer.material.shader = defaultShader;
        }
        // Standing by is the only action that reaches the later branches. Every other action, dead
        // included, is turned toward its velocity.
        if (petAction == PetAction.SPIDER_WEB) WebEulerAngles(); else if (petAction != PetAction.STAND_BY || petAction == PetAction.DEAD) UpdateEulerAngles(); else if (playerInfo.boxType == BoxType.ADHESIVE || playerInfo.boxType == BoxType.SPIDER) NormalEulerAngles(); else {
            if (playerInfo.boxType == BoxType.BUBBLE) {
                if (playerInfo.adhesiveBubble > 0 || playerInfo.hasPowerGrab) NormalEulerAngles(); else {
                    transform.parent.eulerAngles = originalEulerAngles;
                    UnityEngine.Vector3 bubbleAngles = transform.parent.eulerAngles;
                    bubbleAngles.x = 90;
                    transform.parent.eulerAngles = bubbleAngles;
                    zeroEulerAngles = true;
                }
            } else if (playerInfo.hasPowerGrab && playerInfo.contactPoints > 0 && petAction != PetAction.DEAD && petAction != PetAction.DEAD_FALL && petAction != PetAction.DEATH_FALL && petAction != PetAction.DEAD_SHOCK) {
                NormalEulerAngles();
                UnityEngine.Vector3 grabAngles = transform.parent.eulerAngles;
                // With grab active and touching a surface, the pet is flipped 180 degrees around x
                // after facing the contact point.
                grabAngles.x = transform.parent.eulerAngles.x + 180;
                transform.parent.eulerAngles = grabAngles;
            } else if (petAction != PetAction.DEAD && petAction != PetAction.DEAD_FALL) {
                transform.parent.eulerAngles = originalEulerAngles;
                zeroEulerAngles = true;
            }
        }
    }
    public virtual void UpdateAnim() {
        // Frames advance at most once per frameSpeed seconds, which is 0.5 by default. Action and
        // texture changes are therefore shown only on those ticks.
        if (UnityEngine.Time.timeSinceLevelLoad > lastFrameTime + frameSpeed) {
            int frame = 0;
            float offsetX = 0;
            float offsetY = 0;
            // The frame counter restarts whenever the action changes, so every cycle begins at its
            // first entry.
            if (lastAction == petAction) currentFrame++; else currentFrame = 0;
            lastAction = petAction;
            if (petAction == PetAction.DEAD) {
                if (currentFrame > animationInfo[boxIndex].deadBody.Length - 1) currentFrame = 0;
                frame = animationInfo[boxIndex].deadBody[currentFrame];
                row = 1;
                column = 1;
                // This converts a 1-based frame number into a sheet cell, five per row. For frame
                // 7 the row is 2 and the column is 2, which gives offsetX 0.2 and offsetY 0.5 -
                // 0.5 = 0 with the default tiling.
                for (; frame > 5; frame -= 5) row++;
                column = frame;
                offsetX = (column - 1) * animationInfo[boxIndex].xTiling;
                // Rows are counted from the top, while texture offsets grow upward, so row 1 gets
                // the largest y offset.
                offsetY = animationInfo[boxIndex].yTiling - (row - 1) * animationInfo[boxIndex].yTiling;
            }
            if (petAction == PetAction.DEATH_FALL || petAction == PetAction.DEAD_FALL) {
                if (currentFrame > animationInfo[boxIndex].deathFall.Length - 1) currentFrame = 0;
                frame = animationInfo[boxIndex].deathFall[currentFrame];
                row = 1;
                column = 1;
                for (; frame > 5; frame -= 5) row++;
                column = frame;
                offsetX = (column - 1) * animationInfo[boxIndex].xTiling;
                offsetY = animationInfo[boxIndex].yTiling - (row - 1) * animationInfo[boxIndex].yTiling;
            }
            // This chain starts fresh with a new if. Fall frames chosen just above are therefore
            // kept, because no branch here matches a fall action.
            if (petAction == PetAction.DEAD_SHOCK) {
                if (currentFrame > animationInfo[boxIndex].deathShock.Length - 1) currentFrame = 0;
                frame = animationInfo[boxIndex].deathShock[currentFrame];
                row = 1;
                column = 1;
                for (; frame > 5; frame -= 5) row++;
                column = frame;
                offsetX = (column - 1) * animationInfo[boxIndex].xTiling;
                offsetY = animationInfo[boxIndex].yTiling - (row - 1) * animationInfo[boxIndex].yTiling;
            } else if (petAction == PetAction.STAND_BY) {
                if (currentFrame > animationInfo[boxIndex].standBy.Length - 1) currentFrame = 0;
                frame = animationInfo[boxIndex].standBy[currentFrame];
                row = 1;
                column = 1;
                for (; frame > 5; frame -= 5) row++;
                column = frame;
                offsetX = (column - 1) * animationInfo[boxIndex].xTiling;
                offsetY = animationInfo[boxIndex].yTiling - (row - 1) * animationInfo[boxIndex].yTiling;
            } else if (petAction == PetAction.SPIDER_WEB) {
                if (currentFrame > animationInfo[boxIndex].spiderWeb.Length - 1) currentFrame = 0;
                frame = animationInfo[boxIndex].spiderWeb[currentFrame];
                row = 1;
                column = 1;
                for (; frame > 5; frame -= 5) row++;
                column = frame;
                offsetX = (column - 1) * animationInfo[boxIndex].xTiling;
                offsetY = animationInfo[boxIndex].yTiling - (row - 1) * animationInfo[boxIndex].yTiling;
            } else if (petAction == PetAction.JUMP_UP) {
                if (playerInfo.boxType == BoxType.ICE && playerInfo.contactPoints > 0) {
                    // An ice box touching a surface picks frame entry 1 or 2 according to its
                    // sliding direction. The jumpUp list must hold at least three entries for ice.
                    if (playerInfo.rigidbody.velocity.x > 0) frame = animationInfo[boxIndex].jumpUp[1]; else frame = animationInfo[boxIndex].jumpUp[2];
                } else if (playerInfo.boxType == BoxType.PAPER && playerInfo.isDoubleJumping) {
                    if (currentFrame > animationInfo[boxIndex].jumpUp.Length - 1) currentFrame = 0;
                    frame = animationInfo[boxIndex].jumpUp[currentFrame];
                } else if (playerInfo.boxType == BoxType.ZERO_GRAVITY) {
                    if (currentFrame > animationInfo[boxIndex].jumpUp.Length - 1) currentFrame = 0;
                    frame = animationInfo[boxIndex].jumpUp[currentFrame];
                } else {
                    if (currentFrame > animationInfo[boxIndex].jumpUp.Length - 1) currentFrame = 0;
                    frame = animationInfo[boxIndex].jumpUp[0];
                }
                row = 1;
                column = 1;
                for (; frame > 5; frame -= 5) row++;
                column = frame;
                offsetX = (column - 1) * animationInfo[boxIndex].xTiling;
                offsetY = animationInfo[boxIndex].yTiling - (row - 1) * animationInfo[boxIndex].yTiling;
            }
            // The sheet texture is swapped only when the box index changes, not on every tick.
            if (boxIndex != lastBoxIndex) renderer.material.mainTexture = animationInfo[boxIndex].spriteAtlas;
            renderer.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(offsetX, offsetY));
            lastBoxIndex = boxIndex;
            lastFrameTime = UnityEngine.Time.timeSinceLevelLoad;
        }
    }
    public virtual PetAction GetCurrentAction() {
        // Death states are checked first, so they override web, ground and speed checks.
        if (playerInfo.isDead) {
            if (playerInfo.deadByFly) return PetAction.DEAD_FALL;
            if (playerInfo.deadByShock) return PetAction.DEAD_SHOCK;
            return PetAction.DEAD;
        }
        if (playerInfo.isSpiderWeb) return PetAction.SPIDER_WEB;
        // Ice and zero-gravity boxes never count as standing from ground contact, so they fall
        // through to the speed test.
        if ((playerInfo.groundedState > 0 || playerInfo.monkeyJoint != null) && boxType != BoxType.ICE && boxType != BoxType.ZERO_GRAVITY && velocity.y < minSpeed.jumpUp * 2) return PetAction.STAND_BY;
        if (deathAlert) return PetAction.DEATH_FALL;
        if (boxType == BoxType.ZERO_GRAVITY) {
            // Zero-gravity uses a fixed 0.3 threshold on both axes instead of minSpeed.
            if (velocity.y > 0.3f || velocity.y < -0.3f || velocity.x > 0.3f || velocity.x < -0.3f) return PetAction.JUMP_UP;
        } else if (velocity.y > minSpeed.jumpUp || velocity.y < -minSpeed.fallDown || velocity.x > minSpeed.sideSpeed || velocity.x < -minSpeed.sideSpeed) {
            return PetAction.JUMP_UP;
        }
        return PetAction.STAND_BY;
    }
    public virtual void UpdateEulerAngles() {
        // Velocity is scaled by 10 and truncated, so components under 0.1 count as zero.
        int lookX = (int)(velocity.x * 10);
        int lookY = (int)(velocity.y * 10);
        // The extra 0.001 keeps the look target from matching the parent position when both
        // truncated components are zero. The forward up-vector keeps the turn within the x-y
        // plane.
        transform.parent.LookAt(new UnityEngine.Vector3(transform.parent.position.x + lookX, transform.parent.position.y + lookY + 0.001f, transform.parent.position.z), UnityEngine.Vector3.forward);
    }
    public virtual void NormalEulerAngles() {
        pointingToAttach = true;
        collisionPoint = playerInfo.collisionPoint;
        // The offset to the contact point is scaled by 1000 before truncation, so only offsets
        // below 0.001 are lost.
        int lookX = (int)((collisionPoint.x - transform.parent.position.x) * 1000);
        int lookY = (int)((collisionPoint.y - transform.parent.position.y) * 1000);
        transform.parent.LookAt(new UnityEngine.Vector3(transform.parent.position.x + lookX, transform.parent.position.y + lookY, transform.parent.position.z), UnityEngine.Vector3.forward);
    }
    public virtual void WebEulerAngles() {
        pointingToAttach = true;
        collisionPoint = playerInfo.webPosition;
        UnityEngine.Vector3 webPosition = playerInfo.webPosition;
        int lookX = (int)((webPosition.x - transform.parent.position.x) * 1000);
        int lookY = (int)((webPosition.y - transform.parent.position.y) * 1000);
        transform.parent.LookAt(new UnityEngine.Vector3(transform.parent.position.x + lookX, transform.parent.position.y + lookY, transform.parent.position.z), UnityEngine.Vector3.forward);
    }
}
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
