using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		GameplayInfo.appVariation = AppVariation.SD;
		GameplayInfo.effectsVolume = GameplayInfo.musicVolume = 1;
		AllMenus.everythingOpen = false;
	}

	protected static T Add<T>(string name, Transform parent = null) where T : Component
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	protected static void Click(Component button)
	{
		button.gameObject.SendMessage("OnClicked");
		Engine.Step(1);
	}

	protected static string Log(Action action)
	{
		var log = new System.IO.StringWriter();
		var error = Console.Error;
		Console.SetError(log);
		try { action(); } finally { Console.SetError(error); }
		return log.ToString();
	}
}

/// <summary>
/// Each test plays the example's level; the player's box stands on the floor.
/// </summary>
public abstract class LevelTest : SceneTest
{
	protected readonly Level level;

	protected LevelTest() => level = Level.Build();

	protected PlayerInfo Player => level.player;

	protected void Stand() => Engine.Touch(Player.gameObject, level.floor, Player.transform.position - new Vector3(0, 0.5f, 0));

	// The cells that a counter of the level shows, its sprites stepping 32 pixels a cell.
	protected static float[] Counter(DigitGroup counter) =>
		System.Array.ConvertAll(counter.digits, d => d.GetComponent<Sprite>().lowerLeftPixel.y / 32);

	protected static void Press(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.SetButton("Click", true);
		Engine.Step(2);
	}

	protected static void Release()
	{
		Input.SetButton("Click", false);
		Engine.Step(1);
	}

	// A drag from the centre of the screen, which the aim treats as the box, to (x, y), released.
	protected static void Jump(float x, float y)
	{
		Press(240, 160);
		Press(x, y);
		Release();
	}

	// Jumps from the floor, then twice in the air; answers the jumps counted.
	protected int JumpFromTheFloorThenTwiceInTheAir()
	{
		Stand();
		Jump(140, 60);
		Engine.Untouch(Player.gameObject, level.floor);
		Engine.Step(6);
		Jump(140, 60);
		Jump(140, 60);
		return level.levelCompletion.scoreInfo.jumpCount;
	}
}
