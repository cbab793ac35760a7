using System;
using UnityEngine;

/// <summary>
/// Game-wide settings and state on "GameInfo", reached through GetInstance; the last instance to wake
/// wins.
/// </summary>
[Serializable]
public class GameplayInfo : MonoBehaviour {

[NonSerialized]
public static GameplayInfo thisInstance;

public static float effectsVolume = 1;

public static float musicVolume = 1;

public static float gameTimeScale = 1;

public static bool finishedLevel;

public static AppVariation appVariation;

public AudioClip goBackSound;

public bool modeReplay;

public string targetLevelToLoad;

public int lastPlayedLevelNumber;

public MainMenuInfo mainMenuInfo;

public bool isPlayingIPodMusic;

public GameCenterWrapper gameCenterWrapper;

public static GameplayInfo GetInstance()
{
	return thisInstance;
}

public virtual void Awake()
{
	thisInstance = gameObject.GetComponent<GameplayInfo>();
}

/// <summary>
/// Sprite sheets of the HD layout have twice the pixels.
/// </summary>
public static int GetSpriteMultiplier()
{
	return appVariation == AppVariation.HD ? 2 : 1;
}

/// <summary>
/// Reports the level's score to the high-score board.
/// </summary>
public virtual void saveGameCenter(bool force)
{
	gameCenterWrapper.reportScore(LevelCompletion.GetInstance().scoreInfo.finalScore, GameCenterWrapper.ldbrd_HighScore);
}

}
