/*
 * A serializable pair of integer x and y values, with no behavior.
 */
using System;

[Serializable]
public class IntVector2
{
	public int x;

	public int y;
}
