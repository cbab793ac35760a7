using System;
using UnityEngine;

/// <summary>
/// The level's score and the screens and messages that the buttons ask to show, on "GameInfo",
/// reached through GetInstance; the last instance to wake wins.
/// </summary>
[Serializable]
public class LevelCompletion : MonoBehaviour {

[NonSerialized]
public static LevelCompletion thisInstance;

public ScoreInfo scoreInfo;

public bool isGameplayLevel;

public bool showPopupMessage;

public bool showTutorial;

public bool showResultsScreen;

public bool showOptionsScreen;

public bool showBuyTransformationsBoard;

public bool showProcessingPurchaseRequestMessage;

public bool showAdsRemovedPurchasedMessage;

public bool showUnlockAllPurchasedMessage;

public bool showConsumablePurchasedMessage;

public bool showFacebookConnecting;

public bool showFacebookLogin;

public bool showFacebookPost;

public bool showGameCenterUpdate;

public bool showTwitterLogin;

public bool showTwitterPost;

public bool showTwitterRetry;

public string twitterPostText;

public string tLogin;

public string tPass;

public static LevelCompletion GetInstance()
{
	return thisInstance;
}

public virtual void Awake()
{
	thisInstance = gameObject.GetComponent<LevelCompletion>();
}

/// <summary>
/// Gameplay levels are named by their number, as BackToMenuInGame reads them.
/// </summary>
public virtual void OnLevelWasLoaded()
{
	isGameplayLevel = int.TryParse(Application.loadedLevelName, out _);
}

}
