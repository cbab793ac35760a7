/*
 * A back button in the menus. When the menu is in the MODES or OPTIONS state, it plays the back
 * sound and a ButtonFeedback pulse. Update then calls SwitchToMain once the feedback time has
 * passed.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BackToMenu : MonoBehaviour {
	public AllMenus allMenus;
	private bool waitForAction = false;
	private float actionTime = 0.0f;
	
	public void OnClicked () {
		if(ButtonFeedback.latentAction) return;
		// Taps in any other menu state are ignored.
		if(allMenus.state == MenuState.MODES || allMenus.state == MenuState.OPTIONS)
		{
			GameplayInfo gameplayInfo = GameplayInfo.GetInstance();
			gameplayInfo.audio.volume = GameplayInfo.effectsVolume;
			gameplayInfo.audio.PlayOneShot(gameplayInfo.goBackSound);
			
			var feedback = this.gameObject.AddComponent<ButtonFeedback>();
			feedback.SetLatentAction();
			
			feedback.expandSizeX = 1.05f;
			feedback.expandSizeY = 1.05f;
			
			// Update switches the menu on its first frame after this time.
			waitForAction = true;
			actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
		}
	}
	
	public void Update () {
		if(waitForAction && Time.realtimeSinceStartup > actionTime)
		{
			waitForAction = false;
			actionTime = 0.0f;
			
			allMenus.SwitchToMain();
		}
	}
}
