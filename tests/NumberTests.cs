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

	[Fact]
	public void DigitGroupShowsEachDecimalDigit()
	{
		DigitGroup group = Add<DigitGroup>("Counter");
		group.digits = new[] { NewDigit("Hundreds", group.transform), NewDigit("Tens", group.transform), NewDigit("Units", group.transform) };
		Engine.Step(1);

		group.SetValue(407);

		Assert.Equal(new float[] { 100 + 4 * 32, 100, 100 + 7 * 32 }, System.Array.ConvertAll(group.digits, d => d.GetComponent<Sprite>().lowerLeftPixel.y));
	}
}
