/*
 * Checks that a button takes the position and scale set for its screen shape: 1024×768 takes
 * ipadPos and a scale of 0.85, 960×640 takes iphone4Pos, and 1136×640 takes iphone5Pos. Only x is
 * adjusted, and the z scale stays 2.
 */
using UnityEngine;
using Xunit;

public class LayoutTests : SceneTest
{
	[Theory]
	[InlineData(1024, 768, 1, 0.85f)]
	[InlineData(960, 640, 2, 1)]
	[InlineData(1136, 640, 3, 1)]
	public void EachScreenShapeTakesItsPositionAndScale(int width, int height, float x, float scale)
	{
		Screen.SetResolution(width, height, false);
		AdjustPositionForDevice position = Add<AdjustPositionForDevice>("Button");
		position.adjustAxis.x = true;
		position.ipadPos = new Vector3(1, 9, 9);
		position.iphone4Pos = new Vector3(2, 9, 9);
		position.iphone5Pos = new Vector3(3, 9, 9);
		position.gameObject.AddComponent<AdjustSizeForDevice>();
		position.transform.localScale = new Vector3(2, 2, 2);
		Engine.Step(1);

		Assert.Equal(new Vector3(x, 0, 0), position.transform.localPosition);
		Assert.Equal(new Vector3(2 * scale, 2 * scale, 2), position.transform.localScale);
	}
}
