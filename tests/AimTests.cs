/*
 * Checks drag-to-jump aiming on a prepared level. Each test sets up the pet or its mimic, drives
 * presses and releases through the base-class helpers, and steps the engine. It then compares
 * velocities, score counters, camera offsets and arrow placement with values worked out from the
 * force constants.
 */
using UnityEngine;
using Xunit;

public class AimTests : LevelTest
{
	// 760 x 0.02 x (100 + 0.02 x 300) at the 0.02 s physics step.
	const float ForceMultiplier = 1611.2f;

	// A drag of (-100, -100) pixels with the base jump force 2 x 1.5.
	const float ForceX = 300f / 480 * ForceMultiplier, ForceY = 300f / 320 * ForceMultiplier;

	/// <summary>
	/// Gives the speed gained in one physics step from a force: force / mass × frame time. At a
	/// 0.02 s step, ForceX = 0.625 × 1611.2 ≈ 1007 at mass 1 gives about 20.1.
	/// </summary>
	static float Speed(float force, float mass) => force / mass * Engine.FrameTime;

	[Fact]
	public void ReleasedDragJumpsWithItsForceScoresAndPlaysAClip()
	{
		Stand();
		// A fixed seed keeps any random pick made during the jump repeatable, so the logged clip
		// name is stable.
		Random.seed = 1;
		string log = Log(() => Jump(140, 60));

		Assert.Equal(Speed(ForceX, 1), Player.rigidbody.velocity.x, 2);
		// The y check subtracts one step of gravity, 9.81 × frame time, because gravity acts in
		// the same step as the jump force.
		Assert.Equal(Speed(ForceY, 1) - 9.81f * Engine.FrameTime, Player.rigidbody.velocity.y, 2);
		Assert.Equal(1, level.levelCompletion.scoreInfo.jumpCount);
		// 940 is the starting 1000 kept at 94% after the first contact; one jump then takes 10
		// points off.
		Assert.Equal(940 - 10, level.levelCompletion.scoreInfo.finalScore);
		Assert.Contains("PlayOneShot jump", log);
	}

	[Fact]
	public void DragBeyondTheScreenIsClampedAtTheForceMultiplier()
	{
		Stand();
		Jump(0, 0);

		// The drag to the corner is longer than the force range allows, so the x force stops at
		// ForceMultiplier: 1611.2 × 0.02 ≈ 32.2 per step.
		Assert.Equal(Speed(ForceMultiplier, 1), Player.rigidbody.velocity.x, 2);
	}

	[Fact]
	public void PressOffTheBoxDragsTheCameraAndDoesNotJump()
	{
		Stand();
		Press(1, 100);
		Press(61, 100);

		// A 60-pixel drag to the right moves the camera 1.5 units to the left, at 40 pixels per
		// unit.
		Assert.Equal(new Vector2(-60f / 40, 0), Player.cameraDrag);
		// While a drag is held, the overview camera sits at the pet plus the drag offset, 8 units
		// back on z.
		Assert.Equal(Player.transform.position + new Vector3(-60f / 40, 0, -8), level.overview.transform.position);
		Release();
		Assert.Equal(0, level.levelCompletion.scoreInfo.jumpCount);
		Assert.Equal(Vector2.zero, Player.cameraDrag);
		Assert.Equal(Player.transform.position + new Vector3(0, 0, -8), level.overview.transform.position);
	}

	[Fact]
	public void HeldPressOnTheGroundLaunchesThePreviewUntilRelease()
	{
		// Shortening both preview delays to 0.1 s lets the preview appear within the few steps the
		// test runs.
		Player.showJumpFirstDelay = Player.showJumpDelay = 0.1f;
		Stand();
		Engine.Step(1);
		Press(240, 160);
		Press(140, 60);
		Engine.Step(5);

		GameObject dummy = GameObject.Find("ShowJump (Clone)");
		// The drag is (-100, -100) pixels, yet the preview moves toward +x, the same way as the
		// real jump in the first test.
		Assert.True(dummy.rigidbody.velocity.x > 0);
		Release();
		Engine.Step(1);
		Assert.Null(GameObject.Find("ShowJump (Clone)"));
	}

	[Fact]
	public void ArrowFollowsTheHeldDragAndHidesOnRelease()
	{
		Transform holder = level.arrow.transform.parent;
		Press(240, 160);
		Press(140, 60);

		// While the drag is held, the arrow holder sits at z 7; after release it goes to z -100.
		Assert.Equal(7, holder.localPosition.z);
		Assert.Equal(-135, holder.localEulerAngles.z, 3);
		// The drag length is √2 × 100 ≈ 141.4 pixels over 320 × 1.5 = 480, giving a scale of about
		// 0.295.
		Assert.Equal(System.MathF.Sqrt(2) * 100 / (320 * 1.5f), level.arrow.transform.localScale.x, 4);
		Release();
		Assert.Equal(-100, holder.localPosition.z);
	}

	[Fact]
	public void MimicNearThePetCopiesTheJumpAndAFarOneDoesNot()
	{
		Stand();
		Jump(140, 60);
		// The mimic has mass 0.5, so the same copied force gives twice the pet's speed.
		Assert.Equal(Speed(ForceX, 0.5f), level.mimic.rigidbody.velocity.x, 2);

		// Moving the mimic 10 units away and zeroing its velocity, then letting 60 steps pass,
		// makes it a far mimic for the second jump.
		level.mimic.transform.position = new Vector3(10, 0, 0);
		level.mimic.rigidbody.velocity = Vector3.zero;
		Engine.Step(60);
		Stand();
		Jump(140, 60);
		Assert.Equal(0, level.mimic.rigidbody.velocity.x);
	}

	[Theory]
	[InlineData(JumpDirectionMode.SPLIT_HORIZONTAL, ControlMode.CLICKBOX, -1, 1)]
	[InlineData(JumpDirectionMode.SPLIT_VERTICAL, ControlMode.CLICKBOX, 1, -1)]
	[InlineData(JumpDirectionMode.SPLIT_ALL, ControlMode.CLICKBOX, -1, -1)]
	[InlineData(JumpDirectionMode.NORMAL, ControlMode.CLICKTARGET, -1, -1)]
	public void SplitModesAndClickTargetMirrorThePetsForce(JumpDirectionMode split, ControlMode control, int signX, int signY)
	{
		Player.jumpDirectionMode = split;
		Player.controlMode = control;
		// The mimic is moved 20 units away so that no copy of the jump gets in the way of the
		// checks on the pet.
		level.mimic.transform.position = new Vector3(20, 0, 0);
		Stand();
		Jump(140, 60);

		// The sign columns give the mirroring: horizontal split flips x, vertical split flips y,
		// and both SPLIT_ALL and CLICKTARGET flip both.
		Assert.Equal(signX * Speed(ForceX, 1), Player.rigidbody.velocity.x, 2);
		Assert.Equal(signY * Speed(ForceY, 1) - 9.81f * Engine.FrameTime, Player.rigidbody.velocity.y, 2);
	}

	[Theory]
	[InlineData(JumpDirectionMode.SPLIT_HORIZONTAL, ControlMode.CLICKBOX, -1, 1)]
	[InlineData(JumpDirectionMode.SPLIT_VERTICAL, ControlMode.CLICKBOX, 1, -1)]
	[InlineData(JumpDirectionMode.SPLIT_ALL, ControlMode.CLICKBOX, -1, -1)]
	[InlineData(JumpDirectionMode.SPLIT_HORIZONTAL, ControlMode.CLICKTARGET, 1, -1)]
	public void MimicSplitModesAndClickTargetMirrorTheCopiedForce(JumpDirectionMode split, ControlMode control, int signX, int signY)
	{
		level.mimic.jumpDirectionMode = split;
		level.mimic.controlMode = control;
		// With gravity off, the y speed comes from the copied force alone: 50 / 0.5 × 0.02 = 2,
		// and x is 100 / 0.5 × 0.02 = 4.
		level.mimic.rigidbody.useGravity = false;
		level.mimic.rigidbody.velocity = Vector3.zero;
		// In the last row, the horizontal split and the click-target flip both act on x, so x
		// keeps its sign while y is flipped once.
		level.mimic.MimicJump(new Vector2(100, 50));
		Engine.Step(1);

		Assert.Equal(signX * Speed(100, 0.5f), level.mimic.rigidbody.velocity.x, 2);
		Assert.Equal(signY * Speed(50, 0.5f), level.mimic.rigidbody.velocity.y, 2);
	}

	[Fact]
	public void TwoContactObjectsDoubleTheForce()
	{
		Stand();
		Engine.Touch(Player.gameObject, level.wall, Player.transform.position + new Vector3(0.5f, 0, 0));
		Jump(140, 60);

		// The floor and the wall give two contacts, so the force doubles: 2 × 1007 × 0.02 ≈ 40.3
		// per step.
		Assert.Equal(Speed(2 * ForceX, 1), Player.rigidbody.velocity.x, 2);
	}

	[Fact]
	public void NoJumpInMapMode()
	{
		level.overview.pauseGame = false;
		level.overview.EnterMapMode();
		Stand();
		Jump(140, 60);

		// The same drag that scores a jump outside map mode leaves the jump count at 0 here.
		Assert.Equal(0, level.levelCompletion.scoreInfo.jumpCount);
	}
}
