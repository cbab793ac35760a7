// Stand-in for the leaderboard service plug-in: it shows nothing and keeps which board it was told to
// show and the best score reported to each board.
using System;
using System.Collections.Generic;

[Serializable]
public class GameCenterWrapper
{
	public const string ldbrd_HighScore = "HighScore";

	public string shownBoard = "";

	public readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

	public void showScores() => shownBoard = "all";

	public void showScoresByID(string leaderboardId) => shownBoard = leaderboardId;

	public void showAchievements() => shownBoard = "achievements";

	public void reportScore(long score, string leaderboardId)
	{
		if (!bestScores.TryGetValue(leaderboardId, out long best) || score > best) bestScores[leaderboardId] = score;
	}
}
