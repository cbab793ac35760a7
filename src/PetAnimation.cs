/// <summary>
/// Animates a sprite-sheet pet that follows the object named "PlayerBox", mirroring that object's
/// PlayerInfo state. Start must run before Update, because it caches that object, its PlayerInfo,
/// the parent's starting rotation and the default shader. Each Update copies the player state,
/// picks one PetAction through GetCurrentAction, lets UpdateAnim step the sprite offset on a timer,
/// swaps shaders for invisibility and the FLOAT box, then rotates the parent transform toward the
/// motion, a contact point or a web. StartFly and StopFly swap the atlas held in slot 4 between the
/// two altTextures.
/// </summary>
[System.Serializable]
public class PetAnimation : UnityEngine.MonoBehaviour {
    public UnityEngine.Texture[] altTextures;
    private UnityEngine.Shader defaultShader;
    public UnityEngine.Shader invisibleShader;
    private UnityEngine.GameObject playerBox;
    private PlayerInfo playerInfo;
    private BoxType boxType;
    /// <summary>
    /// Index into animationInfo for the current box; refreshed from PlayerInfo on every Update.
    /// </summary>
    public int boxIndex;
    /// <summary>
    /// Box index whose atlas was last applied; UpdateAnim reloads the texture only when boxIndex
    /// differs from it.
    /// </summary>
    public int lastBoxIndex;
    private bool deathAlert;
    /// <summary>
    /// Seconds that must pass, measured on timeSinceLevelLoad, before UpdateAnim shows the next
    /// frame.
    /// </summary>
    public float frameSpeed;
    private float lastFrameTime;
    /// <summary>
    /// Position within the current action's frame list; reset to 0 whenever the action changes.
    /// </summary>
    public int currentFrame;
    public int row;
    public int column;
    public AnimationInfo[] animationInfo;
    public MinSpeed minSpeed;
    private UnityEngine.Vector3 velocity;
    private float moveDirection;
    public PetAction petAction;
    public PetAction lastAction;
    /// <summary>
    /// Parent rotation captured in Start and restored whenever the pet stands by without an
    /// attachment.
    /// </summary>
    private UnityEngine.Vector3 originalEulerAngles;
    private UnityEngine.Vector3 collisionPoint;
    private bool pointingToAttach;
    private bool zeroEulerAngles;
    /// <summary>
    /// Last seen invisibility flag, kept so the shader is switched only on the frame the flag
    /// changes.
    /// </summary>
    private bool hasPowerInvisible;
    public PetAnimation() {
        boxIndex = 1;
        lastBoxIndex = 1;
        frameSpeed = 0.5f;
        row = 1;
        column = 1;
        // Six slots, one per box index; Start shows slot 1 and the fly methods rewrite slot 4.
        animationInfo = new AnimationInfo[6];
    }
    [System.NonSerialized]
    public static bool firstRun = true;
    public virtual void StartFly() {
        animationInfo[4].spriteAtlas = altTextures[0];
        // Reapplies the current box's atlas at once, so the change shows if the current box uses
        // slot 4.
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
        renderer.material.mainTexture = animationInfo[1].spriteAtlas;
    }
    public virtual void Update() {
        boxType = playerInfo.boxType;
        boxIndex = playerInfo.boxIndex;
        deathAlert = playerInfo.deathAlert;
        velocity = playerBox.rigidbody.velocity;
        // These flags are cleared every frame and set again only by the rotation methods that run
        // below.
        pointingToAttach = false;
        zeroEulerAngles = false;
        petAction = GetCurrentAction();
        UpdateAnim();
        // A change in invisibility takes precedence; the FLOAT rule applies only on frames where
        // that flag did not change.
        if (playerInfo.hasPowerInvisible != hasPowerInvisible) {
            hasPowerInvisible = playerInfo.hasPowerInvisible;
            if (hasPowerInvisible) renderer.material.shader = invisibleShader; else renderer.material.shader = defaultShader;
        } else if (boxType == BoxType.FLOAT) {
            // A FLOAT box hides the pet with the invisible shader while it stands by and restores
            // the default shader once it moves.
            if (petAction == PetAction.STAND_BY && renderer.material.shader != invisibleShader) renderer.material.shader = invisibleShader; else if (petAction != PetAction.STAND_BY && renderer.material.shader != defaultShader) renderer.material.shader = defaultShader;
        }
        // Web first, then any moving or dead action faces the velocity; remaining branches handle
        // a standing pet by box type.
        if (petAction == PetAction.SPIDER_WEB) WebEulerAngles(); else if (petAction != PetAction.STAND_BY || petAction == PetAction.DEAD) UpdateEulerAngles(); else if (playerInfo.boxType == BoxType.ADHESIVE || playerInfo.boxType == BoxType.SPIDER) NormalEulerAngles(); else {
            if (playerInfo.boxType == BoxType.BUBBLE) {
                if (playerInfo.adhesiveBubble > 0 || playerInfo.hasPowerGrab) NormalEulerAngles(); else {
                    transform.parent.eulerAngles = originalEulerAngles;
                    UnityEngine.Vector3 bubbleAngles = transform.parent.eulerAngles;
                    // A free bubble resets to the original rotation, then tilts 90 degrees on x.
                    bubbleAngles.x = 90;
                    transform.parent.eulerAngles = bubbleAngles;
                    zeroEulerAngles = true;
                }
            } else if (playerInfo.hasPowerGrab && playerInfo.contactPoints > 0 && petAction != PetAction.DEAD && petAction != PetAction.DEAD_FALL && petAction != PetAction.DEATH_FALL && petAction != PetAction.DEAD_SHOCK) {
                NormalEulerAngles();
                UnityEngine.Vector3 grabAngles = transform.parent.eulerAngles;
                // After facing the contact point, the extra 180 degrees on x turns the pet over
                // while a grab holds a surface.
                grabAngles.x = transform.parent.eulerAngles.x + 180;
                transform.parent.eulerAngles = grabAngles;
            } else if (petAction != PetAction.DEAD && petAction != PetAction.DEAD_FALL) {
                transform.parent.eulerAngles = originalEulerAngles;
                zeroEulerAngles = true;
            }
        }
    }
    public virtual void UpdateAnim() {
        // Frames advance only after frameSpeed seconds, so the same action keeps its frame between
        // ticks.
        if (UnityEngine.Time.timeSinceLevelLoad > lastFrameTime + frameSpeed) {
            int frame = 0;
            float offsetX = 0;
            float offsetY = 0;
            if (lastAction == petAction) currentFrame++; else currentFrame = 0;
            lastAction = petAction;
            if (petAction == PetAction.DEAD) {
                if (currentFrame > animationInfo[boxIndex].deadBody.Length - 1) currentFrame = 0;
                frame = animationInfo[boxIndex].deadBody[currentFrame];
                row = 1;
                column = 1;
                // Frame numbers are 1-based on a five-column sheet: frame 7 loops once to row 2
                // and leaves column 2, giving offsetX = xTiling and offsetY = yTiling - yTiling =
                // 0; frame 3 stays in row 1, so offsetY = yTiling.
                for (; frame > 5; frame -= 5) row++;
                column = frame;
                offsetX = (column - 1) * animationInfo[boxIndex].xTiling;
                offsetY = animationInfo[boxIndex].yTiling - (row - 1) * animationInfo[boxIndex].yTiling;
            }
            // A separate if rather than else-if, but the chain below only matches other actions,
            // so DEAD keeps its offsets.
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
                // On ice with contact the frame is chosen by horizontal direction: jumpUp[1] when
                // moving right, otherwise jumpUp[2], so that list needs at least three entries.
                if (playerInfo.boxType == BoxType.ICE && playerInfo.contactPoints > 0) {
                    if (playerInfo.rigidbody.velocity.x > 0) frame = animationInfo[boxIndex].jumpUp[1]; else frame = animationInfo[boxIndex].jumpUp[2];
                } else if (playerInfo.boxType == BoxType.PAPER && playerInfo.isDoubleJumping) {
                    if (currentFrame > animationInfo[boxIndex].jumpUp.Length - 1) currentFrame = 0;
                    frame = animationInfo[boxIndex].jumpUp[currentFrame];
                } else if (playerInfo.boxType == BoxType.ZERO_GRAVITY) {
                    if (currentFrame > animationInfo[boxIndex].jumpUp.Length - 1) currentFrame = 0;
                    frame = animationInfo[boxIndex].jumpUp[currentFrame];
                } else {
                    if (currentFrame > animationInfo[boxIndex].jumpUp.Length - 1) currentFrame = 0;
                    // The ordinary jump always shows the first jumpUp frame; currentFrame is
                    // wrapped but not used for the image.
                    frame = animationInfo[boxIndex].jumpUp[0];
                }
                row = 1;
                column = 1;
                for (; frame > 5; frame -= 5) row++;
                column = frame;
                offsetX = (column - 1) * animationInfo[boxIndex].xTiling;
                offsetY = animationInfo[boxIndex].yTiling - (row - 1) * animationInfo[boxIndex].yTiling;
            }
            // The texture is reassigned only when the box changed, before the offset is applied
            // for the new atlas.
            if (boxIndex != lastBoxIndex) renderer.material.mainTexture = animationInfo[boxIndex].spriteAtlas;
            renderer.material.SetTextureOffset("_MainTex", new UnityEngine.Vector2(offsetX, offsetY));
            lastBoxIndex = boxIndex;
            lastFrameTime = UnityEngine.Time.timeSinceLevelLoad;
        }
    }
    public virtual PetAction GetCurrentAction() {
        // Checks run in priority order: death variants, web, grounded standing, falling alert,
        // then movement thresholds.
        if (playerInfo.isDead) {
            if (playerInfo.deadByFly) return PetAction.DEAD_FALL;
            if (playerInfo.deadByShock) return PetAction.DEAD_SHOCK;
            return PetAction.DEAD;
        }
        if (playerInfo.isSpiderWeb) return PetAction.SPIDER_WEB;
        // Grounded or hanging on a monkey joint counts as standing, except on ICE and
        // ZERO_GRAVITY, and only while upward speed stays under twice the jumpUp threshold.
        if ((playerInfo.groundedState > 0 || playerInfo.monkeyJoint != null) && boxType != BoxType.ICE && boxType != BoxType.ZERO_GRAVITY && velocity.y < minSpeed.jumpUp * 2) return PetAction.STAND_BY;
        if (deathAlert) return PetAction.DEATH_FALL;
        if (boxType == BoxType.ZERO_GRAVITY) {
            // Zero gravity uses a fixed 0.3 threshold on both axes: a velocity of (0, -0.31)
            // already returns JUMP_UP.
            if (velocity.y > 0.3f || velocity.y < -0.3f || velocity.x > 0.3f || velocity.x < -0.3f) return PetAction.JUMP_UP;
        } else if (velocity.y > minSpeed.jumpUp || velocity.y < -minSpeed.fallDown || velocity.x > minSpeed.sideSpeed || velocity.x < -minSpeed.sideSpeed) {
            return PetAction.JUMP_UP;
        }
        return PetAction.STAND_BY;
    }
    public virtual void UpdateEulerAngles() {
        // Velocity is scaled by 10 and truncated, so x = 0.25 gives 2 and any speed under 0.1
        // gives 0.
        int lookX = (int)(velocity.x * 10);
        int lookY = (int)(velocity.y * 10);
        // The 0.001 keeps the look target off the parent's own position when both truncated values
        // are 0; Vector3.forward serves as the up axis.
        transform.parent.LookAt(new UnityEngine.Vector3(transform.parent.position.x + lookX, transform.parent.position.y + lookY + 0.001f, transform.parent.position.z), UnityEngine.Vector3.forward);
    }
    public virtual void NormalEulerAngles() {
        pointingToAttach = true;
        collisionPoint = playerInfo.collisionPoint;
        // The offset to the contact point is scaled by 1000 before truncation, so a gap of 0.0123
        // becomes 12 and tiny distances still give a direction.
        int lookX = (int)((collisionPoint.x - transform.parent.position.x) * 1000);
        int lookY = (int)((collisionPoint.y - transform.parent.position.y) * 1000);
        transform.parent.LookAt(new UnityEngine.Vector3(transform.parent.position.x + lookX, transform.parent.position.y + lookY, transform.parent.position.z), UnityEngine.Vector3.forward);
    }
    public virtual void WebEulerAngles() {
        pointingToAttach = true;
        // Follows the same scaling as NormalEulerAngles, but aims at the web anchor held by
        // PlayerInfo.
        collisionPoint = playerInfo.webPosition;
        UnityEngine.Vector3 webPosition = playerInfo.webPosition;
        int lookX = (int)((webPosition.x - transform.parent.position.x) * 1000);
        int lookY = (int)((webPosition.y - transform.parent.position.y) * 1000);
        transform.parent.LookAt(new UnityEngine.Vector3(transform.parent.position.x + lookX, transform.parent.position.y + lookY, transform.parent.position.z), UnityEngine.Vector3.forward);
    }
}
