/*
 * Builds the test scene in code with a few helpers: Child makes an object under a parent at a
 * local offset, and Solid makes an unparented, scaled object with a collider. Counter, PowerButton
 * and BuyButton build the button widgets from Child and Counter. The masses table feeds
 * BoxEntries, which gives the player and the mimic their own twelve-entry BoxInfo arrays, one
 * entry per BoxType value. The Level fields stay null until Create runs.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One gameplay level built from the game's own classes, with the objects and names that the scripts
/// look up. Build empties the scene, gives the engine the level's builder under "1001", loads it and
/// runs its first frame. A restart after a death loads it again through the same builder.
/// </summary>
public class Level
{
	public PlayerInfo player;
	public PetAnimation pet;
	public JumpArrow arrow;
	public MimicInfo mimic;
	public GameplayInfo gameplayInfo;
	public LevelCompletion levelCompletion;
	public OverviewControl overview;
	public AppStoreControl appStore;
	public GameObject floor, wall, playArea;
	public UseSpecialPowerButton powerInvisible, powerExtraJump, powerGrab, powerFly;
	public TransformationPetButton transformRandom;
	public BuyConsumableButton buyGoldy, buyStarkey, buyOscar;
	public ShowPowersButton showPowers;

	/// <summary>
	/// Mass for each BoxType value i, read as masses[i] for i from 0 to 11, so the table needs
	/// twelve entries; for example, values 0 and 6 get 0.5 and value 1 gets 3.
	/// </summary>
	static readonly float[] masses = { 0.5f, 3, 1, 1, 1, 1, 0.5f, 1, 1, 1, 1, 1 };

	/// <summary>
	/// The builder lambda captures this same Level, so every load, including a restart, points its
	/// fields at the newly made objects.
	/// </summary>
	public static Level Build()
	{
		Engine.Reset();
		var level = new Level();
		Engine.AddLevel("1001", () => Create(level));
		Application.LoadLevel("1001");
		// Stepping one frame before returning lets the scripts' Start methods run, so the
		// PlayerBox lookups and the mimic's setup are in place before the caller sends commands.
		Engine.Step(1);
		return level;
	}

	// Creates the level's objects and points the level's fields at them.
	static void Create(Level level)
	{
		var gameInfo = new GameObject("GameInfo");
		gameInfo.AddComponent<AudioSource>();
		// GameplayInfo and LevelCompletion share this one object; their Awake stores each as the
		// instance that GetInstance returns.
		level.gameplayInfo = gameInfo.AddComponent<GameplayInfo>();
		level.gameplayInfo.goBackSound = new AudioClip { name = "goBack" };
		level.levelCompletion = gameInfo.AddComponent<LevelCompletion>();
		level.levelCompletion.scoreInfo.finalScore = 1000;
		level.levelCompletion.scoreInfo.jumpScorePenalty = 10;

		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -8);
		camera.AddComponent<Camera>();
		level.overview = camera.AddComponent<OverviewControl>();
		Transform childrens = Child("Childrens", camera.transform, Vector3.zero).transform;
		Child("GameObject", childrens, new Vector3(0, 0, 7.8f));
		Child("Trail1", childrens, new Vector3(0, 0, 8.1f));
		Child("Trail2", childrens, new Vector3(0, 0, 8.1f));
		Child("Background", Child("Background", camera.transform, new Vector3(0, 0, 20)).transform, Vector3.zero).transform.localScale = new Vector3(30, 20, 1);

		new GameObject("Map");
		// A 40 by 30 trigger centred on (0, 2); with a unit collider it spans x from -20 to 20 and
		// y from -13 to 17.
		level.playArea = Solid("PlayArea", new Vector3(0, 2, 0), new Vector3(40, 30, 1));
		level.playArea.collider.isTrigger = true;
		level.playArea.AddComponent<PlayArea>();
		// Centred at y -1 with height 1, the floor's top is at y -0.5, which is exactly where the
		// bottom of the unit PlayerBox at the origin sits; the floor spans x from -10 to 10.
		level.floor = Solid("Floor", new Vector3(0, -1, 0), new Vector3(20, 1, 1));
		level.wall = Solid("Wall", new Vector3(8, 2, 0), new Vector3(1, 6, 1));

		// The web joint and the jump preview wait at y -100, far below the play area; only the web
		// joint is kinematic, so physics never moves it.
		var webJoint = new GameObject("WebJoint").AddComponent<Rigidbody>();
		webJoint.transform.position = new Vector3(0, -100, 0);
		webJoint.isKinematic = true;
		var showJump = new GameObject("ShowJump").AddComponent<Rigidbody>();
		showJump.transform.position = new Vector3(0, -100, 0);

		// JumpArrow and MimicInfo find the player by the name PlayerBox, so renaming this object
		// breaks their Start.
		GameObject box = Solid("PlayerBox", Vector3.zero, Vector3.one);
		box.AddComponent<Rigidbody>();
		box.AddComponent<AudioSource>();
		Child("BoxGraphics", box.transform, Vector3.zero).AddComponent<Renderer>();
		level.player = box.AddComponent<PlayerInfo>();
		// Each BoxEntries call makes new BoxInfo objects, so the player's and the mimic's entries
		// can be changed independently.
		level.player.boxInfo = BoxEntries();
		level.player.webJoint = webJoint;
		level.player.webGraphics = new GameObject("WebGraphics").transform;
		level.player.showJumpPrefab = showJump.transform;
		// Each public AudioClip field of PlayerInfo gets a clip named after the field, so a newly
		// added clip field is filled with no change here.
		foreach (FieldInfo field in typeof(PlayerInfo).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(level.player, new AudioClip { name = field.Name });
		GameObject pet = Child("Pet", Child("PetHolder", box.transform, Vector3.zero).transform, Vector3.zero);
		pet.AddComponent<Renderer>().material.shader = new Shader { name = "Default" };
		level.pet = pet.AddComponent<PetAnimation>();
		// Makes one AnimationInfo per BoxType value from 0 to 11; each keeps the class defaults
		// except its box name and an atlas whose name ends in Sheet.
		level.pet.animationInfo = Enumerable.Range(0, 12).Select(i => new AnimationInfo { box = ((BoxType)i).ToString(), spriteAtlas = new Texture { name = (BoxType)i + "Sheet" } }).ToArray();
		level.pet.animationInfo[(int)BoxType.ICE].jumpUp = new[] { 7, 8, 9 };
		level.pet.altTextures = new[] { new Texture { name = "FlySheet" }, level.pet.animationInfo[(int)BoxType.ADHESIVE].spriteAtlas };
		level.pet.invisibleShader = new Shader { name = "Invisible" };
		// The holder starts at local z -100, the depth JumpArrow uses to hide the arrow; JumpArrow
		// moves it to z 7 while the player is clicking.
		level.arrow = Child("JumpArrow", Child("ArrowHolder", box.transform, new Vector3(0, 0, -100)).transform, Vector3.zero).AddComponent<JumpArrow>();

		// About 2 units from the player, which is inside the mimic's minDistanceToPlayer of 6, so
		// its jumps take effect from the start.
		GameObject mimic = Solid("Mimic", new Vector3(2, 0, 0), Vector3.one);
		mimic.AddComponent<Rigidbody>();
		level.mimic = mimic.AddComponent<MimicInfo>();
		level.mimic.boxInfo = BoxEntries();

		Transform powers = new GameObject("UseConsumableButtons").transform;
		level.powerInvisible = PowerButton("PowerInvisible", BoxType.RUBBER, powers);
		level.powerExtraJump = PowerButton("PowerExtraJump", BoxType.PAPER, powers);
		level.powerGrab = PowerButton("PowerGrab", BoxType.ADHESIVE, powers);
		level.powerFly = PowerButton("PowerFly", BoxType.ZERO_GRAVITY, powers);
		level.transformRandom = Child("TransformRandom", powers, Vector3.zero).AddComponent<TransformationPetButton>();
		level.transformRandom.boxType = BoxType.RANDOM;
		level.transformRandom.chargeNumbers = Counter(level.transformRandom.transform);
		Transform pause = new GameObject("PauseButton").transform;
		pause.localPosition = new Vector3(-4, 3, 1);
		level.showPowers = new GameObject("ShowPowersButton").AddComponent<ShowPowersButton>();
		level.showPowers.pauseButtonTransform = pause;
		level.showPowers.buttonBarTransform = powers;

		Transform store = new GameObject("BuyConsumableButtons").transform;
		level.buyGoldy = BuyButton("BuyGoldy", "Goldy", BoxType.PAPER, store);
		level.buyStarkey = BuyButton("BuyStarkey", "Starkey", BoxType.RUBBER, store);
		level.buyOscar = BuyButton("BuyOscar", "Oscar", BoxType.ZERO_GRAVITY, store);
		level.appStore = new GameObject("AppStoreControl").AddComponent<AppStoreControl>();
	}

	/// <summary>
	/// Fields not set here keep the BoxInfo constructor values, such as a jumpForce of 2, which
	/// MimicInfo's 1.5 multiplier turns into 3; gravity is off only for ZERO_GRAVITY.
	/// </summary>
	static BoxInfo[] BoxEntries() =>
		Enumerable.Range(0, 12).Select(i => new BoxInfo
		{
			boxName = ((BoxType)i).ToString(),
			mass = masses[i],
			useGravity = (BoxType)i != BoxType.ZERO_GRAVITY,
			physicMaterial = new PhysicMaterial { name = (BoxType)i + "Physics" },
			material = new Material { name = (BoxType)i + "Look" },
		}).ToArray();

	/// <summary>
	/// The parent is set before the local position, so the offset is measured from the parent.
	/// </summary>
	static GameObject Child(string name, Transform parent, Vector3 localPosition)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	static GameObject Solid(string name, Vector3 position, Vector3 scale)
	{
		var go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = scale;
		go.AddComponent<Collider>();
		return go;
	}

	// A two-digit counter: each digit's sprite steps 32 pixels a cell.
	static DigitGroup Counter(Transform parent)
	{
		DigitGroup group = Child("Counter", parent, Vector3.zero).AddComponent<DigitGroup>();
		group.digits = new[] { "Tens", "Units" }.Select(name => Child(name, group.transform, Vector3.zero).AddComponent<Digit>()).ToArray();
		foreach (Digit digit in group.digits) digit.GetComponent<Sprite>().pixelDimensions = new Vector2(16, 32);
		return group;
	}

	static UseSpecialPowerButton PowerButton(string name, BoxType power, Transform parent)
	{
		UseSpecialPowerButton button = Child(name, parent, Vector3.zero).AddComponent<UseSpecialPowerButton>();
		button.power = power;
		button.chargeNumbers = Counter(button.transform);
		button.lockedBar = Child("Locked", button.transform, new Vector3(0, 0, -100)).transform;
		button.highlightBar = Child("Highlight", button.transform, new Vector3(0, 0, -100)).transform;
		return button;
	}

	static BuyConsumableButton BuyButton(string name, string inAppName, BoxType type, Transform parent)
	{
		BuyConsumableButton button = Child(name, parent, Vector3.zero).AddComponent<BuyConsumableButton>();
		button.inAppName = inAppName;
		button.targetBoxType = type;
		button.numbers = Counter(button.transform);
		return button;
	}
}
