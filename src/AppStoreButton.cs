/*
 * A menu button that, when tapped while no popup blocks it (or while the consumables board is
 * open), plays a ButtonFeedback pulse and then runs the store action chosen by mode once the
 * feedback time has passed. OnClicked arms the delay by setting waitForAction and actionTime.
 * Update fires the action on the first frame after that time. The Switch methods change mode and
 * move the sprite to another atlas region.
 */
using System;
using UnityEngine;

public enum AppStoreMode { GAMES, REMOVEADS, UNLOCKALL, MOREGAMES }

[System.Serializable]
public class AppStoreButton : MonoBehaviour {
	public AppStoreMode mode = AppStoreMode.REMOVEADS;
	/// <summary>
	/// Real time of the last accepted tap. OnClicked uses it to ignore taps that come within half a
	/// second.
	/// </summary>
	private float lastTouch = 0.0f;
	private bool waitForAction = false;
	private float actionTime = 0.0f;
	
	public void Update () {
		// Uses realtimeSinceStartup rather than game time, so the delay runs out even if the time
		// scale is changed.
		if(waitForAction && Time.realtimeSinceStartup > actionTime)
		{
			waitForAction = false;
			actionTime = 0.0f;
			
			// GAMES has no branch here, so a button in that mode does nothing when its delay ends.
			if(mode == AppStoreMode.MOREGAMES) DoShowMoreGames();
			else if(mode == AppStoreMode.REMOVEADS) DoRemoveAds();
			else if(mode == AppStoreMode.UNLOCKALL) DoUnlockAll();
		}
	}
	
	public void OnLevelWasLoaded () {
		
		if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) return;
		if (PlayerPrefs.GetInt("PetItOut.adsRemoved", 0) != 1)
		{
			if(PlayerPrefs.GetInt("PetItOut.unlockAll", 0) == 1)
			{
			}
		}
	}
	
	public void SwitchToRemoveAds()
	{
		mode = AppStoreMode.REMOVEADS;
		
		var sprite = gameObject.GetComponent(typeof(Sprite)) as Sprite;
		int multiplier = GameplayInfo.GetSpriteMultiplier();
		
		// The atlas position is given in base pixels and scaled by the multiplier. With a
		// multiplier of 2 it becomes (1550, 1490). Init runs after the move.
		sprite.lowerLeftPixel = new Vector2(775 * multiplier, 745 * multiplier);
		sprite.Init();
	}
	
	public void SwitchToUnlockAll()
	{
		mode = AppStoreMode.UNLOCKALL;
		
		var sprite = gameObject.GetComponent(typeof(Sprite)) as Sprite;
		int multiplier = GameplayInfo.GetSpriteMultiplier();
		
		sprite.lowerLeftPixel = new Vector2(852 * multiplier, 327 * multiplier);
		sprite.Init();
	}
	
	public void SwitchToGames()
	{
		mode = AppStoreMode.MOREGAMES;
		
		var sprite = gameObject.GetComponent(typeof(Sprite)) as Sprite;
		int multiplier = GameplayInfo.GetSpriteMultiplier();
		
		sprite.lowerLeftPixel = new Vector2(820 * multiplier, 673 * multiplier);
		sprite.Init();
	}
	
	public void OnClicked () {
		
		// A ButtonFeedback latent action is still pending, so this tap is dropped before any other
		// check.
		if(ButtonFeedback.latentAction) return;
			
		var levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		if(!levelCompletion.showPopupMessage || levelCompletion.showBuyTransformationsBoard)
		{
			// A tap at 10.3 s after one accepted at 10.0 s is ignored, while a tap at 10.6 s goes
			// through.
			if(Time.realtimeSinceStartup <= lastTouch + 0.5f)
			{
					return;
			}
			
			var feedback = this.gameObject.AddComponent<ButtonFeedback>();
			feedback.SetLatentAction();
			
			feedback.expandSizeX = 1.02f;
			feedback.expandSizeY = 1.03f;
			
			waitForAction = true;
			actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
			
			lastTouch = Time.realtimeSinceStartup;
		}
		else
		{
			// A tap on a blocking popup still restarts the half-second window, so taps in the next
			// half second are also ignored once the popup closes.
			if(levelCompletion.showPopupMessage) lastTouch = Time.realtimeSinceStartup;
		}
	}
	
	public void DoShowMoreGames()
	{
		Application.OpenURL("market://search?q=pub:Allatro+Games");
	}
	
	public void DoRemoveAds()
	{
		Debug.Log("DoRemoveAds");
		AppStoreControl.GetInstance().StartPurchaseProccess("NemyRemoveAds", 1);
	}
	
	public void DoUnlockAll()
	{
		Debug.Log("DoUnlockAll");
		AppStoreControl.GetInstance().StartPurchaseProccess("NemyUnlockAllStages", 1);
	}
}
