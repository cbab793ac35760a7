/*
 * Holds a static instance set in Awake and tracks a Facebook connecting state on LevelCompletion.
 * Login sets a 10 s deadline and raises showFacebookConnecting. While that flag is set, Update
 * calls ConnectingState, which clears the flag through CancelLogin once the deadline passes. Start
 * must find GameInfo, because Update reads levelCompletion every frame. While enabled, the
 * component logs failures from FacebookManager.loginFailedEvent.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class FacebookControl : MonoBehaviour {

/// <summary>
/// Static, so the last FacebookControl to run Awake replaces any earlier one.
/// </summary>
[NonSerialized]
public static FacebookControl thisInstance;

private LevelCompletion levelCompletion;

private float cancelConnectionTime;

public static FacebookControl GetInstance()
{
	return thisInstance;
}

public virtual void Awake()
{
	thisInstance = gameObject.GetComponent<FacebookControl>();
}

public virtual void Start()
{
	levelCompletion = GameObject.Find("GameInfo").GetComponent<LevelCompletion>();
}

public virtual void OnEnable()
{
	FacebookManager.loginFailedEvent += LoginFailedEvent;
}

public virtual void OnDisable()
{
	// Unsubscribing here stops the static event from calling back into a disabled or destroyed
	// component.
	FacebookManager.loginFailedEvent -= LoginFailedEvent;
}

public virtual void Update()
{
	if (levelCompletion.showFacebookConnecting)
	{
		ConnectingState();
	}
}

private void ConnectingState()
{
	if (!(Time.realtimeSinceStartup <= cancelConnectionTime))
	{
		CancelLogin();
	}
}

public virtual IEnumerator Login()
{
	// The connecting state is cancelled 10 s after login starts.
	cancelConnectionTime = Time.realtimeSinceStartup + 10;
	levelCompletion.showFacebookConnecting = true;
	yield return new WaitForSeconds(0.1f);
	Debug.Log("Facebook -> yield");
	Debug.Log("Facebook -> login");
}

public virtual void CancelLogin()
{
	levelCompletion.showFacebookConnecting = false;
}

public virtual void SessionOpenedEvent()
{
	Debug.Log("Facebook -> SessionOpenedEvent: Logged In");
}

public virtual void LoginFailedEvent(string msg)
{
	Debug.Log("Facebook -> Login Failed: " + msg);
}

}
