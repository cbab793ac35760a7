/*
 * Tests for the level's power and transformation buttons: each test clicks a button through the
 * level, then checks the spent charge in PlayerPrefs, the counters' sprite cells and the bar
 * positions. Flight and the jump counts are checked by stepping the engine a set number of frames.
 * The level starts the player as an ADHESIVE pet with 30 PAPER and 30 ADHESIVE charges, so one
 * spent charge reads 29.
 */
using UnityEngine;
using Xunit;

public class PowerTests : LevelTest
{
	[Fact]
	public void PowerButtonSpendsAChargeTurnsThePowerOnAndHighlights()
	{
		Click(level.powerExtraJump);

		Assert.True(Player.hasPowerExtraJump);
		Assert.Equal(29, PlayerPrefs.GetInt("TransformIntoPAPER", 0));
		// The two cells of the charge counter spell 29, one digit per cell.
		Assert.Equal(new float[] { 2, 9 }, Counter(level.powerExtraJump.chargeNumbers));
		Assert.Equal(-0.05f, level.powerExtraJump.highlightBar.localPosition.z);
		// A second click while the power is already on must not spend another charge.
		Click(level.powerExtraJump);
		Assert.Equal(29, PlayerPrefs.GetInt("TransformIntoPAPER", 0));
	}

	[Fact]
	public void PowerThatTheTypeGivesIsLockedAndRefused()
	{
		// The grab power comes with the ADHESIVE type, so its locked bar sits at z -0.05, while
		// fly's locked bar is pushed out to -100.
		Assert.Equal(-0.05f, level.powerGrab.lockedBar.localPosition.z);
		Assert.Equal(-100, level.powerFly.lockedBar.localPosition.z);

		Click(level.powerGrab);
		Assert.False(Player.hasPowerGrab);
		// The refused click leaves the ADHESIVE charges untouched at 30.
		Assert.Equal(30, PlayerPrefs.GetInt("TransformIntoADHESIVE", 0));
	}

	[Fact]
	public void FlyStartsWithTheNextJumpAndEndsAfterFiveSeconds()
	{
		Click(level.powerFly);
		Stand();
		Jump(140, 60);
		// Flight starts only once the pet leaves the floor after the jump.
		Engine.Untouch(Player.gameObject, level.floor);
		Engine.Step(1);
		Assert.False(Player.rigidbody.useGravity);
		Assert.Equal("FlySheet", level.pet.renderer.material.mainTexture.name);

		// After 241 frames it still flies and 12 more end it, which brackets the five seconds in
		// the test name. The pet's texture then goes back to its type's sheet.
		Engine.Step(240);
		Assert.False(Player.rigidbody.useGravity);
		Engine.Step(12);
		Assert.True(Player.rigidbody.useGravity);
		Assert.Equal("ADHESIVESheet", level.pet.renderer.material.mainTexture.name);
	}

	[Fact]
	public void TwoQuickFlyTapsSpendOneChargeAndTheButtonReturnsToItsScale()
	{
		Click(level.powerFly);
		Click(level.powerFly);
		Assert.Equal(29, PlayerPrefs.GetInt("TransformIntoZERO_GRAVITY", 0));

		// After 20 frames the button's tap animation has settled back to unit scale.
		Engine.Step(20);
		Assert.Equal(Vector3.one, level.powerFly.transform.localScale);
	}

	[Fact]
	public void ExtraJumpWorksOnceInTheAir()
	{
		Click(level.powerExtraJump);

		// One count for the floor jump and one for the first air jump; the second air jump is
		// refused.
		Assert.Equal(2, JumpFromTheFloorThenTwiceInTheAir());
	}

	[Fact]
	public void InvisiblePetSurvivesAllButAFlyDeath()
	{
		Click(level.powerInvisible);
		// Of the Death flags, only the first is the one the test name calls a fly death; the
		// fourth is survived.
		Player.StartCoroutine(Player.Death(Vector3.zero, false, false, true, false, false));
		Assert.False(Player.isDead);

		Player.StartCoroutine(Player.Death(Vector3.zero, true, false, false, false, false));
		Assert.True(Player.isDead);
	}

	[Fact]
	public void TransformationSpendsAChargeSwitchesTypeAndGrowsThePlayAreaOnce()
	{
		Vector3 area = level.playArea.transform.localScale;
		// A fixed seed makes the random type repeatable.
		Random.seed = 3;
		Click(level.transformRandom);

		Assert.NotEqual(BoxType.ADHESIVE, Player.boxType);
		Assert.Equal(9, PlayerPrefs.GetInt("TransformIntoRANDOM", 0));
		Assert.Equal(area + new Vector3(8, 8, 0), level.playArea.transform.localScale);
		// A second transformation still spends a charge, but the play area grows only the first
		// time.
		Click(level.transformRandom);
		Assert.Equal(8, PlayerPrefs.GetInt("TransformIntoRANDOM", 0));
		Assert.Equal(area + new Vector3(8, 8, 0), level.playArea.transform.localScale);
	}

	[Fact]
	public void TransformationButtonHidesWithItsLastCharge()
	{
		PlayerPrefs.SetInt("TransformIntoRANDOM", 1);
		Click(level.transformRandom);

		// The last charge moves the button out to z -200 and still switches the type.
		Assert.Equal(-200, level.transformRandom.transform.localPosition.z);
		Assert.NotEqual(BoxType.ADHESIVE, Player.boxType);
	}

	[Fact]
	public void ShowPowersButtonTogglesTheBarAndMirrorsThePauseButton()
	{
		Click(level.showPowers);
		Assert.Equal(8, level.showPowers.buttonBarTransform.localPosition.y);
		// When the bar opens, the button moves to x 4, the place the pause button takes.
		Assert.Equal(4, level.showPowers.transform.localPosition.x);

		Click(level.showPowers);
		Assert.Equal(1.7f, level.showPowers.buttonBarTransform.localPosition.y);
	}
}
