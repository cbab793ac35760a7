/*
 * Controls a physics-driven player pet. It turns pointer input into jump forces and changes its
 * physics and behaviour by the current box type and powers. Collision callbacks add up contact
 * counts, and FixedUpdate reads them and then resets them each controlled step, so sticking,
 * jumping and the grounded grace counter all use the previous physics step's contacts. A jump
 * fires when a press is released, passing through CheckInputClick, CheckForJump and Jump, which
 * also charge the shared score in LevelCompletion and notify every mimic. Death runs as a
 * coroutine: it plays a clip, counts stats in PlayerPrefs, pushes the body back and, after a wait,
 * either resets the pet or reloads the level.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class PlayerInfo : MonoBehaviour {
    
	/// <summary>
	/// Control variables
	/// </summary>
	public  bool hasControl=true;
	/// <summary>
	/// Works only in the editor, because Start clears it on every other platform; while it is set,
	/// Death does nothing.
	/// </summary>
	public  bool godMode;
	/// <summary>
	/// When true, the level reloads after a death; when false, the pet returns to originalPos and
	/// loses 4% of its score instead.
	/// </summary>
	public  bool deathRestart=true;
	/// <summary>
	/// Info references
	/// </summary>
	public  GameplayInfo gameplayInfo;
	public  LevelCompletion levelCompletion;
	
	public  bool modeReplay;
	//Sounds
	public  AudioClip jump1;
	public  AudioClip jump2;
	public  AudioClip jumpAgain1;
	public  AudioClip jumpAgain2;
	public  AudioClip jumpUhu1;
	public  AudioClip jumpUhu2;
	public  AudioClip jumpUp1;
	public  AudioClip jumpYeah1;
	public  AudioClip jumpYupi1;
	public  AudioClip jumpBig1;
	public  AudioClip jumpGoldy1;
	public  AudioClip jumpGoldy2;
	public  AudioClip jumpRingo1;
	public  AudioClip jumpRingo2;
	public  AudioClip jumpStarkey1;
	public  AudioClip jumpStarkey2;
	public  AudioClip jumpFrozy1;
	public  AudioClip sliding1;
	public  AudioClip sliding2;
	public  AudioClip jumpNemy1;
	public  AudioClip jumpNemy2;
	public  AudioClip jumpOscar1;
	public  AudioClip jumpOscar2;
	public  AudioClip jumpBoing1;
	public  AudioClip jumpBoing2;
	public  AudioClip impulseSound1;
	public  AudioClip impulseSound2;
	public  AudioClip boingSound;
	public  AudioClip morteAh1;
	public  AudioClip morteAh2;
	public  AudioClip morteAh3;
	public  AudioClip morteAh4;
	public  AudioClip morteFall1;
	public  AudioClip morteFall2;
	public  AudioClip morteSpikes1;
	public  AudioClip morteEletric1;
	public  AudioClip morteSaw1;
	public  AudioClip morteMimic1;
	
	//Full Core
	public  bool freezeFlyDeath;
	public  GameObject gameInfoPrefab;
	public  float myFixedDeltaTime;
	/// <summary>
	/// Real time between the last two FixedUpdate calls, taken from Time.fixedTime; it sets the
	/// size of forceMultiplier.
	/// </summary>
	public  float myFixedTime;
	public  float myLastFixedTime;
	//Box System
	public  float baseMultiplier = 760;
	public  JumpDirectionMode jumpDirectionMode;
	public  bool correctCollisionBug;
	public  bool deathAlert;
	public  bool isDead;
	public  GameObject map;
	public  bool hasPowerExtraJump;
	public  bool hasPowerGrab;
	public  bool hasPowerInvisible;
	public  bool hasPowerFly;
	private  bool canPowerExtraJump;
	private  bool canPowerFly;
	private  bool isFlying;
	/// <summary>
	/// Flight length in seconds; StartFlyPower adds it to the current time to get stopFlyAt.
	/// </summary>
	private  float maxFlyTime=5;
	private  float stopFlyAt;
	private  float startFlyAt;
	
	private  bool turnToBlowfish;
	//Dots Move
	public  int dotMarkCount=10;
	public  int dotMarkDistance=10;
	
	//Part System
	public  Transform lastCheckpoint;
	/// <summary>
	/// Above zero, a BUBBLE box takes the physics at index 4 and runs the adhesive update; at zero
	/// or below it gets an upward push instead.
	/// </summary>
	public  float adhesiveBubble;
	public  ControlMode controlMode;
	public  BoxType boxType;
	/// <summary>
	/// Box type from the previous fixed step, used to detect a change; DeleteWeb also checks it, so
	/// a web can still be removed in the step the pet stops being SPIDER.
	/// </summary>
	private  BoxType lastBoxType;
	public  int boxIndex;
	/// <summary>
	/// Physics and look for each type, read at boxIndex as UpdateBoxInfo maps it (PAPER 0 up to
	/// TWELFTH 11); index 4 is also read directly for a sticky BUBBLE.
	/// </summary>
	public  BoxInfo[] boxInfo = new BoxInfo[6];
	/// <summary>
	/// Start replaces this percentage with a pixel value, and CheckBoxClick turns that into the
	/// centre jump box.
	/// </summary>
	public  int clickBoxSize = 30;
	public  bool isClicking;
	/// <summary>
	/// Stays set for the rest of a press once the press counts as a jump press, so the pointer may
	/// leave the centre box while aiming.
	/// </summary>
	private  bool isClickingBox;
	public  bool isDoubleJumping;
	//Part Collision
	public  Vector3 collisionPoint;
	/// <summary>
	/// Contacts reported since the last controlled fixed step; CheckCollision adds to it and
	/// FixedUpdate zeroes it after use.
	/// </summary>
	public  int contactPoints;
	/// <summary>
	/// Contacts lying more than minContactDistance below the pet's position, meaning ground under
	/// it; CheckForJump overwrites it with contactPoints.
	/// </summary>
	public  int validContactPoints;
	private  int contactObjects;
	private  Vector3 contactPointPosition;
	public  float minContactDistance = 0.25f;
	//Part Force
	private  float jumpForce=50;
	public  float jumpForceMultiplier=1.5f;
	/// <summary>
	/// Overwritten every fixed step from baseMultiplier; it scales screen forces and also caps them
	/// in both directions.
	/// </summary>
	public  float forceMultiplier=450;
	private  float forceX;
	private  float forceY;
	private  float screenForceX;
	private  float screenForceY;
	public  Adhesive adhesive;
	public  float lastJumpTime;
	public  Movement attachedMovement;
	public  Vector3 originalPos;
	public  PetAnimation petGraphics;
	//Replay
	public  ReplayRecorder replayInfo;
	//Camera Drag
	public  bool isMovingCamera;
	public  Vector2 startCameraClick;
	//Mimic Watcher List
	public  MimicInfo[] todosMimicos;
	
	//Ground System
	public  int groundedState;
	public  int maxGroundedState = 5;
	//Tela
	public  int adjDotX=-4;
	//Tela
	public  int adjDotY=-4;
	//Retorno As Accoes Visuais (Posicao na Tela do Celular)
	public  int adjCircleX=-5;
	public  int adjCircleY=-10;
	public  int adjTextureCircleX=-5;
	public  int adjTextureCircleY=-10;
	public  int adjTextureCursorX=-5;
	public  int adjTextureCursorY=-10;
	public  int adjArrowX=-5;
	public  int adjArrowY=-10;
	public  Texture arrowTexture;
	public  Texture circleTexture;
	public  Texture cursorTexture;
	//Touches
	public  Array touchedList = new Array();
	private  Transform contactTransform;
	//Death
	public  Vector3 deathPosition;
	public  Vector3 deathEulerAngles;
	public  bool deadByFly;
	public  bool deadByShock;
	public  bool freezeDeath;
	public  float deathWaitTime=2;
	public  int maxDeaths=1;
	/// <summary>
	/// Time since level load of the last contact that had a valid point; Update starts a lock check
	/// once this is older than maxTouchlessTime.
	/// </summary>
	public  float lastValidTouchTime;
	public  float maxTouchlessTime=4;
	public  bool isCheckingLockDeath;
	/// <summary>
	/// Tolerance for the lock check; the positions it is compared with are truncated to whole units
	/// first.
	/// </summary>
	public  float minMoveLock=0.01f;
	//Spider Web
	public  Rigidbody webJoint;
	/// <summary>
	/// Web nodes, from the anchor at index 0 to the node hinged to the pet at the last index;
	/// DeleteWeb replaces the array with an empty one.
	/// </summary>
	private  Rigidbody[] curJoints;
	public  Transform webGraphics;
	private  Transform curWebGraphics;
	public  Transform cutTrailPrefab;
	private  Transform curCutTrail;
	public  bool isSpiderWeb;
	public  Vector3 webPosition;
	/// <summary>
	/// Distance from the pet to the web hit point, set when the web is thrown; under 0.3,
	/// UpdateSpiderWeb drops the web flag.
	/// </summary>
	public  float webLength;
	public  float webRange=4;
	public  int webNodes=5;
	/// <summary>
	/// Spacing used to decide how many nodes AddWeb builds.
	/// </summary>
	public  float nodeDistance=0.5f;
	public  float minWebUpdateTime=0.1f;
	public  float lastWebUpdateTime;
	public  float webJumpForce=0.5f;
	//Camera
	private  Camera theCamera;
	public  Vector3 lastMousePos;
	//Float
	public  bool isFloating;
	//Monkey Grab
	public  FixedJoint monkeyJoint;
	private  Rigidbody monkeyJointAnchor;
	/// <summary>
	/// Time of the last StopMonkeyGrab; StartMonkeyGrab ignores collisions within 0.01 s of it.
	/// </summary>
	private  float lastGrab;
	//Camera Drag
	public  Vector2 cameraDrag;
	public  int cameraDragSize = 40;
	public  float minCameraDrag = 5;
	public  float cameraDamping = 0.95f;
	//Show Jump (Simulacao Fisica na Hora do Pulo)
	public  bool showJump = true;
	public  float showJumpFirstDelay = 1;
	public  float showJumpDelay = 1;
	/// <summary>
	/// Earliest time the next jump preview may spawn; it is pushed forward while airborne and after
	/// each release.
	/// </summary>
	public  float showJumpNext;
	public  Transform showJumpPrefab;
	public  Transform showJumpDummy;
	public  float showJumpDummyLife=2;
	public  bool isShowingJump;
	//Mass Offset Force (Para Cavalar Area Maior e prejudicar Caixas Leves)
	public  float forceMultiplyerX =1;
	public  float forceMultiplyerY =1;
	
	/// <summary>
	/// Starts a timed flight of maxFlyTime seconds and uses up both the fly and extra-jump powers.
	/// UpdateBoxInfo reads isFlying to turn gravity off, and FixedUpdate runs the zero-gravity
	/// update while it is set.
	/// </summary>
	public virtual void StartFlyPower (){
	print (("START FLY!"));
	this.isFlying = true;
	this.canPowerFly = false;
	this.stopFlyAt = (Time.time + this.maxFlyTime);
	this.startFlyAt = Time.time;
	if (this.turnToBlowfish) this.boxType = BoxType.ZERO_GRAVITY;
	this.canPowerExtraJump = false;
	this.petGraphics.StartFly();
	}
	
	public virtual void StopFlyPower (){
	if ((! (this.hasPowerFly)) || (! (this.isFlying))) return;
	// Ignores a stop that comes within 0.01 s of the start, so a contact right after takeoff does
	// not end the flight at once; CheckCollision and UpdateAdhesiveBox both call this method.
	if ((! ((Time.time >= (this.startFlyAt + 0.01f))))) return;
	print (("STOP FLY!"));
	this.isFlying = false;
	// A flight always ends as ADHESIVE, whatever the type was before, which also undoes the
	// ZERO_GRAVITY switch made by StartFlyPower.
	this.boxType = BoxType.ADHESIVE;
	if (this.hasPowerExtraJump) this.canPowerExtraJump = true;
	this.petGraphics.StopFly();
	}
	
	public virtual void CheckEndFly (){
	// For example, a flight started at 10 s ends on the first fixed step after 15 s;
	// StopFlyPower's own guard makes this do nothing when the pet is not flying.
	if (! ((Time.time <= this.stopFlyAt))) this.StopFlyPower();
	}
	
	public virtual void Start (){
	this.map = GameObject.Find( "Map");
	this.petGraphics = GameObject.Find( "Pet").GetComponent< PetAnimation > ();
	// Creates the shared GameInfo object from the prefab if the scene has none and gives it that
	// name, so the lookup by name below finds it.
	if (GameObject.Find( "GameInfo") == null){
	GameObject newGameInfo = (GameObject)Instantiate(this.gameInfoPrefab, new Vector3(this.transform.position.x, this.transform.position.y, (- 15)), this.transform.rotation);
	newGameInfo.name = "GameInfo";
	}
	GameObject gameInfo = GameObject.Find( "GameInfo");
	this.levelCompletion = gameInfo.GetComponent< LevelCompletion >();
	this.gameplayInfo = gameInfo.GetComponent< GameplayInfo >();
	this.modeReplay = this.gameplayInfo.modeReplay;
	this.originalPos = this.transform.position;
	// UpdateBoxInfo applies the serialized type's physics first; the type is then forced to the
	// starting pet, whose physics take effect at the next fixed step.
	this.UpdateBoxInfo();
	this.boxType = this.FixStartingPet();
	if (((Application.platform != RuntimePlatform.OSXEditor) && (Application.platform != RuntimePlatform.WindowsEditor))) this.godMode = false;
	// Worked example: 30 on a 1920-pixel-wide screen gives 1920 - 1920/70 = 1920 - 27 = 1893,
	// using integer division; a value of 100 or more gives twice the width.
	if ((this.clickBoxSize < 100)) this.clickBoxSize = (Screen.width - (Screen.width / (100 - this.clickBoxSize))); else this.clickBoxSize = (Screen.width * 2);
	this.todosMimicos = (MimicInfo[]) UnityEngine.Object.FindObjectsOfType(typeof(MimicInfo));
	// Gives the body an initial spin of 1 radian per second about z.
	Vector3 tempV = this.rigidbody.angularVelocity;
	tempV.z = 1;
	this.rigidbody.angularVelocity = tempV;
	}
	
	public virtual void FixedUpdate (){
	if ((this.monkeyJoint != null) && (this.contactPoints == 0)){
	float tempMoveX = Mathf.Clamp((this.transform.position.x - this.transform.InverseTransformPoint(this.monkeyJoint.anchor).x), - 0.2f, 0.2f);
	float tempMoveY = Mathf.Clamp((this.transform.position.y - this.transform.InverseTransformPoint(this.monkeyJoint.anchor).y), - 0.2f, 0.2f);
	Debug.Log("Joint with no contact FIXED! Move: " + tempMoveX + "," + tempMoveY);
	}
	this.myFixedDeltaTime = Time.fixedDeltaTime;
	// Because the gap is measured, the force follows the real step length: a 0.02 s step gives
	// 0.02 × (100 + 6) = 2.12, and 760 × 2.12 = 1611.2. The first call measures from zero.
	this.myFixedTime = (Time.fixedTime - this.myLastFixedTime);
	this.myLastFixedTime = Time.fixedTime;
	float curTimeFactor = (this.myFixedTime * (100 + (this.myFixedTime * 300)));
	this.forceMultiplier = (this.baseMultiplier * curTimeFactor);
	// WebCut must run before lastBoxType is updated, because DeleteWeb only acts while the current
	// or the previous type is SPIDER.
	if ((this.lastBoxType != this.boxType)){
	Debug.Log("Pet changed from " + this.lastBoxType + " to " + this.boxType);
	if (this.lastBoxType == BoxType.SPIDER) this.WebCut();
	this.lastBoxType = this.boxType;
	}
	if ((! (this.isDead)) && this.hasControl){
	// UpdateBoxInfo still sees last step's adhesiveBubble here. The value is then zeroed so only
	// BUBBLE carries it forward, restored from savedAdhesiveBubble.
	this.UpdateBoxInfo();
	float savedAdhesiveBubble = this.adhesiveBubble;
	this.adhesiveBubble = 0;
	this.CheckEndFly();
	// Several of these updates can run in the same step. The zero-gravity update also runs during
	// flight whatever the type, and hasPowerGrab adds a second adhesive update.
	if (this.boxType == BoxType.PAPER) this.UpdatePaperBox();
	if (this.boxType == BoxType.METAL) this.UpdateMetalBox();
	if (this.boxType == BoxType.RUBBER) this.UpdateRubberBox();
	if (this.boxType == BoxType.ICE) this.UpdateIceBox();
	if (this.boxType == BoxType.ADHESIVE) this.UpdateAdhesiveBox();
	if (this.boxType == BoxType.ZERO_GRAVITY || this.isFlying) this.UpdateZeroGravityBox();
	if (this.boxType == BoxType.BUBBLE){
	this.adhesiveBubble = savedAdhesiveBubble;
	if ((! (this.adhesiveBubble <= 0))) this.UpdateAdhesiveBox(); else{
	// A BUBBLE with no adhesion gets a steady upward force of 7 each step, besides the metal
	// update.
	this.rigidbody.AddForce(new Vector3(0, 7, 0));
	this.UpdateMetalBox();
	}
	}
	if (this.boxType == BoxType.SPIDER){
	this.UpdateAdhesiveBox();
	if ((this.isSpiderWeb)) this.UpdateSpiderBox();
	} else if ((this.isSpiderWeb)){
	this.DeleteWeb();
	this.isSpiderWeb = false;
	}
	if (this.boxType == BoxType.FLOAT) this.UpdateFloatBox();
	if (this.hasPowerGrab) this.UpdateAdhesiveBox();
	// Input is read only while neither the results screen nor the options screen is shown.
	if ((! (this.levelCompletion.showResultsScreen)) && (! (this.levelCompletion.showOptionsScreen))) this.CheckInputClick();
	if ((this.validContactPoints > 0)){
	if ((this.groundedState < this.maxGroundedState)) this.groundedState = this.maxGroundedState;
	} else if ((this.groundedState > 0)) this.groundedState--;
	// Counters are cleared after use, so each step sees only the contacts reported since the
	// previous step; the attachment is set again by the next collision.
	this.contactPoints = 0;
	this.validContactPoints = 0;
	this.contactObjects = 0;
	this.adhesive.attachedTo = null;
	this.attachedMovement = null;
	} else if (((this.boxType != BoxType.ZERO_GRAVITY) && (! (this.isFlying)))&&(! (this.freezeFlyDeath))){
	this.rigidbody.angularDrag = 20;
	this.rigidbody.drag = 0.05f;
	this.rigidbody.useGravity = true;
	}
	}
	
	public virtual void Update (){
	// A one-second lock check starts once the pet has touched no ground for maxTouchlessTime, and
	// only one runs at a time.
	if ((! (this.isDead))&&(! (this.isCheckingLockDeath))&&((Time.timeSinceLevelLoad - this.lastValidTouchTime) > this.maxTouchlessTime)){
	this.isCheckingLockDeath = true;
	this.StartCoroutine_Auto(this.CheckForLockingDeath());
	}
	}
	
	public virtual void LateUpdate (){
	// FreezeDeath and RoundRotation are hooks that do nothing in this class, because both bodies
	// are empty.
	if ((this.isDead)){
	if (((this.boxType != BoxType.ZERO_GRAVITY) && (! (this.isFlying)))&&(! (this.freezeFlyDeath))) this.rigidbody.useGravity = true;
	this.FreezeDeath();
	} else{
	this.RoundRotation();
	this.deathAlert = false;
	}
	}
	
	public virtual void OnCollisionStay (Collision collision){
	this.CheckCollision(collision);
	// Only the first contact of the collision is kept as collisionPoint.
	this.collisionPoint = collision.contacts[0].point;
	bool hasTouched = false;
	for (int i = 0; i<this.touchedList.length; i++)
	if (RuntimeServices.EqualityOperator(collision.gameObject, this.touchedList[i])) hasTouched = true;
	if ((! (hasTouched))&&(! (this.levelCompletion.showResultsScreen))){
	// Each newly touched object cuts 6% of the score, truncated to an integer: 1000 becomes 940,
	// then 883.
	this.levelCompletion.scoreInfo.finalScore = ((int)((this.levelCompletion.scoreInfo.finalScore * 0.94f)));
	this.touchedList.Push(collision.gameObject);
	this.levelCompletion.scoreInfo.touchCount++;
	}
	}
	
	public virtual void OnCollisionEnter (Collision collision){
	this.CheckCollision(collision);
	// Grabs happen only when a collision starts, not on every stay callback; CheckCollision has
	// just set the contact position and transform the grab uses.
	if (((this.boxType == BoxType.ADHESIVE)) || (this.hasPowerGrab)) this.StartMonkeyGrab(collision);
	}
	
	public virtual void CheckCollision (Collision collision){
	// Counts every contact, keeps the last one's point and transform for grabbing, and marks the
	// contact valid when it lies below the pet.
	foreach (ContactPoint contact in collision.contacts){
	this.contactPoints++;
	this.contactPointPosition = contact.point;
	this.contactTransform = contact.otherCollider.transform;
	// Valid means the contact lies more than minContactDistance below the pet: with the pet at y
	// 2, a contact at 1.7 is valid (under 1.75) and one at 1.8 is not.
	if (! ((this.contactPointPosition.y >= (this.transform.localPosition.y - this.minContactDistance)))) this.validContactPoints++;
	}
	if ((this.validContactPoints > 0)) this.lastValidTouchTime = Time.timeSinceLevelLoad;
	this.contactObjects++;
	// Without correctCollisionBug, any contact refills the jump powers and stops a flight; with
	// it, only a contact that has a valid point below the pet does.
	if ((! (this.correctCollisionBug))&&(this.contactPoints > 0)){
	this.isDoubleJumping = false;
	if (this.hasPowerExtraJump) this.canPowerExtraJump = true;
	if (this.hasPowerFly){
	this.canPowerFly = true;
	this.StopFlyPower();
	}
	} else if (((this.correctCollisionBug)&&(this.validContactPoints > 0))){
	this.isDoubleJumping = false;
	if (this.hasPowerExtraJump) this.canPowerExtraJump = true;
	if (this.hasPowerFly){
	this.canPowerFly = true;
	this.StopFlyPower();
	}
	}
	// The pet counts as attached to the last object it collided with, and its Movement component,
	// if it has one, is kept for use elsewhere.
	this.adhesive.attachedTo = collision.transform;
	if (this.adhesive.attachedTo != null) this.attachedMovement = (Movement) this.adhesive.attachedTo.gameObject.GetComponent(typeof(Movement));
	}
	
	/// <summary>
	/// Returns ADHESIVE here; Start uses the result as the starting type.
	/// </summary>
	public virtual BoxType FixStartingPet (){
	return BoxType.ADHESIVE;
	}
	
	public virtual void FreezeDeath (){
	}
	
	/// <summary>
	/// Each flag picks a kind of death; killerPosition is not read here. Only the first death that
	/// is not blocked runs the full sequence, because isDead is checked and then set.
	/// </summary>
	public virtual IEnumerator Death (Vector3 killerPosition, bool flyDeath, bool eletricDeath, bool thornDeath, bool sawDeath, bool mimicDeath){
	if ((! (this.godMode))){
	// A fly death freezes the pet where it is and records its pose; deadByFly is set only if the
	// pet was not already dead.
	if ((flyDeath)){
	this.freezeDeath = true;
	this.deathPosition = this.transform.position;
	this.deathEulerAngles = this.transform.eulerAngles;
	if ((! (this.isDead))) this.deadByFly = true;
	}
	if ((eletricDeath)){
	this.freezeDeath = true;
	if ((! (this.isDead))) this.deadByShock = true;
	}
	bool phantomSafe = false;
	// Operator precedence makes this invisible OR (RUBBER AND standing by); fly deaths are never
	// blocked.
	if ((! (flyDeath))) if ((((this.hasPowerInvisible) || ((this.boxType == BoxType.RUBBER)) && ((this.petGraphics.petAction == PetAction.STAND_BY))))) phantomSafe = true;
	if ((! (phantomSafe))&&(! (this.isDead))){
	this.isDead = true;
	this.isClicking = false;
	// The web is cut so that its joints do not hold the dying body.
	this.WebCut();
	AudioClip clip = null;
	float random = UnityEngine.Random.Range(0, 1f);
	if ((eletricDeath)){
	clip = this.morteEletric1;
	this.deathWaitTime = 1.5f;
	} else if ((flyDeath)){
	if ((! (random >= 0.5f))) clip = this.morteFall1; else clip = this.morteFall2;
	this.deathWaitTime = 2.5f;
	} else if ((thornDeath)){
	// Each of the five clips gets a 20% band: below 0.2, 0.4, 0.6 and 0.8, with the spike clip for
	// 0.8 and above.
	if ((! (random >= 0.2f))) clip = this.morteAh1; else if ((! (random >= 0.4f))) clip = this.morteAh2; else if ((! (random >= 0.6f))) clip = this.morteAh3; else if ((! (random >= 0.8f))) clip = this.morteAh4; else clip = this.morteSpikes1;
	this.deathWaitTime = 1.5f;
	} else if ((sawDeath)){
	if ((! (random >= 0.2f))) clip = this.morteAh1; else if ((! (random >= 0.4f))) clip = this.morteAh2; else if ((! (random >= 0.6f))) clip = this.morteAh3; else if ((! (random >= 0.8f))) clip = this.morteAh4; else clip = this.morteSaw1;
	this.deathWaitTime = 1.5f;
	} else if ((mimicDeath)){
	if ((! (random >= 0.2f))) clip = this.morteAh1; else if ((! (random >= 0.4f))) clip = this.morteAh2; else if ((! (random >= 0.6f))) clip = this.morteAh3; else if ((! (random >= 0.8f))) clip = this.morteAh4; else clip = this.morteMimic1;
	this.deathWaitTime = 1.5f;
	} else{
	// An unspecified death plays the four generic cries with 30%, 20%, 20% and 30% chances.
	if ((! (random >= 0.3f))) clip = this.morteAh1; else if ((! (random >= 0.5f))) clip = this.morteAh2; else if ((! (random >= 0.7f))) clip = this.morteAh3; else clip = this.morteAh4;
	this.deathWaitTime = 1.5f;
	}
	MonoBehaviour.print("Clipe: " + clip);
	if (clip){
	this.gameObject.audio.volume = GameplayInfo.effectsVolume;
	this.gameObject.audio.PlayOneShot(clip);
	}
	// Lifetime counters are stored in PlayerPrefs: one total plus one per death kind, with missing
	// keys read as 0.
	PlayerPrefs.SetInt("PetItOut.totalDeaths", (PlayerPrefs.GetInt("PetItOut.totalDeaths", 0) + 1));
	if ((eletricDeath)) PlayerPrefs.SetInt("PetItOut.eletricDeaths", (PlayerPrefs.GetInt("PetItOut.eletricDeaths", 0) + 1));
	if ((flyDeath)) PlayerPrefs.SetInt("PetItOut.flyDeath", (PlayerPrefs.GetInt("PetItOut.flyDeath", 0) + 1));
	if ((thornDeath)) PlayerPrefs.SetInt("PetItOut.thornDeath", (PlayerPrefs.GetInt("PetItOut.thornDeath", 0) + 1));
	if ((sawDeath)) PlayerPrefs.SetInt("PetItOut.sawDeath", (PlayerPrefs.GetInt("PetItOut.sawDeath", 0) + 1));
	if ((mimicDeath)) PlayerPrefs.SetInt("PetItOut.mimicDeath", (PlayerPrefs.GetInt("PetItOut.mimicDeath", 0) + 1));
	if ((! (flyDeath))){
	// Pushes the pet back along its motion: a velocity of (2, -5, 0) gives (-200, 500, 0), which
	// is clamped to (-200, 300, 0) and applied as a force after the rotation and velocity are
	// zeroed.
	Vector3 newV = (this.rigidbody.velocity * (- 100));
	if ((! (newV.x <= 300))) newV.x = 300; else if ((! (newV.x >= (- 300)))) newV.x = -300;
	if ((! (newV.y <= 300))) newV.y = 300; else if ((! (newV.y >= (- 300)))) newV.y = -300;
	if ((! (newV.z <= 300))) newV.z = 300; else if ((! (newV.z >= (- 300)))) newV.z = -300;
	this.transform.eulerAngles = new Vector3(0, 0, 0);
	this.rigidbody.velocity = new Vector3(0, 0, 0);
	this.rigidbody.angularVelocity = new Vector3(0, 0, 0);
	this.rigidbody.AddForce(newV);
	}
	// deathWaitTime is set by the branch above and keeps that value afterwards.
	yield return new WaitForSeconds(this.deathWaitTime);
	if ((! (this.deathRestart))){
	this.isDead = false;
	this.deadByFly = false;
	this.freezeDeath = false;
	this.transform.eulerAngles = new Vector3(0, 0, 0);
	this.rigidbody.velocity = new Vector3(0, 0, 0);
	this.rigidbody.angularVelocity = new Vector3(0, 0, 0);
	this.transform.position = this.originalPos;
	if ((! (this.levelCompletion.showResultsScreen))){
	// The score drops by 4% per death, truncated, but only while the results screen is not shown.
	this.levelCompletion.scoreInfo.finalScore = ((int)((this.levelCompletion.scoreInfo.finalScore * 0.96f)));
	this.levelCompletion.scoreInfo.deathCount++;
	}
	} else{
	this.isDead = false;
	this.deadByFly = false;
	this.freezeDeath = false;
	// Replay mode is switched off before the level reloads, so the reloaded level starts as normal
	// play.
	GameObject.Find( "GameInfo").GetComponent< GameplayInfo >().modeReplay = false;
	Application.LoadLevel(Application.loadedLevel);
	}
	}
	}
	}
	
	/// <summary>
	/// Declares the pet stuck and kills it if its position truncated to whole units does not change
	/// over one second.
	/// </summary>
	public virtual IEnumerator CheckForLockingDeath (){
	int tempX = ((int)(this.transform.position.x));
	int tempY = ((int)(this.transform.position.y));
	yield return new WaitForSeconds(1);
	int curX = ((int)(this.transform.position.x));
	int curY = ((int)(this.transform.position.y));
	// With minMoveLock below 1 and whole-unit positions, the test passes only when the truncated x
	// and y are both unchanged: going from 3.2 to 3.9 counts as stuck, while going from 3.9 to 4.1
	// does not.
	if ((! (curX >= (tempX + this.minMoveLock)))&&(! (curX <= (tempX - this.minMoveLock)))&&(! (curY >= (tempY + this.minMoveLock)))&&(! (curY <= (tempY - this.minMoveLock)))) this.StartCoroutine_Auto(this.Death(this.transform.position, false, false, false, false, false));
	// Cleared after each check, so Update can start another while the pet is still touchless.
	this.isCheckingLockDeath = false;
	}
	
	public virtual void RoundRotation (){
	}

	public virtual void UpdateBoxInfo (){
	// The dead pet keeps its last physics, so the death push is not overwritten.
	if ((! (this.isDead)))
	{
	// A type missing from this list leaves boxIndex at its previous value.
	if ((this.boxType == BoxType.PAPER)) this.boxIndex = 0; else if ((this.boxType == BoxType.METAL)) this.boxIndex = 1; else if ((this.boxType == BoxType.RUBBER)) this.boxIndex = 2; else if ((this.boxType == BoxType.ICE)) this.boxIndex = 3; else if ((this.boxType == BoxType.ADHESIVE)) this.boxIndex = 4; else if ((this.boxType == BoxType.ZERO_GRAVITY)) this.boxIndex = 5; else if ((this.boxType == BoxType.BUBBLE)) this.boxIndex = 6; else if ((this.boxType == BoxType.SPIDER)) this.boxIndex = 7; else if ((this.boxType == BoxType.FLOAT)) this.boxIndex = 8; else if ((this.boxType == BoxType.TENTH)) this.boxIndex = 9; else if ((this.boxType == BoxType.ELEVENTH)) this.boxIndex = 10; else if ((this.boxType == BoxType.TWELFTH)) this.boxIndex = 11;

	this.jumpForce = (this.boxInfo[this.boxIndex].jumpForce * this.jumpForceMultiplier);
	this.rigidbody.mass = this.boxInfo[this.boxIndex].mass;
	this.rigidbody.drag = this.boxInfo[this.boxIndex].drag;
	this.rigidbody.angularDrag = this.boxInfo[this.boxIndex].angularDrag;
	this.rigidbody.useGravity = this.boxInfo[this.boxIndex].useGravity;
	// A sticky BUBBLE uses the adhesive entry's material, mass, drag and gravity, but the renderer
	// below still shows the bubble's own material.
	if (((this.boxType == BoxType.BUBBLE)) && (! (this.adhesiveBubble <= 0))){
	this.collider.material = this.boxInfo[4].physicMaterial;
	this.rigidbody.mass = this.boxInfo[4].mass;
	this.rigidbody.drag = this.boxInfo[4].drag;
	this.rigidbody.angularDrag = this.boxInfo[4].angularDrag;
	this.rigidbody.useGravity = this.boxInfo[4].useGravity;
	} else this.collider.material = this.boxInfo[this.boxIndex].physicMaterial;
	// Flight overrides the table's gravity setting.
	if ((this.isFlying)) this.rigidbody.useGravity = false;
	((Renderer) this.gameObject.GetComponentInChildren(typeof(Renderer))).material = this.boxInfo[this.boxIndex].material;
	}
	}
	
	public virtual void UpdatePaperBox (){
	}

	public virtual void UpdateMetalBox (){
	}

	public virtual void UpdateRubberBox (){
	}

	public virtual void UpdateIceBox (){
	}

	/// <summary>
	/// Runs only while a web is attached, because FixedUpdate checks isSpiderWeb first.
	/// </summary>
	public virtual void UpdateSpiderBox (){
	this.UpdateSpiderWeb();
	}
	
	public virtual void UpdateSpiderWeb (){
	if ((! (this.webLength >= 0.3f))) this.isSpiderWeb = false;
	if ((this.isSpiderWeb)){
	// Any contact while hanging cuts the web.
	if ((((this.contactPoints > 0)) && ((this.isSpiderWeb)))) this.WebCut();
	if ((this.curWebGraphics) && ((this.curJoints.Length > 0))){
	this.webPosition = this.curJoints[0].transform.position;
	// Puts the web graphic midway between the pet and the anchor node and stretches it along z:
	// with the pet at (0, 0) and the anchor at (3, 4), it sits at (1.5, 2) with a z scale of 5.
	this.curWebGraphics.position = new Vector3(((this.transform.position.x + this.webPosition.x) / 2), ((this.transform.position.y + this.webPosition.y) / 2), this.transform.position.z);
	this.curWebGraphics.LookAt(this.webPosition);
	float tempDistance = Vector3.Distance(this.transform.position, this.webPosition);
	Vector3 tempScale = this.curWebGraphics.localScale;
	tempScale.z = tempDistance;
	this.curWebGraphics.localScale = tempScale;
	}
	}
	if (this.curCutTrail){
	// The cut trail follows the pointer at nearClipPlane + 5 in front of the camera.
	Vector3 tempPos = UnityEngine.Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, (this.theCamera.nearClipPlane + 5)));
	this.curCutTrail.position = tempPos;
	}
	}
	
	public virtual void WebJump (){
	UnityEngine.Debug.Log("WEB CUT()");
	this.WebCut();
	UnityEngine.Debug.Log("WebCut Jump!");
	// The web is cut first so its hinge joints are gone; the jump then uses half of the current
	// aimed force, since webJumpForce is 0.5, and resets speed.
	this.Jump((this.screenForceX * this.webJumpForce), (this.screenForceY * this.webJumpForce), true);
	}
	
	public virtual void WebCut (){
	this.DeleteWeb();
	this.isSpiderWeb = false;
	// Cutting a web refills the extra-jump and fly powers.
	this.canPowerExtraJump = true;
	this.canPowerFly = true;
	}
	
	public virtual void WebThrow (){
	UnityEngine.Debug.Log("Throw Web!");
	RaycastHit webHit = (new RaycastHit());
	// Casts up to webRange from the pet along the aimed direction.
	if ((Physics.Raycast(this.transform.position, new Vector3(this.screenForceX, this.screenForceY, 0), out webHit, this.webRange)))
	{
	// A hit on an object named webBlocker stops the throw entirely.
	if ((webHit.collider.name == "webBlocker")) return;
	int tries = 20;
	// The pet's own collider or a trigger is skipped: the hit object is moved to layer 2 (Ignore
	// Raycast), and the ray is cast again from the hit point with only the range left, at most 20
	// times. Those objects stay on layer 2 afterwards.
	while ((webHit.collider == this.gameObject.collider) || (webHit.collider.isTrigger))
	{
	if ((! (((this.webRange - Vector3.Distance(this.transform.position, webHit.point)) > 0)))) return;
	webHit.collider.gameObject.layer = 2;
	// Mask for every layer except layer 2.
	int layerMask = ~((int)(Mathf.Pow(2, 2)));
	if ((Physics.Raycast(webHit.point, new Vector3(this.screenForceX, this.screenForceY, 0), out webHit, (this.webRange - Vector3.Distance(this.transform.position, webHit.point)), layerMask))) UnityEngine.Debug.Log("Retrying Web Throw"); else return;
	tries--;
	if ((tries == 0))
	
	return;
	}
	UnityEngine.Debug.Log("Web Hit!");
	this.isSpiderWeb = true;
	this.webPosition = webHit.point;
	this.webLength = Vector3.Distance(this.transform.position, this.webPosition);
	// Node 0 is parented to the object that was hit, so the web follows it if it moves.
	this.AddWeb(webHit.collider.transform);
	}
	}
	
	public virtual void AddWeb (Transform attParent){
	// Node count is the length divided by the spacing, truncated: 2.3 / 0.5 gives 4. A length
	// under nodeDistance gives zero nodes, so no joints are built and only the graphic is spawned.
	this.webNodes = ((int)((this.webLength / this.nodeDistance)));
	this.curJoints = new Rigidbody[this.webNodes];
	Vector3 curPos = this.webPosition;
	curPos.z = 0.1f;
	for (int i = 0; i<this.curJoints.Length; i++)
	{
	this.curJoints[i] = (Rigidbody) UnityEngine.Object.Instantiate(this.webJoint, curPos, Quaternion.identity);
	// The anchor node is locked in x and y, so the chain hangs from a fixed point on the hit
	// object.
	if ((i == 0))
	{
	this.curJoints[i].transform.parent = attParent;
	this.curJoints[i].constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
	}
	if ((i > 0))
	{
	// Each later node is hinged to the node before it, turning about z.
	HingeJoint curJoint = this.curJoints[i].gameObject.AddComponent<HingeJoint>();
	curJoint.connectedBody = this.curJoints[(i - 1)];
	curJoint.axis = Vector3.forward;
	}
	if ((i == (this.curJoints.Length - 1)))
	{
	// The last node is hinged to a HingeJoint added to the pet, with the anchor converted into the
	// pet's local space.
	HingeJoint playerJoint = this.gameObject.AddComponent<HingeJoint>();
	playerJoint.connectedBody = this.curJoints[i];
	playerJoint.axis = Vector3.forward;
	playerJoint.anchor = this.transform.InverseTransformPoint(this.curJoints[i].transform.position);
	}
	if ((i < (this.curJoints.Length - 1)))
	{
	// Nodes step from the hit point toward the pet by one node count's share of the gap; with 4
	// nodes each step is a quarter of the gap, so the last node sits three quarters of the way to
	// the pet.
	curPos -= (((this.webPosition - this.transform.position) / this.webNodes));
	curPos.z = 0.1f;
	}
	}
	this.curWebGraphics = (Transform) UnityEngine.Object.Instantiate(this.webGraphics, new Vector3(((this.transform.position.x + this.webPosition.x) / 2), ((this.transform.position.y + this.webPosition.y) / 2), this.transform.position.z), Quaternion.identity);
	this.curWebGraphics.LookAt(this.webPosition);
	}
	
	public virtual void DeleteWeb (){
	// Does nothing unless the current or previous type is SPIDER.
	if (((this.boxType != BoxType.SPIDER) && (this.lastBoxType != BoxType.SPIDER))) return;
	UnityEngine.Debug.Log("DELETE WEB");
	if (this.curWebGraphics) UnityEngine.Object.Destroy(this.curWebGraphics.gameObject);
	// Removes one HingeJoint from the pet: the one that ties it to the last web node.
	if (this.gameObject.GetComponent(typeof(HingeJoint))) UnityEngine.Object.Destroy(this.gameObject.GetComponent(typeof(HingeJoint)));
	if (this.curJoints != null && this.curJoints.Length > 0){
	// Destroys the nodes from the pet's end back to the anchor, then leaves an empty array.
	for (int i = (this.curJoints.Length - 1); i>= 0; i--)UnityEngine.Object.Destroy(curJoints[i].gameObject);
	this.curJoints = new Rigidbody[0];
	}
	}
	
	public virtual void UpdateFloatBox (){
	// Touching the ground ends floating; airborne, gravity simply follows isFloating, which
	// CheckForJump toggles.
	if ((this.groundedState > 0)){
	this.isFloating = false;
	this.rigidbody.useGravity = true;
	}
	if ((this.isFloating)) this.rigidbody.useGravity = false; else this.rigidbody.useGravity = true;
	}

	public virtual void UpdateAdhesiveBox (){
	// Sticks only after the adhesive's jumpBuffer has passed since the last jump, so the contact
	// the jump left from does not cancel the jump's velocity. A stick stops all motion, refills
	// the powers and ends a flight.
	if ((! (UnityEngine.Time.timeSinceLevelLoad <= (this.lastJumpTime + this.adhesive.jumpBuffer)))
	&& (this.contactPoints > 0))
	{
	this.rigidbody.velocity = Vector3.zero;
	this.rigidbody.angularVelocity = Vector3.zero;
	this.canPowerExtraJump = true;
	this.canPowerFly = true;
	this.StopFlyPower();
	}
	}
	
	public virtual void StartMonkeyGrab (Collision collision){
	if ((this.isDead)) return;
	// Collisions within 0.01 s of the last release are ignored, which also skips the release that
	// Jump performs itself.
	if ((! ((Time.time >= (this.lastGrab + 0.01f))))) return;
	this.StopMonkeyGrab(false);
	bool isEsteira = false;
	// The anchor is not parented to an object carrying Esteira, so that object's motion does not
	// carry the grab along.
	if (collision.collider.gameObject.GetComponent< Esteira >() != null){
	isEsteira = true;
	UnityEngine.Debug.Log("Touching ESTEIRA");
	}
	// The anchor is a kinematic copy of the web node prefab, placed at the last contact point and
	// held to the pet by a FixedJoint.
	this.monkeyJointAnchor = (Rigidbody) UnityEngine.Object.Instantiate(webJoint, this.contactPointPosition, Quaternion.identity);
	if ((! (isEsteira))) this.monkeyJointAnchor.transform.parent = this.contactTransform;
	this.monkeyJointAnchor.isKinematic = true;
	this.monkeyJoint = this.gameObject.AddComponent<FixedJoint>();
	this.monkeyJoint.connectedBody = this.monkeyJointAnchor;
	this.monkeyJoint.axis = Vector3.forward;
	this.monkeyJoint.anchor = this.contactPointPosition;
	}
	
	public virtual void FixJointEsteira (GameObject targetGO){
	if ((this.monkeyJoint == null))return;
	// Unparents the grab anchor only when it has a parent; targetGO is not read.
	if (this.monkeyJoint.connectedBody.transform.parent == null) return;
	Debug.LogWarning("Bug Esteira");
	this.monkeyJoint.connectedBody.transform.parent = null;
	}
	
	public virtual void StopMonkeyGrab (bool immediate){
	if (this.monkeyJointAnchor) UnityEngine.Object.Destroy(this.monkeyJointAnchor.gameObject);
	// Jump asks for the immediate form so the joint is gone before its force is applied in the
	// same step; the plain form waits until the end of the frame.
	if (this.monkeyJoint) if ((immediate)) UnityEngine.Object.DestroyImmediate(this.monkeyJoint); else UnityEngine.Object.Destroy(this.monkeyJoint);
	this.lastGrab = Time.time;
	}
	
	public virtual void UpdateZeroGravityBox (){
	}

	public virtual void CheckInputClick (){
	// A press counts anywhere except the top 20% of the screen, and except the left 20% of the
	// width or a strip one tenth of the screen height wide at the right edge within the band from
	// 75% to 80% of the height.
	if (((Input.GetButton("Click")) || (Input.GetButtonDown("Click")))
		&& ((Input.mousePosition.x <= (Screen.width - (Screen.height * 0.1f))) || (! (Input.mousePosition.y > (Screen.height * 0.75f))))
		&& ((Input.mousePosition.x >= (Screen.width * 0.2f)) || (! (Input.mousePosition.y > (Screen.height * 0.75f))))
		&& (! (Input.mousePosition.y > (Screen.height * 0.8f)))){
	this.isClicking = true;
	// The click-stick and click-target modes always aim; otherwise only a press that starts in the
	// centre box aims, and any other press drags the camera from the point where it began.
	if ((! (this.isMovingCamera)) && ((this.controlMode == ControlMode.CLICKSTICK) || (this.controlMode == ControlMode.CLICKTARGET))){
	this.isClickingBox = true;
	} else if ((! (this.isMovingCamera)) && ((this.CheckBoxClick()) || (this.isClickingBox))){
	this.isClickingBox = true;
	} else if (! (this.isMovingCamera)){
	this.isMovingCamera = true;
	this.startCameraClick = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
	} else{
	// Worked example: on a 960-pixel-wide screen with cameraDragSize 40, moving 96 pixels right
	// gives -(96 / 40 / 960 × 480) = -1.2.
	float tempDragX = (-((Input.mousePosition.x - this.startCameraClick.x) / this.cameraDragSize / Screen.width * 480));
	float tempDragY = (-((Input.mousePosition.y - this.startCameraClick.y) / this.cameraDragSize / Screen.height * 320));
	this.cameraDrag = new Vector2(tempDragX, tempDragY);
	}
	//Afiar Efeitos de pulo na tela ao clicar
	this.forceX = ((Screen.width / 2) - Input.mousePosition.x) * this.jumpForce;
	this.forceY = ((Screen.height / 2) - Input.mousePosition.y) * this.jumpForce;
	this.screenForceX = (this.forceX / Screen.width);
	this.screenForceY = (this.forceY / Screen.height);
	// Only the upper side is capped at 1 here; the lower side is limited by the ±forceMultiplier
	// clamp that follows.
	if ((! (this.screenForceX <= 1))) this.screenForceX = 1f;
	if ((! (this.screenForceY <= 1))) this.screenForceY = 1f;
	//BUGFIX: Fator Massa Juntado no screen force
	this.screenForceX = ((this.screenForceX * this.forceMultiplier) * forceMultiplyerX);
	this.screenForceY = ((this.screenForceY * this.forceMultiplier) * forceMultiplyerY);
	
	if ((! (this.screenForceX <= this.forceMultiplier))) this.screenForceX = this.forceMultiplier;
	if ((! (this.screenForceX >= (- this.forceMultiplier)))) this.screenForceX = -this.forceMultiplier;
	if ((! (this.screenForceY <= this.forceMultiplier))) this.screenForceY = this.forceMultiplier;
	if ((! (this.screenForceY >= (- this.forceMultiplier)))) this.screenForceY = -this.forceMultiplier;
	// A physics preview spawns only on the ground, outside zero gravity, flight and map mode, and
	// only once showJumpNext has passed.
	if ((! (Time.time <= this.showJumpNext)) && (this.contactPoints > 0) && (this.boxType != BoxType.ZERO_GRAVITY) && (! (this.isFlying)) && (! (OverviewControl.instance.isMapMode))){
	this.isShowingJump = true;
	this.showJumpDummy = (Transform) UnityEngine.Object.Instantiate(showJumpPrefab, new Vector3(this.transform.position.x, (this.transform.position.y - 0.1f), 0.1f), this.transform.rotation);
	this.showJumpDummy.rigidbody.mass = this.rigidbody.mass;
	this.showJumpDummy.rigidbody.drag = this.rigidbody.drag;
	// The preview keeps its velocity under the same conditions in which Jump keeps it, so its path
	// matches the real jump.
	if ((this.boxType != BoxType.ICE) && (this.boxType != BoxType.ZERO_GRAVITY)
		&& (! (this.isFlying))
		&& (this.boxType != BoxType.SPIDER)
		&& (! (this.isSpiderWeb)))
	{
	this.showJumpDummy.rigidbody.velocity = Vector3.zero;
	} else this.showJumpDummy.rigidbody.velocity = this.rigidbody.velocity;
	if ((this.boxType == BoxType.BUBBLE)) this.showJumpDummy.gameObject.AddComponent<BubbleGravity>();
	this.showJumpDummy.rigidbody.AddForce(new Vector3(this.screenForceX, this.screenForceY, 0));
	UnityEngine.Object.Destroy(this.showJumpDummy.gameObject, this.showJumpDummyLife);
	this.showJumpNext = Time.time + this.showJumpDelay;
	} else if ((this.contactPoints == 0) && (this.boxType != BoxType.ZERO_GRAVITY) && (! (this.isFlying))) this.showJumpNext = Time.time + this.showJumpFirstDelay;
	} else{
	//end input clicK?
	this.isShowingJump = false;
	this.showJumpNext = Time.time + this.showJumpFirstDelay;
	// Also removes up to 9 other objects tagged ShowJump, one at a time.
	if (this.showJumpDummy){
	UnityEngine.Object.Destroy(this.showJumpDummy.gameObject);
	int limit = 9;
	while ( limit>0){
	limit--;
	GameObject extraDummy = GameObject.FindWithTag("ShowJump");
	if (extraDummy) UnityEngine.Object.DestroyImmediate(extraDummy); else{
	break;
	}
	}
	}
	// The jump fires on release and only for a press that aimed; a camera drag or map mode blocks
	// it.
	if ((this.isClicking)) if (((this.isClickingBox
	)&&(! (this.isMovingCamera))
	)
	&&(! (OverviewControl.instance.isMapMode)
	)) this.CheckForJump(); else UnityEngine.Debug.Log("Nao Pode Pular No Modo OverView");
	this.isClicking = false;
	this.isClickingBox = false;
	this.isMovingCamera = false;
	// Leftover drag decays each step: 20 becomes 20 × 0.05 × (1 - 0.02) = 0.98, which is inside ±5
	// on the next step and is zeroed.
	if ((((this.CheckInBetween(this.cameraDrag.x, (- this.minCameraDrag), this.minCameraDrag)) && (this.CheckInBetween(this.cameraDrag.y, (- this.minCameraDrag), this.minCameraDrag))))) {
	this.cameraDrag = new Vector2(0, 0);
	this.startCameraClick = new Vector2(0, 0);
	} else{
	this.cameraDrag.x = ((this.cameraDrag.x * (1 - this.cameraDamping)) * (1 - UnityEngine.Time.deltaTime));
	this.cameraDrag.y = ((this.cameraDrag.y * (1 - this.cameraDamping)) * (1 - UnityEngine.Time.deltaTime));
	}
	this.forceX = 0;
	this.forceY = 0;
	}
	}
	
	public virtual bool CheckBoxClick (){
	float tx = Input.mousePosition.x;
	float ty = Input.mousePosition.y;
	this.UpdateClickBoxSize();
	// The box is centred and scaled from a 480 × 320 reference in integer arithmetic; on a
	// 960-pixel-wide screen a size of 30 gives a width of 60, so bx is 450 and bx2 is 510.
	int bx = (((Screen.width / 2) - (((this.clickBoxSize * Screen.width) / 480) / 2)));
	int bx2 = (((Screen.width / 2) + (((this.clickBoxSize * Screen.width) / 480) / 2)));
	int by = (((Screen.height / 2) - (((this.clickBoxSize * Screen.height) / 320) / 2)));
	int by2 = (((Screen.height / 2) + (((this.clickBoxSize * Screen.height) / 320) / 2)));
	return (this.CheckInBetween(tx, bx, bx2)) && (this.CheckInBetween(ty, by, by2));
	}
	
	public virtual void UpdateClickBoxSize (){
	}

	public virtual void CheckForJump (){
	int curContactPoints = this.contactPoints;
	// contactPoints is copied first, so the branches below use this step's count even though Jump
	// changes state.
	this.validContactPoints = this.contactPoints;
	// Touching more than one object doubles the force.
	if ((this.contactObjects > 1)){
	this.screenForceX *= 2;
	this.screenForceY *= 2;
	}
	// Branches are tried in this order, and the first that matches wins: web jump, then the float
	// toggle while airborne, zero gravity or flight, ground contact, the grace window, a grab, the
	// fly power, the extra jump, the single double jump for paper or bubble, and finally a web
	// throw.
	if ((this.isSpiderWeb)) this.WebJump(); else if ((this.boxType == BoxType.FLOAT) && (curContactPoints <= 0)) if ((this.isFloating)){
	this.isFloating = false;
	this.rigidbody.useGravity = true;
	} else{
	this.isFloating = true;
	this.rigidbody.useGravity = false;
	} else if (((this.boxType == BoxType.ZERO_GRAVITY) || (this.isFlying))){
	UnityEngine.Debug.Log("//caixa sem gravidade sempre pula Jump!");
	this.Jump(this.screenForceX, this.screenForceY, false);
	} else if ((curContactPoints > 0)){
	this.isDoubleJumping = false;
	if (this.hasPowerExtraJump) this.canPowerExtraJump = true;
	if (this.hasPowerFly) this.canPowerFly = true;
	UnityEngine.Debug.Log("//pulo valido para macaco, bubble, spider e outros Jump!");
	// With the fly power, a ground jump also starts a flight.
	if ((this.hasPowerFly)) this.StartFlyPower();
	this.Jump(this.screenForceX, this.screenForceY, true);
	} else if ((this.groundedState > 0)){
	this.isDoubleJumping = false;
	if (this.hasPowerExtraJump) this.canPowerExtraJump = true;
	if (this.hasPowerFly) this.canPowerFly = true;
	UnityEngine.Debug.Log("//pulo valido dentro da margem de tempo de bounce minusculo Jump!");
	if ((this.hasPowerFly)) this.StartFlyPower();
	this.Jump(this.screenForceX, this.screenForceY, false);
	} else if ((this.monkeyJoint)){
	this.isDoubleJumping = false;
	if (this.hasPowerExtraJump) this.canPowerExtraJump = true;
	if (this.hasPowerFly) this.canPowerFly = true;
	UnityEngine.Debug.Log("//bug do monkey com joint mas sem contact points Jump!");
	if ((this.hasPowerFly)) this.StartFlyPower();
	this.Jump(this.screenForceX, this.screenForceY, true);
	} else if ((((this.hasPowerFly && ! (this.isFlying)) && (this.canPowerFly))))
	{
	this.StartFlyPower();
	this.Jump(this.screenForceX, this.screenForceY, true);
	} else if ((((this.hasPowerExtraJump) && (this.canPowerExtraJump))))
	{
	this.canPowerExtraJump = false;
	UnityEngine.Debug.Log("//pulo extra especial Jump!");
	this.Jump(this.screenForceX, this.screenForceY, true);
	} else if (((this.boxType == BoxType.PAPER) || (this.boxType == BoxType.BUBBLE))){
	if ((! (this.isDoubleJumping))) {
	this.isDoubleJumping = true;
	this.Jump(this.screenForceX, this.screenForceY, true);
	}
	} else if ((this.boxType == BoxType.SPIDER)&&(! (this.isSpiderWeb)) && (curContactPoints <= 0)) this.WebThrow();
	}
	
	/// <summary>
	/// Applies the final force and charges the jump to the score; all jump paths end here.
	/// </summary>
	public virtual void Jump (float screenForceX, float screenForceY, bool resetSpeed){
	if ((this.isFlying))
	{
	// Flight scales the jump down to 60%.
	screenForceX *= 0.6f;
	screenForceY *= 0.6f;
	}
	this.JumpSoundEffect();
	this.StopMonkeyGrab(true);
	this.rigidbody.drag = this.boxInfo[this.boxIndex].drag;
	this.rigidbody.angularDrag = this.boxInfo[this.boxIndex].angularDrag;
	// Read by UpdateAdhesiveBox to apply the jump buffer.
	this.lastJumpTime = Time.timeSinceLevelLoad;
	// Speed is reset when asked for, or when the type does not keep its momentum; ice, zero
	// gravity, flight and spider keep it.
	if ((resetSpeed || ((this.boxType != BoxType.ICE) && (this.boxType != BoxType.ZERO_GRAVITY)
		&& (! (this.isFlying))
		&& (this.boxType != BoxType.SPIDER) && (! (this.isSpiderWeb)))))
	{
	this.rigidbody.angularVelocity = Vector3.zero;
	this.rigidbody.velocity = Vector3.zero;
	}
	// The split modes flip axes, and CLICKTARGET flips both again: a force of (300, -200) becomes
	// (-300, -200) under SPLIT_HORIZONTAL, while SPLIT_ALL combined with CLICKTARGET leaves it
	// unchanged.
	if ((this.jumpDirectionMode == JumpDirectionMode.SPLIT_HORIZONTAL)) screenForceX = -screenForceX; else if ((this.jumpDirectionMode == JumpDirectionMode.SPLIT_VERTICAL)) screenForceY = -screenForceY; else if ((this.jumpDirectionMode == JumpDirectionMode.SPLIT_ALL)){
	screenForceY = -screenForceY;
	screenForceX = -screenForceX;
	}
	if ((this.controlMode == ControlMode.CLICKTARGET)){
	screenForceX = -screenForceX;
	screenForceY = -screenForceY;
	}
	this.rigidbody.AddForce(screenForceX, screenForceY, 0);
	// Zeroed so the grace window cannot give a second jump.
	this.groundedState = 0;
	if ((! (this.levelCompletion.showResultsScreen))){
	// Each jump costs jumpScorePenalty points, except while the results screen is shown.
	this.levelCompletion.scoreInfo.finalScore = (this.levelCompletion.scoreInfo.finalScore - this.levelCompletion.scoreInfo.jumpScorePenalty);
	this.levelCompletion.scoreInfo.jumpCount++;
	}
	// Every mimic found at Start gets the final, direction-adjusted force.
	for (int i = 0; i<this.todosMimicos.Length; i++)
	this.todosMimicos[i].SendMessage("MimicJump", new Vector2(screenForceX, screenForceY), SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void ImpulseSoundEffect (){
	// Stops the current sound first, so a new clip cuts off the one still playing.
	this.gameObject.audio.Stop();
	AudioClip clipJump = null;
	float random = UnityEngine.Random.Range(0, 1f);
	if ((! (random >= 0.5f))) clipJump = this.impulseSound1; else clipJump = this.impulseSound2;
	if (clipJump){
	this.gameObject.audio.volume = GameplayInfo.effectsVolume;
	this.gameObject.audio.PlayOneShot(clipJump);
	}
	}
	
	public virtual void BounceSoundEffect (){
	this.gameObject.audio.Stop();
	AudioClip clipJump = null;
	float random = UnityEngine.Random.Range(0, 1f);
	// Always plays boingSound; the random value is not used.
	clipJump = this.boingSound;
	if (clipJump){
	this.gameObject.audio.volume = GameplayInfo.effectsVolume;
	this.gameObject.audio.PlayOneShot(clipJump);
	}
	}
	
	public virtual void JumpSoundEffect (){
	this.gameObject.audio.Stop();
	AudioClip clipJump = null;
	float random = UnityEngine.Random.Range(0, 1f);
	// There is an even chance of using the shared pool or the per-type pool.
	if ((! (random >= 0.5f)))
	{
	random = UnityEngine.Random.Range(0, 1f);
	// Ten 10% bands; the last band plays jumpBig1, except in zero gravity, where jumpUhu2 plays.
	if ((! (random >= 0.1f))) clipJump = this.jump1; else if ((! (random >= 0.2f))) clipJump = this.jumpAgain1; else if ((! (random >= 0.3f))) clipJump = this.jumpAgain2; else if ((! (random >= 0.4f))) clipJump = this.jumpUhu1; else if ((! (random >= 0.5f))) clipJump = this.jumpUhu2; else if ((! (random >= 0.6f))) clipJump = this.jumpUp1; else if ((! (random >= 0.7f))) clipJump = this.jumpYeah1; else if ((! (random >= 0.8f))) clipJump = this.jumpYupi1; else if ((((! (random >= 0.9f))) && (this.boxType != BoxType.ZERO_GRAVITY))) clipJump = this.jumpBig1; else clipJump = this.jumpUhu2;
	} else{
	random = UnityEngine.Random.Range(0, 1f);
	// In the per-type pool, 30% of jumps stay silent, and types without their own clips (FLOAT and
	// those after it) are always silent.
	if ((! (random >= 0.7f))){
	random = UnityEngine.Random.Range(0, 1f);
	if ((this.boxType == BoxType.PAPER)) if ((! (random >= 0.5f))) clipJump = this.jumpGoldy1; else clipJump = this.jumpGoldy2; else if ((this.boxType == BoxType.METAL)){
	if ((! (random >= 0.5f))) clipJump = this.jumpRingo1; else clipJump = this.jumpRingo2;
	} else if ((this.boxType == BoxType.RUBBER)) if ((! (random >= 0.5f))) clipJump = this.jumpStarkey1; else clipJump = this.jumpStarkey2; else if ((this.boxType == BoxType.ICE)) if ((! (random >= 0.3f))) clipJump = this.sliding1; else if ((! (random >= 0.6f))) clipJump = this.sliding2; else clipJump = this.jumpFrozy1; else if ((this.boxType == BoxType.ADHESIVE)) if ((! (random >= 0.5f))) clipJump = this.jumpNemy1; else clipJump = this.jumpNemy2; else if ((this.boxType == BoxType.ZERO_GRAVITY)) if ((! (random >= 0.5f))) clipJump = this.jumpOscar1; else clipJump = this.jumpOscar2; else if ((this.boxType == BoxType.BUBBLE)) if ((! (random >= 0.5f))) clipJump = this.jumpBoing1; else clipJump = this.jumpBoing2; else if ((this.boxType == BoxType.SPIDER)) clipJump = this.jumpAgain2;
	}
	}
	if (clipJump){
	this.gameObject.audio.volume = GameplayInfo.effectsVolume;
	this.gameObject.audio.PlayOneShot(clipJump);
	}
	}
	
	/// <summary>
	/// Both bounds are exclusive: a value equal to min or to max returns false.
	/// </summary>
	public virtual bool CheckInBetween (float value, float min, float max){
	return (! (value <= min)) && (! (value >= max));
	}
}
