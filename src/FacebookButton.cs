/*
 * Opens the Facebook flow from a button. A click is accepted only when no popup is shown and the
 * scene is MainMenu or a gameplay level showing results or options. It then plays ButtonFeedback,
 * and Update calls CheckFacebook after the feedback time. CheckFacebook sets showFacebookPost if a
 * session is valid; otherwise it logs in and re-checks, and sets showFacebookLogin if the session
 * is still invalid.
 */
using System;
using UnityEngine;

[Serializable]
public class FacebookButton : MonoBehaviour {

public LevelCompletion levelCompletion;

private bool waitForAction;

private float actionTime;

public virtual void OnClicked()
{
	if (ButtonFeedback.latentAction)
	{
		return;
	}
	levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
	if (!levelCompletion.showPopupMessage && (Application.loadedLevelName == "MainMenu" || (levelCompletion.isGameplayLevel && (levelCompletion.showResultsScreen || levelCompletion.showOptionsScreen))))
	{
		ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
		buttonFeedback.SetLatentAction();
		buttonFeedback.expandSizeX = 1.05f;
		buttonFeedback.expandSizeY = 1.05f;
		waitForAction = true;
		actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
	}
}

public virtual void Update()
{
	if (waitForAction && !(Time.realtimeSinceStartup <= actionTime))
	{
		waitForAction = false;
		actionTime = 0;
		CheckFacebook();
	}
}

public virtual void CheckFacebook()
{
	bool sessionValid = FacebookAndroid.isSessionValid();
	if (sessionValid)
	{
		levelCompletion.showFacebookPost = true;
	}
	else
	{
		FacebookAndroid.init("YOUR_FACEBOOK_APP_ID");
		FacebookAndroid.login();
		// The session is re-checked immediately after login() returns.
		sessionValid = FacebookAndroid.isSessionValid();
		if (sessionValid)
		{
			levelCompletion.showFacebookPost = true;
		}
		else
		{
			levelCompletion.showFacebookLogin = true;
		}
	}
}

}
