/*
 * Runs a button that spends a stored charge to give the player a power chosen by its BoxType:
 * invisibility for RUBBER, an extra jump for PAPER, grabbing for ADHESIVE and flying for
 * ZERO_GRAVITY. Charges use the same "TransformInto" PlayerPrefs keys and FirstTimeStarting flag
 * as TransformationPetButton, so both kinds of button draw on one count per type. Start seeds the
 * charges, OnLevelWasLoaded shows or hides the button by stored count, and OnClicked checks the
 * LevelCompletion screen flags before calling ActivatePower. lockedBar shows when the current box
 * type rules the power out, and highlightBar shows once the power is active.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class UseSpecialPowerButton : MonoBehaviour
{
	LevelCompletion levelCompletion;
	PlayerInfo playerInfo;
	
	public bool allowHide = true;
	public BoxType power;
	
	public bool isTest;
	public int freeTestCharges = 30;
	
	public DigitGroup chargeNumbers;
	public int chargesLeft;
	
float lastTransformationTime;
	public float minTimeBetweenTransforms = 1f;
	
	bool increasedPlayArea;
	
	public Transform lockedBar;
	public Transform highlightBar;
	
	public IEnumerator Start ()
	{
		levelCompletion = GameObject.Find ("GameInfo").GetComponent<LevelCompletion> ();
		if (Application.isEditor || PlayerPrefs.GetInt ("FirstTimeStarting", 0) == 0)
		{
			PlayerPrefs.SetInt ("TransformInto" + power, freeTestCharges);
			yield return new WaitForSeconds (0.1f);
			PlayerPrefs.SetInt ("FirstTimeStarting", 1);
		}
	}
	
	public IEnumerator OnLevelWasLoaded ()
	{
		// The highlight from the previous level is cleared on each level load, before the button
		// state is rebuilt.
		NotHighlightButton ();
		lastTransformationTime = 0;
			increasedPlayArea = false;
		yield return new WaitForSeconds (0.01f);
		if (!levelCompletion.isGameplayLevel)
			HideButton ();
		else
		{
			playerInfo = GameObject.Find ("PlayerBox").GetComponent<PlayerInfo> ();
			chargesLeft = PlayerPrefs.GetInt ("TransformInto" + power, 0);
			
			if (chargesLeft <= 0)
				HideButton ();
			else
			{
				// ShowButton reads playerInfo.boxType, so playerInfo must already be found, as it
				// is just above.
				ShowButton ();
				UpdateChargeNumbers ();
			}
		}
	}
	
	public IEnumerator OnClicked ()
	{
		if (!levelCompletion.showPopupMessage &&
			!levelCompletion.showTutorial &&
			levelCompletion.isGameplayLevel &&
			!levelCompletion.showResultsScreen &&
			!levelCompletion.showOptionsScreen &&
			!GameplayInfo.finishedLevel)
		{
			if (!playerInfo)
				playerInfo = GameObject.Find("PlayerBox").GetComponent<PlayerInfo>();
			
			playerInfo.isClicking = false;
				
			ActivatePower ();
			
			ButtonFeedback fb = gameObject.AddComponent<ButtonFeedback> ();
			yield return new WaitForSeconds (fb.feedbackTime*0.8f);
		}
	}
	
	public void ActivatePower ()
	{
		if (!playerInfo)
			playerInfo = GameObject.Find ("PlayerBox").GetComponent<PlayerInfo> ();
		
		// A charge is spent only after the per-power checks below pass; an already active power,
		// or one the current box type blocks, returns with the count untouched.
		chargesLeft = PlayerPrefs.GetInt ("TransformInto" + power, 0);
		if (chargesLeft <= 0)
			return;
		
		if (power == BoxType.RUBBER)
		{
			if (playerInfo.hasPowerInvisible)
				return;
			
			playerInfo.hasPowerInvisible = true;
			HighlightButton ();
		}
		else if (power == BoxType.PAPER)
		{
			if (playerInfo.hasPowerExtraJump || playerInfo.boxType == BoxType.ZERO_GRAVITY)
				return;
			
			playerInfo.hasPowerExtraJump = true;
			HighlightButton ();
		}
		else if (power == BoxType.ADHESIVE)
		{
			// The grab is refused for zero-gravity, adhesive or spider boxes, the same three types
			// that lock the ADHESIVE button in ShowButton.
			if (playerInfo.hasPowerGrab ||
				playerInfo.boxType == BoxType.ZERO_GRAVITY ||
				playerInfo.boxType == BoxType.ADHESIVE ||
				playerInfo.boxType == BoxType.SPIDER)
			
				return;
			
			playerInfo.hasPowerGrab = true;
			HighlightButton ();
		}
		else if (power == BoxType.ZERO_GRAVITY)
		{
			if (playerInfo.hasPowerFly || playerInfo.boxType == BoxType.ZERO_GRAVITY)
				return;
				
			playerInfo.hasPowerFly = true;
			HighlightButton ();
		}
		
		chargesLeft --;
		PlayerPrefs.SetInt ("TransformInto" + power, chargesLeft);
		
		UpdateChargeNumbers ();
		
		if (chargesLeft <= 0)
			HideButton ();
		
		// Only the extra-jump power enlarges the play area, by 8 in x and y at most once per
		// level, for example from (20, 20) to (28, 28).
		if (power == BoxType.PAPER)
		{
			GameObject playArea = GameObject.Find ("PlayArea");
			if (playArea && !increasedPlayArea)
			{
				Vector3 scale = playArea.transform.localScale;
				scale.x += 8;
				scale.y += 8;
				playArea.transform.localScale = scale;
				increasedPlayArea = true;
			}
		}
	}
	
	public void UpdateChargeNumbers ()
	{
		chargesLeft = PlayerPrefs.GetInt ("TransformInto" + power, 0);
		if (chargesLeft > 99)
			chargeNumbers.SetValue (99);
		else
			chargeNumbers.SetValue (chargesLeft);
	}
	
	public void ShowButton ()
	{
		Vector3 position = transform.localPosition;
		position.z = 1.1f;
		transform.localPosition = position;
		// The lock rules match the refusals in ActivatePower: PAPER and ZERO_GRAVITY lock for a
		// zero-gravity box, ADHESIVE also locks for ADHESIVE and SPIDER boxes, and any other power
		// never locks. They are only evaluated when the button is shown.
		if (power == BoxType.PAPER || power == BoxType.ZERO_GRAVITY)
		{
			if (playerInfo.boxType == BoxType.ZERO_GRAVITY)
				LockButton ();
			else
				UnlockButton ();
		}
		else if (power == BoxType.ADHESIVE)
		{
			if (playerInfo.boxType == BoxType.ADHESIVE ||
				playerInfo.boxType == BoxType.SPIDER ||
				playerInfo.boxType == BoxType.ZERO_GRAVITY)
				LockButton ();
			else
				UnlockButton ();
		}
		else
		{
			UnlockButton ();
		}
	}
	
	public void HideButton ()
	{
		if (allowHide)
		{
			Vector3 position = transform.localPosition;
			position.z = -200;
			transform.localPosition = position;
		}
	}
	
	public void LockButton ()
	{
		Debug.Log ("LockButton");
		// Locking and highlighting only move a bar's local z, between -0.05 and -100.
		Vector3 position = lockedBar.localPosition;
		position.z = -0.05f;
		lockedBar.localPosition = position;
	}
	
	public void UnlockButton ()
	{
		Debug.Log ("UnlockButton");
		
		Vector3 position = lockedBar.localPosition;
		position.z = -100;
		lockedBar.localPosition = position;
	}
	
	public void HighlightButton ()
	{
		Vector3 position = highlightBar.localPosition;
		position.z = -0.05f;
		highlightBar.localPosition = position;
	}
	
	public void NotHighlightButton ()
	{
		Vector3 position = highlightBar.localPosition;
		position.z = -100;
		highlightBar.localPosition = position;
	}
}
