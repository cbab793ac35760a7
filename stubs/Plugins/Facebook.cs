// Stand-in for the Facebook sign-in plug-in (FacebookAndroid, FacebookManager): sign-in is a service
// that is not rebuilt, so no session is ever open and a login attempt fails, raising loginFailedEvent.
using System;

public static class FacebookAndroid
{
	public static void init(string appId)
	{
	}

	public static bool isSessionValid() => false;

	public static void login() => FacebookManager.loginFailedEvent?.Invoke("not signed in: the sign-in service is not available");
}

public static class FacebookManager
{
	public static Action<string> loginFailedEvent;
}
