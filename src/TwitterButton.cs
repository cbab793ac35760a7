/*
 * Handles a Twitter share button that works on the main menu, or on a gameplay level's results or
 * options screen, while no popup is shown. A tap adds a ButtonFeedback marked as a latent action
 * and schedules CheckTwitter for when the feedback time has passed. Update polls that deadline.
 * CheckTwitter then sets the LevelCompletion flag for posting, retrying or logging in. The login
 * success callback stores the username and clears the retry flag.
 */
using UnityEngine;

[System.Serializable]
public class TwitterButton :  MonoBehaviour
{
	public LevelCompletion levelCompletion;
	
	bool waitForAction;
	float actionTime;
	
	public void OnClicked ()
	{
		if (ButtonFeedback.latentAction)
		{
			Debug.Log ("LATENT ACTION");
			return;
		}
		
		levelCompletion = GameObject.Find ("GameInfo").GetComponent<LevelCompletion> ();
		
		if (!levelCompletion.showPopupMessage)
		if (Application.loadedLevelName == "MainMenu" ||
			(levelCompletion.isGameplayLevel &&
			(levelCompletion.showResultsScreen || levelCompletion.showOptionsScreen)))
		{
			ButtonFeedback fb = gameObject.AddComponent<ButtonFeedback> ();
			fb.SetLatentAction ();
			fb.expandSizeX = 1.05f;
			fb.expandSizeY = 1.05f;
			waitForAction = true;
			// The deadline uses real time since startup, so it is not affected by Time.timeScale.
			actionTime = Time.realtimeSinceStartup+fb.feedbackTime;
		}
	}
	
	
	public void Update ()
	{
		// The flag is cleared before CheckTwitter runs, so one tap triggers exactly one check.
		if (waitForAction)
		if (Time.realtimeSinceStartup > actionTime)
		{
			waitForAction = false;
			actionTime = 0;
			CheckTwitter ();
		}
	}
	
	public void CheckTwitter ()
	{
		TwitterAndroid.init("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");
		
		bool loggedIn = TwitterAndroid.isLoggedIn();
		if (loggedIn)
		{
			levelCompletion.twitterPostText = "Teste Twittado!";
			levelCompletion.showTwitterPost = true;
		}
		else
		{
			// With a stored login and password, the platform login dialog is shown; if either is
			// null or empty, the game's own login screen is requested instead.
			if (levelCompletion.tLogin != null && levelCompletion.tLogin != string.Empty
				&& levelCompletion.tPass != null && levelCompletion.tPass != string.Empty)
				{
					TwitterAndroid.showLoginDialog();
					// The dialog answers later, so the status read here is still false while it is
					// open; a login that then succeeds withdraws the retry prompt.
					loggedIn = TwitterAndroid.isLoggedIn();
					if (loggedIn)
					{
						levelCompletion.twitterPostText = "Teste Twittado!";
						levelCompletion.showTwitterPost = true;
					}
					else
						levelCompletion.showTwitterRetry = true;
				}
				else
				{
					levelCompletion.showTwitterLogin = true;
				}
		}
	}
	
	public void loginDidSucceedEvent(string username) {
		Debug.Log ("loginDidSucceedEvent.  username: " +username);
		Application.OpenURL ("https://www.studio.example/message.php?m=" + System.Uri.EscapeDataString ("loginDidSucceedEvent: " +username));
		// The stored username makes later checks take the dialog path once a password is also
		// stored.
		levelCompletion.tLogin = username;
		levelCompletion.showTwitterRetry = false;
	}
}
