/*
 * Toggles a button bar between shown (local y 1.7) and hidden (local y 8) on click. Clicks are
 * ignored while a popup, tutorial, results or options screen is up, outside gameplay levels, or
 * after the level is finished. Every frame it also mirrors the pause button's x.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowPowersButton : MonoBehaviour
{
	private LevelCompletion levelCompletion;

	public Transform pauseButtonTransform;

	public Transform buttonBarTransform;

	public bool isShowingButtons;

	public ShowPowersButton()
	{
		// Starts as shown, so the first accepted click hides the bar.
		isShowingButtons = true;
	}

	public virtual void Start()
	{
	}

	public virtual void LateUpdate()
	{
		Vector3 vect = transform.localPosition;
		// Mirrors the pause button across x 0: a pause button at local x 4 puts this button at -4.
		vect.x = -pauseButtonTransform.localPosition.x;
		transform.localPosition = vect;
	}

	public virtual void OnClicked()
	{
		// LevelCompletion is looked up again on every click.
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		if (!levelCompletion.showPopupMessage && !levelCompletion.showTutorial && levelCompletion.isGameplayLevel && !levelCompletion.showResultsScreen && !levelCompletion.showOptionsScreen && !GameplayInfo.finishedLevel)
		{
			if (!isShowingButtons)
				ShowButtons();
			else
				HideButtons();
		}
	}

	public virtual void ShowButtons()
	{
		isShowingButtons = true;
		Vector3 vect = buttonBarTransform.localPosition;
		vect.y = 1.7f;
		buttonBarTransform.localPosition = vect;
	}

	public virtual void HideButtons()
	{
		isShowingButtons = false;
		Vector3 vect = buttonBarTransform.localPosition;
		vect.y = 8;
		buttonBarTransform.localPosition = vect;
	}
}
