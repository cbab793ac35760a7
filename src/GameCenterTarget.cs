/// <summary>
/// Which leaderboard view to open: RANKING or ACHIEVEMENTS.
/// </summary>
public enum GameCenterTarget { RANKING, ACHIEVEMENTS }
