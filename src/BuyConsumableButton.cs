/*
 * Runs the in-app purchase of a consumable pack and shows how many charges the player has. A click
 * is accepted only while LevelCompletion shows both the popup and the buy-transformations board
 * and at least 0.5 s has passed since the last touch. An accepted click adds a ButtonFeedback
 * animation, and Update then starts the store purchase once that feedback time has elapsed. Start
 * waits 0.1 s and then shows the charge count stored in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class BuyConsumableButton : MonoBehaviour {

public string inAppName = "Nemy";
public BoxType targetBoxType;

public DigitGroup numbers;

public int chargesLeft;

private float lastTouch;

private bool waitForAction;

private float actionTime;

public virtual IEnumerator Start()
{
	yield return new WaitForSeconds(0.1f);
	UpdateChargeNumbers();
}

public virtual void Update()
{
	if (waitForAction && !(Time.realtimeSinceStartup <= actionTime))
	{
		waitForAction = false;
		actionTime = 0;
		DoGoToBuy();
	}
}

public virtual void OnClicked()
{
	Debug.Log("Clicado! TransformInto" + targetBoxType + "NemyPowerPack" + inAppName);
	if (ButtonFeedback.latentAction)
	{
		return;
	}
	LevelCompletion levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
	// Debounce: taps within 0.5 s of lastTouch are ignored, and ButtonFeedback.latentAction above
	// blocks clicks while any feedback is pending.
	if (levelCompletion.showPopupMessage && levelCompletion.showBuyTransformationsBoard && !(Time.realtimeSinceStartup <= lastTouch + 0.5f))
	{
		ButtonFeedback buttonFeedback = gameObject.AddComponent<ButtonFeedback>();
		buttonFeedback.SetLatentAction();
		buttonFeedback.expandSizeX = 1.02f;
		buttonFeedback.expandSizeY = 1.03f;
		waitForAction = true;
		actionTime = Time.realtimeSinceStartup + buttonFeedback.feedbackTime;
		lastTouch = Time.realtimeSinceStartup;
	}
	else if (levelCompletion.showPopupMessage)
	{
		// Refreshing lastTouch here means a rejected tap also restarts the 0.5 s window.
		lastTouch = Time.realtimeSinceStartup;
	}
}

public virtual void DoGoToBuy()
{
	Debug.Log("DoGoToBuy: PetItOut.TransformInto" + targetBoxType);
	AppStoreControl.GetInstance().StartPurchaseProccess("NemyPowerPack" + inAppName, 1);
}

public virtual void UpdateChargeNumbers()
{
	// Charges default to 0 when the key has never been stored.
	chargesLeft = PlayerPrefs.GetInt("TransformInto" + targetBoxType, 0);
	Debug.Log("Charges Left: TransformInto" + targetBoxType + " = " + chargesLeft);
	// Clamped so, for example, 150 stored charges display as 99.
	if (chargesLeft > 99)
	{
		numbers.SetValue(99);
	}
	else
	{
		numbers.SetValue(chargesLeft);
	}
}

}
