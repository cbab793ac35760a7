/*
 * Checks digit sprites that show a value by moving the sprite's lower-left pixel over a sheet of
 * 16×32 cells that starts at (10, 100). CellX and CellY turn that pixel back into a column or row.
 * Tests set values at once, after a delay or by scrolling, and read the cell reached.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class NumberTests : SceneTest
{
	static Digit NewDigit(string name, Transform parent)
	{
		Digit digit = Add<Digit>(name, parent);
		Sprite sprite = digit.GetComponent<Sprite>();
		sprite.lowerLeftPixel = new Vector2(10, 100);
		sprite.pixelDimensions = new Vector2(16, 32);
		return digit;
	}

	/// <summary>
	/// e.g. a y of 228 gives (228 − 100) / 32 = 4.
	/// </summary>
	static float CellY(Component digit) => (digit.GetComponent<Sprite>().lowerLeftPixel.y - 100) / 32;

	static float CellX(Component digit) => (digit.GetComponent<Sprite>().lowerLeftPixel.x - 10) / 16;

	[Fact]
	public void DelayedScrolledAndHorizontalValuesReachTheirTarget()
	{
		Digit delayed = NewDigit("Delayed", null), scrolled = NewDigit("Scrolled", null);
		Digit horizontal = NewDigit("Horizontal", null), rolled = NewDigit("Rolled", null);
		Engine.Step(1);
		delayed.SetValueDelay(5, 0.1f);
		scrolled.SetValueScroll(3, 0.3f);
		horizontal.SetValueHorizontalDelay(2, 0.1f);
		rolled.SetValueHorizontalScroll(4, 0.3f);
		Engine.Step(3);
		// After 3 steps (0.06 s) the 0.1 s delays have not passed, so both digits still show 0;
		// after 23 steps all four have reached their targets.
		Assert.Equal(0, CellY(delayed));
		Assert.Equal(0, CellX(horizontal));

		Engine.Step(20);
		Assert.Equal((5, 3, 2, 4), (CellY(delayed), CellY(scrolled), CellX(horizontal), CellX(rolled)));
	}

	[Fact]
	public void NextButtonSnapsARunningDigitToItsTarget()
	{
		Digit digit = NewDigit("Digit", null);
		Engine.Step(1);
		digit.SetValueScroll(6, 10);
		Engine.Step(3);

		// The scroll was set to last 10 s, but this call puts the target cell in place at once,
		// and it stays there.
		digit.OnClickButtonNext();
		Assert.Equal(6, CellY(digit));
		Engine.Step(10);
		Assert.Equal(6, CellY(digit));
	}

	[Fact]
	public void DigitGroupScrollsEachDigitToItsValue()
	{
		DigitGroup group = Add<DigitGroup>("Counter");
		group.digits = new[] { NewDigit("Hundreds", group.transform), NewDigit("Tens", group.transform), NewDigit("Units", group.transform) };
		Engine.Step(1);

		group.SetValueScroll(407, 0.2f);
		Engine.Step(15);
		// 407 gives 4, 0 and 7, with the first digit in the array holding the hundreds.
		Assert.Equal(new float[] { 4, 0, 7 }, System.Array.ConvertAll(group.digits, CellY));
	}

	[Fact]
	public void StarCountLightsTheFirstStars()
	{
		LevelGotStars stars = Add<LevelGotStars>("Stars");
		stars.stars = new[] { "A", "B", "C", "D" }.Select(name => NewDigit(name, stars.transform).transform).ToArray();
		Engine.Step(1);

		stars.SetStarCount(2);
		// A count of 2 moves the first two stars to row 1 and leaves the others at row 0.
		Assert.Equal(new float[] { 1, 1, 0, 0 }, System.Array.ConvertAll(stars.stars, CellY));
	}

	[Fact]
	public void DigitGroupShowsEachDecimalDigit()
	{
		DigitGroup group = Add<DigitGroup>("Counter");
		group.digits = new[] { NewDigit("Hundreds", group.transform), NewDigit("Tens", group.transform), NewDigit("Units", group.transform) };
		Engine.Step(1);

		group.SetValue(407);

		// Row 4 is 100 + 4 × 32 = 228, and 0 stays at the base 100.
		Assert.Equal(new float[] { 100 + 4 * 32, 100, 100 + 7 * 32 }, System.Array.ConvertAll(group.digits, d => d.GetComponent<Sprite>().lowerLeftPixel.y));
	}
}
