// Stand-in for the billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): it
// answers unpaid. Purchasing raises purchaseFailedEvent and consuming a product that is not owned
// raises consumePurchaseFailedEvent; only a test's own call to SetPaidForTest marks a product paid,
// and then purchase and consume succeed with that product's id.
using System;
using System.Collections.Generic;
using System.Linq;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;

	public static Action<string> billingNotSupportedEvent;

	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

	public static Action<string> queryInventoryFailedEvent;

	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;

	public static Action<GooglePurchase> purchaseSucceededEvent;

	public static Action<string> purchaseFailedEvent;

	public static Action<GooglePurchase> consumePurchaseSucceededEvent;

	public static Action<string> consumePurchaseFailedEvent;

	/// <summary>
	/// Raises the event at once, inside the purchase or consume call, from the set of products
	/// marked paid; the real plug-in hears back from the store later, after the call returns.
	/// </summary>
	internal static void Answer(string sku, bool consume)
	{
		bool paid = GoogleIAB.paid.Contains(sku);
		var purchase = new GooglePurchase { productId = sku };
		if (consume && paid) consumePurchaseSucceededEvent?.Invoke(purchase);
		else if (consume) consumePurchaseFailedEvent?.Invoke(sku + ": cannot consume, it has not been purchased");
		else if (paid) purchaseSucceededEvent?.Invoke(purchase);
		else purchaseFailedEvent?.Invoke(sku + ": the purchase was not paid");
	}

	internal static void Inventory(string[] skus) =>
		queryInventorySucceededEvent?.Invoke(skus.Where(GoogleIAB.paid.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList(),
			skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());

	internal static void Reset()
	{
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		purchaseCompleteAwaitingVerificationEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}
}

public static class GoogleIAB
{
	internal static readonly HashSet<string> paid = new HashSet<string>();

	public static void SetPaidForTest(string sku) => paid.Add(sku);

	public static void purchaseProduct(string sku) => GoogleIABManager.Answer(sku, false);

	public static void consumeProduct(string sku) => GoogleIABManager.Answer(sku, true);

	public static void queryInventory(string[] skus) => GoogleIABManager.Inventory(skus);

	internal static void Reset()
	{
		paid.Clear();
		GoogleIABManager.Reset();
	}
}
