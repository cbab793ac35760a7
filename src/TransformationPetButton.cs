/*
 * Runs a one-tap button that turns the player's box into a fixed BoxType, or a random one, by
 * spending a charge. Charges are stored in PlayerPrefs under "TransformInto" plus the type name.
 * Start seeds the charges on a first run or in the editor. OnLevelWasLoaded reads the stored count
 * and shows or hides the button. OnClicked checks the LevelCompletion screen flags and calls
 * SwitchPet, which lowers the stored count, refreshes the digits and changes PlayerInfo.boxType.
 * chargesLeft is only a copy and is reread from PlayerPrefs before each use.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TransformationPetButton : MonoBehaviour
{
	LevelCompletion levelCompletion;
	PlayerInfo playerInfo;
	
	public bool allowHide = true;
	public BoxType boxType;
	
	public bool isTest;
	public int freeTestCharges = 10;
	
	public DigitGroup chargeNumbers;
	public int chargesLeft;
	
	float lastTransformationTime;
	public float minTimeBetweenTransforms = 1f;
	
	bool increasedPlayArea;
	
	public IEnumerator Start ()
	{
		levelCompletion = GameObject.Find ("GameInfo").GetComponent<LevelCompletion> ();
		// In the editor the charges are reset on every start; on a device, only while
		// FirstTimeStarting is still 0.
		if (Application.isEditor || PlayerPrefs.GetInt ("FirstTimeStarting", 0) == 0)
		{
			PlayerPrefs.SetInt ("TransformInto" + boxType, freeTestCharges);
			// The flag is set a tenth of a second later, so every button whose Start runs within
			// that delay still sees 0 and seeds its own key.
			yield return new WaitForSeconds (0.1f);
			PlayerPrefs.SetInt ("FirstTimeStarting", 1);
		}
	}
	
	public IEnumerator OnLevelWasLoaded ()
	{
		// Per-level state is reset first; the short wait delays the reads below past the current
		// frame.
		lastTransformationTime = 0;
		increasedPlayArea = false;
		yield return new WaitForSeconds (0.01f);
		if (!levelCompletion.isGameplayLevel)
			HideButton ();
		else
		{
			// PlayerBox is looked up again on each level load, because it is a scene object.
			playerInfo = GameObject.Find ("PlayerBox").GetComponent<PlayerInfo> ();
			chargesLeft = PlayerPrefs.GetInt ("TransformInto" + boxType, 0);
			
			if (chargesLeft <= 0)
				HideButton ();
			else
			{
				ShowButton ();
				UpdateChargeNumbers ();
			}
		}
	}
	
	public IEnumerator OnClicked ()
	{
		// Taps only count during live gameplay, with no popup, tutorial, results or options screen
		// open, and before the level is finished.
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
				
			SwitchPet ();
			
			ButtonFeedback fb = gameObject.AddComponent<ButtonFeedback> ();
			yield return new WaitForSeconds (fb.feedbackTime*0.8f);
		}
	}
	
	public void SwitchPet ()
	{
		if (!playerInfo)
			playerInfo = GameObject.Find ("PlayerBox").GetComponent<PlayerInfo> ();
			
		// Tapping the type the player already has spends nothing and changes nothing.
		if (playerInfo.boxType == boxType)
			return;
		
		chargesLeft = PlayerPrefs.GetInt ("TransformInto" + boxType, 0);
		if (chargesLeft <= 0)
			return;
		chargesLeft --;
		PlayerPrefs.SetInt ("TransformInto" + boxType, chargesLeft);
		
		UpdateChargeNumbers ();
		
		// The button hides as soon as the last charge goes, for example when 1 stored becomes 0,
		// before the transform is applied.
		if (chargesLeft <= 0)
			HideButton ();
		
		if (boxType == BoxType.RANDOM)
			SwitchToRandom ();
		else
			playerInfo.boxType = boxType;
		
		// The play area grows by 8 in x and y at most once per level, so a scale of (20, 20)
		// becomes (28, 28); a second transform in the same level leaves it alone.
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
	
	public void SwitchToRandom ()
	{
		float rand = Random.value;
		BoxType newType;
		
		if (!playerInfo)
			playerInfo = GameObject.Find ("PlayerBox").GetComponent<PlayerInfo> ();
		
		// Each pass maps rand to a type by quarter and moves up a quarter until the type differs
		// from the current one. For example, 0.6 gives ADHESIVE; if the player is already
		// ADHESIVE, the next pass has 0.85 and gives SPIDER. From 0.9 with the player already
		// SPIDER, rand passes 1 and the type stays unchanged.
		for (; rand < 1; rand += 0.25f)
		{
			if (rand > 0.75f)
				newType = BoxType.SPIDER;
			else if (rand > 0.5f)
				newType = BoxType.ADHESIVE;
			else if (rand > 0.25f)
				newType = BoxType.RUBBER;
			else
				newType = BoxType.PAPER;
			
			if (newType != playerInfo.boxType)
			{
				playerInfo.boxType = newType;
				break;
			}
		}
	}
	
	public void UpdateChargeNumbers ()
	{
		chargesLeft = PlayerPrefs.GetInt ("TransformInto" + boxType, 0);
		// Counts above 99 show as 99; the stored count itself is not changed.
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
	}
	
	public void HideButton ()
	{
		// Hiding moves the button to z = -200 instead of disabling it; with allowHide off, an
		// empty button stays visible.
		if (allowHide)
		{
			Vector3 position = transform.localPosition;
			position.z = -200;
			transform.localPosition = position;
		}
	}
}
