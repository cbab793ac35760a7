// Stand-in for the Twitter sign-in plug-in: sign-in is a service that is not rebuilt, so the player is
// never logged in and the login dialog's attempt fails.
public static class TwitterAndroid
{
	public static void init(string consumerKey, string consumerSecret)
	{
	}

	public static bool isLoggedIn() => false;

	public static void showLoginDialog()
	{
	}
}
