// Stand-in for the sprite-sheet renderer plug-in: a sprite shows the cell of its sheet at its
// lower-left pixel, of its pixel size. Like the engine stand-in it draws nothing, so Init, which
// takes the cell up, has nothing to do.
using UnityEngine;

public class Sprite : MonoBehaviour
{
	public Vector2 lowerLeftPixel;

	public Vector2 pixelDimensions;

	public void Init()
	{
	}
}
