/*
 * An in-level back button. It responds only when it is active, no popup is shown, and the results
 * or options screen is up in a gameplay level. It then notifies the UI tree, plays feedback and
 * sound, and after the feedback time opens the Loading scene with MainMenu as the target.
 * GetLastPlayed turns the loaded scene name into a level number and sets the menu's difficulty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BackToMenuInGame : MonoBehaviour {
	public LevelCompletion levelCompletion;
	public bool isActive = true;
	private bool waitForAction = false;
	private float actionTime = 0.0f;
	
	public void OnClicked () {
		
		if(ButtonFeedback.latentAction) return;
			
		if(isActive)
		{
			if(!levelCompletion.showPopupMessage && levelCompletion.isGameplayLevel)
			{
				if(levelCompletion.showResultsScreen || levelCompletion.showOptionsScreen)
				{
					//Disable Score
					this.transform.parent.parent.parent.BroadcastMessage("OnClickButtonNext");
					
					var feedback = this.gameObject.AddComponent<ButtonFeedback>();
					feedback.SetLatentAction();
					
					feedback.expandSizeX = 1.015f;
					feedback.expandSizeY = 1.015f;
					
					GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
					gameplayInfo.audio.volume = GameplayInfo.effectsVolume;
					gameplayInfo.audio.PlayOneShot(gameplayInfo.goBackSound);
					
					waitForAction = true;
					actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
				}
			}
		}
	}
	
	public void Update () {
		if(waitForAction && Time.realtimeSinceStartup > actionTime)
		{
			waitForAction = false;
			actionTime = 0.0f;
		
			GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
			
			gameplayInfo.targetLevelToLoad = "MainMenu";
			// The level number and the difficulty set by GetLastPlayed are stored before the scene
			// changes.
			gameplayInfo.lastPlayedLevelNumber = GetLastPlayed();
			Application.LoadLevel("Loading");
		}
	}
	
	public static int GetLastPlayed()
	{
		GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
		
		int loadedLevelInt = UnityScript.Lang.UnityBuiltins.parseInt(Application.loadedLevelName);
		
		int lastPlayed = loadedLevelInt;
		// Strips the thousands. Scene "2015" gives level 15, and the range checks below set
		// NORMAL.
		while(lastPlayed > 999)
		{
			lastPlayed -= 1000;
		}
		
		//FORMULA is: FIRST DIGIT = DIFFICULTY. Number between 1001..1999 is EASY, 2001..2999 is NORMAL.
		if(loadedLevelInt < 1000)  gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.KIDS;
		// Exact multiples such as 1000 or 2000, and numbers of 6000 and above, match no range and
		// leave the difficulty unchanged. 1000 itself reduces to level 0.
		if(loadedLevelInt > 1000 && loadedLevelInt < 2000)  gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.EASY;
		if(loadedLevelInt > 2000 && loadedLevelInt < 3000)  gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.NORMAL;
		if(loadedLevelInt > 3000 && loadedLevelInt < 4000)  gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.HARD;
		if(loadedLevelInt > 4000 && loadedLevelInt < 5000)  gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.VERYHARD;
		if(loadedLevelInt > 5000 && loadedLevelInt < 6000)  gameplayInfo.mainMenuInfo.difficultyChoice = DifficultyChoice.INSANE;
		
		return lastPlayed;
	}
}
