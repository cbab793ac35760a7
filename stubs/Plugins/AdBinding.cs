// Stand-in for the ad plug-in: it shows no ads and keeps whether it was told to remove the banner.
public static class AdBinding
{
	public static bool bannerDestroyed;

	public static void destroyAdBanner() => bannerDestroyed = true;

	internal static void Reset() => bannerDestroyed = false;
}
