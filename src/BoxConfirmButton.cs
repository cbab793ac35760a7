/*
 * A popup confirm button that exposes clicks as a flag. A click while the popup shows sets
 * isClicked for 0.2 seconds. CheckForClick reads and clears it, so each click is consumed at most
 * once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BoxConfirmButton : MonoBehaviour {
	private LevelCompletion levelCompletion;
	public bool isClicked = false;
	private float lastTouch = 0.0f;
	
	public IEnumerator OnClicked () {
		levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
		if(levelCompletion.showPopupMessage)
		{
			// A click at 5.15 s after one accepted at 5.0 s is dropped.
			if(Time.realtimeSinceStartup <= lastTouch + 0.2f)
			{
					yield break;
			}
			else
			{
				lastTouch = Time.realtimeSinceStartup;
				
				isClicked = true;
				yield return new WaitForSeconds(0.2f);
				isClicked = false;
			}
		}
	}
	
	public bool CheckForClick(){
		var wasClicked = isClicked;
		isClicked = false;
		return wasClicked;
	}
}
