/*
 * Opens Game Center views from a button. A click is accepted only when no popup is shown and at
 * least 1 s has passed since the last accepted click; it then plays ButtonFeedback. After the
 * feedback time, Update picks a view from target. For RANKING in MainMenu, the MAIN and MODES menu
 * states show all scores and LEVELS shows the high-score board. In a gameplay level, RANKING shows
 * the high-score board, and ACHIEVEMENTS shows achievements. Each shown view first calls
 * saveGameCenter(true) and clears showGameCenterUpdate; any other state does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class GameCenterButton : MonoBehaviour {

public LevelCompletion levelCompletion;

public AllMenus allMenus;

private float lastTouch;

public GameCenterTarget target;

private bool waitForAction;

private float actionTime;

public virtual void OnClicked()
{
	if (ButtonFeedback.latentAction)
	{
		return;
	}
	levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
	// lastTouch changes only on accepted clicks, so rejected taps do not extend the 1 s window.
	if (!levelCompletion.showPopupMessage && !(Time.realtimeSinceStartup <= lastTouch + 1))
	{
		ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
		buttonFeedback.SetLatentAction();
		buttonFeedback.expandSizeX = 1.05f;
		buttonFeedback.expandSizeY = 1.05f;
		waitForAction = true;
		actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
		lastTouch = Time.realtimeSinceStartup;
	}
}

public virtual void Update()
{
	if (waitForAction && !(Time.realtimeSinceStartup <= actionTime))
	{
		waitForAction = false;
		actionTime = 0;
		GameplayInfo gameplayInfo = GameObject.Find("GameInfo").GetComponent<GameplayInfo>();
		if (target == GameCenterTarget.RANKING)
		{
			if (Application.loadedLevelName == "MainMenu")
			{
				// Looked up again each time, replacing any value assigned in the inspector.
				allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
				if (allMenus.state == MenuState.MAIN || allMenus.state == MenuState.MODES)
				{
					MonoBehaviour.print("ranking geral");
					gameplayInfo.saveGameCenter(true);
					gameplayInfo.gameCenterWrapper.showScores();
					levelCompletion.showGameCenterUpdate = false;
				}
				else if (allMenus.state == MenuState.LEVELS)
				{
					MonoBehaviour.print("ranking por pet");
					gameplayInfo.saveGameCenter(true);
					gameplayInfo.gameCenterWrapper.showScoresByID(GameCenterWrapper.ldbrd_HighScore);
					levelCompletion.showGameCenterUpdate = false;
				}
			}
			else if (levelCompletion.isGameplayLevel)
			{
				MonoBehaviour.print("ranking da fase");
				gameplayInfo.saveGameCenter(true);
				gameplayInfo.gameCenterWrapper.showScoresByID(GameCenterWrapper.ldbrd_HighScore);
				levelCompletion.showGameCenterUpdate = false;
			}
		}
		else if (target == GameCenterTarget.ACHIEVEMENTS)
		{
			MonoBehaviour.print("achievements geral");
			gameplayInfo.saveGameCenter(true);
			gameplayInfo.gameCenterWrapper.showAchievements();
			levelCompletion.showGameCenterUpdate = false;
		}
	}
}

}
