/// <summary>
/// The six difficulty levels from KIDS to INSANE, held by MainMenuInfo.
/// </summary>
public enum DifficultyChoice { KIDS, EASY, NORMAL, HARD, VERYHARD, INSANE }
