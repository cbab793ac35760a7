/*
 * Exercises level pieces one at a time: teleport edges, stepping movers, a plank that falls after
 * contact, components that hold a position or rotation, the spawner of the shared GameInfo, and
 * the overview camera's map mode. Each test adds its component to the prepared level, steps the
 * engine, and compares transforms or time scale.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelObjectTests : LevelTest
{
	/// <summary>
	/// The teleport is at (5, 5) and the target at (-5, -5). In the first four rows the side axis
	/// ends at -4.5, and the 0.2 cross offset carries over (5.2 → -4.8). In the last row the pet is
	/// on the wrong side and does not move.
	/// </summary>
	[Theory]
	[InlineData(TeleportSide.RIGHT, 5.5f, 5.2f, -4.5f, -4.8f)]
	[InlineData(TeleportSide.LEFT, 4.5f, 5.2f, -4.5f, -4.8f)]
	[InlineData(TeleportSide.UP, 5.2f, 5.5f, -4.8f, -4.5f)]
	[InlineData(TeleportSide.DOWN, 5.2f, 4.5f, -4.8f, -4.5f)]
	[InlineData(TeleportSide.RIGHT, 4.5f, 5.2f, 4.5f, 5.2f)]
	public void TeleportMovesThePetPastItsEdgeAcrossToTheTarget(TeleportSide side, float x, float y, float newX, float newY)
	{
		Teleport teleport = Add<Teleport>("Teleport");
		teleport.transform.position = new Vector3(5, 5, 0);
		teleport.teleportSide = side;
		teleport.targetTransform = new GameObject("Target").transform;
		teleport.targetTransform.position = new Vector3(-5, -5, 0);
		Player.transform.position = new Vector3(x, y, 0);

		teleport.SendMessage("OnTriggerStay", Player.collider, SendMessageOptions.RequireReceiver);
		Assert.Equal(newX, Player.transform.position.x, 4);
		Assert.Equal(newY, Player.transform.position.y, 4);
	}

	[Theory]
	[InlineData(TeleportingPath.LOOP, new float[] { 1, 2, 0, 1 })]
	[InlineData(TeleportingPath.ZIGZAG, new float[] { 1, 2, 1, 0, 1 })]
	public void TeleportadorStepsThroughItsPositionsOnTheTimer(TeleportingPath path, float[] expected)
	{
		Teleportador mover = Add<Teleportador>("Mover");
		mover.teleportDelay = 0.09f;
		mover.teleportingPath = path;
		mover.positions = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(2, 0, 0) };

		// Each sample comes after 5 steps (0.1 s), just past the 0.09 s delay, so there is one
		// move per sample. LOOP wraps from 2 back to 0; ZIGZAG turns back at each end.
		var seen = expected.Select(_ => { Engine.Step(5); return mover.transform.localPosition.x; }).ToArray();
		Assert.Equal(expected, seen);
	}

	[Fact]
	public void TeleportadorOnASwitchFollowsItsState()
	{
		Teleportador mover = Add<Teleportador>("Mover");
		mover.teleportRule = TeleportRule.SWITCH;
		mover.positions = new[] { Vector3.zero, new Vector3(1, 0, 0) };
		mover.stateOn = false;
		Engine.Step(1);
		// With the switch off the mover stands at position 1, and with it on at position 0.
		Assert.Equal(1, mover.transform.localPosition.x);

		mover.stateOn = true;
		Engine.Step(1);
		Assert.Equal(0, mover.transform.localPosition.x);
	}

	[Fact]
	public void TimedRigidbodyFallsOnceThePetHasTouchedItLongEnough()
	{
		TimedRigidbody plank = Add<TimedRigidbody>("Plank");
		plank.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		plank.gameObject.AddComponent<Collider>();
		plank.physicsHealth = 0.5f;
		Engine.Touch(Player.gameObject, plank.gameObject, Vector3.zero);
		Engine.Step(20);
		// 20 steps (0.4 s) of contact are under the 0.5 health, so the plank stays kinematic; by
		// 30 steps (0.6 s) it falls.
		Assert.True(plank.rigidbody.isKinematic);

		Engine.Step(10);
		Assert.False(plank.rigidbody.isKinematic);
		Assert.True(plank.shot);
	}

	[Fact]
	public void PlayAreaDepthAndKeptPositionsAndRotations()
	{
		Assert.Equal(50, level.playArea.transform.localScale.z);

		KeepLocalPosition kept = Add<KeepLocalPosition>("Kept", level.wall.transform);
		kept.transform.localPosition = new Vector3(1, 2, 3);
		Engine.Step(1);
		kept.transform.localPosition = Vector3.zero;
		Engine.Step(1);
		// The position set before the component's first step is put back after it is zeroed.
		Assert.Equal(new Vector3(1, 2, 3), kept.transform.localPosition);

		KeepWebGraphicsRotation web = Add<KeepWebGraphicsRotation>("Web");
		Engine.Step(1);
		Assert.Equal(180, web.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void GameInfoSpawnerCreatesGameInfoOnlyWhereThereIsNone()
	{
		// Reset clears the level so that no GameInfo exists. The first spawner creates one, the
		// second finds it, and no object named Spawner remains.
		Engine.Reset();
		Transform prefab = new GameObject("GameInfoPrefab").transform;
		Add<GameInfoSpawner>("Spawner").gameInfoPrefab = prefab;
		Engine.Step(1);
		Add<GameInfoSpawner>("Spawner").gameInfoPrefab = prefab;
		Engine.Step(1);

		Assert.Single(Object.FindObjectsOfType(typeof(Transform)), t => t.name == "GameInfo");
		Assert.Null(GameObject.Find("Spawner"));
	}

	/// <summary>
	/// Follows a '/' path one child at a time from the overview camera, because Find here matches
	/// only direct children. A missing name gives null, and the next Find on it throws.
	/// </summary>
	Transform CameraPart(string path) => path.Split('/').Aggregate(level.overview.transform, (t, name) => t.Find(name));

	[Fact]
	public void MapModePausesAndPullsTheCameraBackUntilItIsLeft()
	{
		Vector3 background = CameraPart("Background/Background").localScale;
		level.overview.EnterMapMode();
		Assert.Equal(0, Time.timeScale);
		// Map mode puts the camera 25 units back, moves its children to match, and shrinks the
		// background by 1.1. Leaving map mode restores z -8 and the saved scale.
		Assert.Equal(-25, level.overview.transform.position.z);
		Assert.Equal(24.8f, CameraPart("Childrens/GameObject").localPosition.z);
		Assert.Equal(25.1f, CameraPart("Childrens/Trail2").localPosition.z);
		Assert.Equal(background / 1.1f, CameraPart("Background/Background").localScale);

		level.overview.LeaveMapMode();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-8, level.overview.transform.position.z);
		Assert.Equal(8.1f, CameraPart("Childrens/Trail1").localPosition.z);
		Assert.Equal(background, CameraPart("Background/Background").localScale);
	}

	[Fact]
	public void LeavingMapModeInHDAndFromAZeroTimeScale()
	{
		GameplayInfo.appVariation = AppVariation.HD;
		Time.timeScale = 0;
		level.overview.EnterMapMode();
		level.overview.LeaveMapMode();

		Assert.Equal(1, Time.timeScale);
		// In HD the normal camera distance is 11, with the child at 10.8. Time scale returns to 1
		// even when it was 0 before map mode was entered.
		Assert.Equal(-11, level.overview.transform.position.z);
		Assert.Equal(10.8f, CameraPart("Childrens/GameObject").localPosition.z);
	}

	[Fact]
	public void DragInMapModeMovesTheCameraUntilRelease()
	{
		level.overview.EnterMapMode();
		Press(240, 160);
		Press(480, 160);
		// A 240-pixel drag gives -5 units, which is 48 pixels per unit in map mode.
		Assert.Equal(-5, level.overview.cameraDrag.x);
		Assert.Equal(Player.transform.position + new Vector3(-5, 0, -25), level.overview.transform.position);

		Release();
		Assert.Equal(Vector2.zero, level.overview.cameraDrag);
		Assert.Equal(Player.transform.position + new Vector3(0, 0, -25), level.overview.transform.position);
	}
}
