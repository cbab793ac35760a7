/*
 * Tests for the in-app store: purchases, consumable packs, the store button's modes and restoring
 * purchases. The constructor opens the buy-transformations board in a popup and runs 30 frames so
 * the board is showing. Payment is controlled through GoogleIAB.SetPaidForTest, and each Tap
 * captures the error log, where the store writes its requests and cancellations. Results are read
 * from PlayerPrefs flags, LevelCompletion's message flags and the counters' sprite cells.
 */
using UnityEngine;
using Xunit;

public class StoreTests : LevelTest
{
	public StoreTests()
	{
		level.levelCompletion.showPopupMessage = level.levelCompletion.showBuyTransformationsBoard = true;
		Engine.Step(30);
	}

	AppStoreButton StoreButton(AppStoreMode mode)
	{
		AppStoreButton button = Add<AppStoreButton>("StoreButton");
		// The button needs a Sprite because switching its mode moves the sprite cell.
		button.gameObject.AddComponent<Sprite>();
		button.mode = mode;
		return button;
	}

	// Taps the button and lets its feedback end; answers the log.
	static string Tap(Component button) => Log(() =>
	{
		Click(button);
		// The ten extra frames let the purchase round trip and the button feedback finish before
		// the log is read.
		Engine.Step(10);
	});

	[Theory]
	[InlineData(AppStoreMode.REMOVEADS)]
	[InlineData(AppStoreMode.UNLOCKALL)]
	public void UnpaidPurchaseIsCancelledAndTheStoreComesBack(AppStoreMode mode)
	{
		string log = Tap(StoreButton(mode));

		Assert.Contains("ShowRequest", log);
		Assert.Contains("AscPurchaseCancelled", log);
		Assert.False(level.levelCompletion.showProcessingPurchaseRequestMessage);
		// A cancelled purchase clears the processing message, shows the buy board again and leaves
		// neither unlock flag set.
		Assert.True(level.levelCompletion.showBuyTransformationsBoard);
		Assert.False(level.appStore.isMakingPurchases);
		Assert.Equal(0, PlayerPrefs.GetInt("PetItOut.adsRemoved", 0) + PlayerPrefs.GetInt("PetItOut.unlockAll", 0));
	}

	[Fact]
	public void UnpaidPackIsTriedAsAPurchaseAndCancelled()
	{
		string log = Tap(level.buyGoldy);

		// A pack is first consumed. If that fails, it is bought, and the cancelled purchase leaves
		// the PAPER charges at their starting 30.
		Assert.Contains("AscComsumeCancelled: nemypowerpackgoldy: cannot consume", log);
		Assert.Contains("AscPurchaseCancelled: nemypowerpackgoldy", log);
		Assert.False(level.levelCompletion.showProcessingPurchaseRequestMessage);
		Assert.False(level.appStore.isMakingPurchases);
		Assert.Equal(30, PlayerPrefs.GetInt("TransformIntoPAPER", 0));
	}

	[Fact]
	public void SecondRequestWhileOneRunsIsIgnored()
	{
		level.appStore.isMakingPurchases = true;
		string log = Log(() => level.appStore.StartPurchaseProccess("NemyRemoveAds", 1));

		Assert.DoesNotContain("ShowRequest", log);
		// The ignored request neither shows a store request nor records a product name.
		Assert.Equal("", level.appStore.activeProductName);
	}

	[Fact]
	public void PaidRemoveAdsRemovesTheBannerAndPaidUnlockAllOpensEverything()
	{
		GoogleIAB.SetPaidForTest("nemyremoveads");
		GoogleIAB.SetPaidForTest("nemyunlockallstages");
		Tap(StoreButton(AppStoreMode.REMOVEADS));
		Tap(StoreButton(AppStoreMode.UNLOCKALL));

		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.adsRemoved", 0));
		// Removing ads also destroys the banner.
		Assert.True(AdBinding.bannerDestroyed);
		Assert.True(level.levelCompletion.showAdsRemovedPurchasedMessage);
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.unlockAll", 0));
		// Unlock all sets both its own flag and the open-everything flag, and the static AllMenus
		// flag follows.
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.everythingOpen", 0));
		Assert.True(AllMenus.everythingOpen);
		Assert.True(level.levelCompletion.showUnlockAllPurchasedMessage);
	}

	[Fact]
	public void PaidPackAdds50ChargesShownOnTheBuyAndUseCountersUpTo99()
	{
		GoogleIAB.SetPaidForTest("nemypowerpackgoldy");
		GoogleIAB.SetPaidForTest("nemypowerpackstarkey");
		PlayerPrefs.SetInt("TransformIntoRUBBER", 60);
		Tap(level.buyGoldy);
		Tap(level.buyStarkey);

		Assert.Equal(80, PlayerPrefs.GetInt("TransformIntoPAPER", 0));
		// 30 PAPER charges plus 50 gives 80, shown on both the buy and the power counters.
		Assert.Equal(new float[] { 8, 0 }, Counter(level.buyGoldy.numbers));
		Assert.Equal(new float[] { 8, 0 }, Counter(level.powerExtraJump.chargeNumbers));
		Assert.Equal(110, PlayerPrefs.GetInt("TransformIntoRUBBER", 0));
		// 60 RUBBER charges plus 50 gives 110 stored, but both counter cells stop at 9, so the
		// counter shows 99.
		Assert.Equal(new float[] { 9, 9 }, Counter(level.buyStarkey.numbers));
		Assert.True(level.levelCompletion.showConsumablePurchasedMessage);
	}

	[Fact]
	public void BuyButtonActsOnlyWhileTheBuyBoardIsShown()
	{
		level.levelCompletion.showBuyTransformationsBoard = false;

		Assert.DoesNotContain("StartPurchaseProccess", Tap(level.buyOscar));
	}

	[Fact]
	public void MoreGamesOpensTheStoresAddress()
	{
		// This mode logs a request to open a store search address.
		Assert.Contains("OpenURL market://search", Tap(StoreButton(AppStoreMode.MOREGAMES)));
	}

	[Theory]
	[InlineData(AppVariation.SD, "SwitchToRemoveAds", 775, 745)]
	[InlineData(AppVariation.HD, "SwitchToRemoveAds", 1550, 1490)]
	[InlineData(AppVariation.HD, "SwitchToUnlockAll", 1704, 654)]
	[InlineData(AppVariation.SD, "SwitchToGames", 820, 673)]
	public void SwitchingModeShowsItsSpriteCellDoubledInHD(AppVariation variation, string method, float x, float y)
	{
		GameplayInfo.appVariation = variation;
		AppStoreButton button = StoreButton(AppStoreMode.GAMES);
		// Mode switches are called by name through reflection; in HD each SD cell coordinate is
		// doubled, for example 775, 745 becomes 1550, 1490.
		typeof(AppStoreButton).GetMethod(method).Invoke(button, null);

		Assert.Equal(new Vector2(x, y), button.GetComponent<Sprite>().lowerLeftPixel);
	}

	[Fact]
	public void RestorePurchasesSetsItsFlagAfterItsWait()
	{
		level.appStore.StartCoroutine(level.appStore.RestorePurchases());
		Engine.Step(140);
		// After 140 frames the flag is still unset; 20 more frames set it.
		Assert.Equal(0, PlayerPrefs.GetInt("RestoredPurchases", 0));

		Engine.Step(20);
		Assert.Equal(1, PlayerPrefs.GetInt("RestoredPurchases", 0));
	}
}
