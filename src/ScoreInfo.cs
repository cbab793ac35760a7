using System;

/// <summary>
/// The level's score and counters; the level sets the starting score and the jump penalty.
/// </summary>
[Serializable]
public class ScoreInfo
{
	public int finalScore;

	public int jumpScorePenalty;

	public int jumpCount;

	public int touchCount;

	public int deathCount;
}
