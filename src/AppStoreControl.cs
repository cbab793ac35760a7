/*
 * Drives in-app purchases through the GoogleIAB plugin and keeps the game's UI in step with them.
 * Start registers the instance and subscribes handlers to GoogleIABManager events.
 * StartPurchaseProccess claims a one-at-a-time lock, hides the consumables board behind a
 * processing message, and calls purchaseProduct for the two unlock products or consumeProduct for
 * the three packs. The success and failure handlers grant the product through PlayerPrefs and
 * LevelCompletion flags and end in FinishTransactions, which restores the UI and clears the lock.
 * The one exception is a consume failure that is retried as a purchase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AppStoreControl : MonoBehaviour {
	private bool isTest = true;
	
	/// <summary>
	/// Lock set by StartPurchaseProccess and cleared in FinishTransactions. While it is true, new
	/// purchase requests are ignored.
	/// </summary>
	public bool isMakingPurchases = false;
	public string activeProductName = "";
	public int activeQuantity = 0;
		
	/// <summary>
	/// Wait flags for pending requests. Their handlers reset them, and FinishTransactions clears
	/// all four.
	/// </summary>
	public bool iwfProductList = false;
	public bool iwfReceiptValidation = false;
	public bool iwfPurchase = false;
	public bool iwfRestoreTransaction = false;
	
	/// <summary>
	/// Records that HideStore closed the consumables board, so ShowStore reopens it only in that
	/// case.
	/// </summary>
	public bool wasShowingStore = false;

	public static AppStoreControl thisInstance;
	
	public static AppStoreControl GetInstance ()
	{
		// Returns null until an AppStoreControl's Start has run.
		return thisInstance;
	}
	
	public void Start () {
		// Each instance that starts replaces thisInstance and adds its own event subscriptions.
		thisInstance = this.gameObject.GetComponent<AppStoreControl>();
		UpdateInAppRequests();
	}
	
	public IEnumerator RestorePurchases () {
		// Waits three seconds, then sets the restore flag if it is not already set. Nothing in
		// this method resets it.
		yield return new WaitForSeconds(3);
		
		if(PlayerPrefs.GetInt("RestoredPurchases", 0) == 0)
		{
			PlayerPrefs.SetInt("RestoredPurchases", 1);
		}
	}
	
	public void Update () {
	}
	
	public void StartPurchaseProccess(string productName, int quantity)
	{
		Debug.Log("StartPurchaseProccess: " + productName + "," + quantity);
		
		//Dont allow many purchases at the same time
		if(isMakingPurchases) return;
		isMakingPurchases = true;
		
		activeProductName = productName;
		activeQuantity = quantity;
		
		// ShowRequest runs before the plugin is called, so the processing message is already up
		// when the billing flow starts.
		ShowRequest();
		
		// Names are compared in lower case, so the mixed-case names passed by AppStoreButton
		// match.
		if(activeProductName.ToLower() == "nemyremoveads") GoogleIAB.purchaseProduct(activeProductName.ToLower());
		else if(activeProductName.ToLower() == "nemyunlockallstages") GoogleIAB.purchaseProduct(activeProductName.ToLower());
		//CONSUMABLES
		else if(activeProductName.ToLower() == "nemypowerpackgoldy") GoogleIAB.consumeProduct(activeProductName.ToLower());
		else if(activeProductName.ToLower() == "nemypowerpackstarkey") GoogleIAB.consumeProduct(activeProductName.ToLower());
		else if(activeProductName.ToLower() == "nemypowerpackoscar") GoogleIAB.consumeProduct(activeProductName.ToLower());
		
		Debug.Log("Waiting for Receipt Validation..." + activeProductName.ToLower());
	}
	
	public void HideStore()
	{
		Debug.Log("HideStore");
		if(LevelCompletion.GetInstance().showBuyTransformationsBoard)
		{
			wasShowingStore = true;
			LevelCompletion.GetInstance().showBuyTransformationsBoard = false;
		}
	}
	
	public void ShowStore()
	{
		Debug.Log("ShowStore");
		if(wasShowingStore)
		{
			wasShowingStore = false;
			// Charge counts are refreshed before the board reappears, so it shows any pack just
			// granted.
			GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
			LevelCompletion.GetInstance().showBuyTransformationsBoard = true;
		}
	}	
	
	public void ShowRequest()
	{
		Debug.Log("ShowRequest");
		HideStore();
		LevelCompletion.GetInstance().showProcessingPurchaseRequestMessage = true;
	}
	
	public void HideRequest()
	{
		Debug.Log("HideRequest");
		LevelCompletion.GetInstance().showProcessingPurchaseRequestMessage = false;
		
		ShowStore();
	}
	
	public void CancelRequest()
	{
		Debug.Log("CancelRequest");
		FinishTransactions();
	}
	
	public void FinishTransactions()
	{
		Debug.Log("FinishTransactions");
		HideRequest();
		// HideRequest has already called ShowStore and cleared wasShowingStore, so this second
		// call has no effect.
		ShowStore();
		
		isMakingPurchases = false;
		
		iwfProductList = false;
		iwfReceiptValidation = false;
		iwfPurchase = false;
		iwfRestoreTransaction = false;
		
		activeProductName = "";
		activeQuantity = 0;
	}
	
	public void UpdateInAppRequests()
	{
		Debug.Log ("UpdateInAppRequests");
		
		// Handlers are added each time this runs. Calling it twice would make every event invoke
		// its handler twice.
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		
		GoogleIABManager.purchaseSucceededEvent += AscPurchaseSuccessful;
		// Purchase failures route to AscPurchaseCancelled, so any failure ends the transaction the
		// same way as a cancel.
		GoogleIABManager.purchaseFailedEvent += AscPurchaseCancelled;
		
		GoogleIABManager.consumePurchaseSucceededEvent += AscConsumeSuccessful;
		GoogleIABManager.consumePurchaseFailedEvent += AscComsumeCancelled;	
	}
	
	//Billing supported, but we have yet to query inventory
	public void billingSupportedEvent()
	{
		Application.OpenURL("http://www.allatrogames.com/message.php?m=" + "billingSupportedEvent");
		
		// These five lower-case SKUs match the names that StartPurchaseProccess and
		// AscPurchaseSuccessful compare against. The query result only reaches
		// queryInventorySucceededEvent, which just logs it.
		string[] skus = new string[5];
        	skus[0] = "nemyremoveads";
        	skus[1] = "nemyunlockallstages";
        	skus[2] = "nemypowerpackgoldy";
        	skus[3] = "nemypowerpackstarkey";
        	skus[4] = "nemypowerpackoscar";
		GoogleIAB.queryInventory(skus);	
	}
	
	//Billing is not supported on this device
	public void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
		Application.OpenURL("http://www.allatrogames.com/message.php?m=" + "billingNotSupportedEvent: " + error);	
	}
	
	public void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
	}
	
	public void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log("queryInventorySucceededEvent");
	}
	
	public void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: "+signature);
	}
	
	public void AscProductListReceived (ArrayList lista) {
		Debug.Log("AscProductListReceived");
		
		// The product-list handlers only clear their wait flag and do not end a transaction.
		iwfProductList = false;
	}

	public void AscProductListRequestFailed (string error) {
		Debug.Log("AscProductListRequestFailed: " + error);
		
		iwfProductList = false;
	}
	
	public void AscReceiptValidationSuccessful () {
		// The purchase transaction is not finished here.
		Debug.Log("AscReceiptValidationSuccessful");
		
		iwfReceiptValidation = false;		
	}

	/// <summary>
	/// A failed validation ends the transaction, while a successful one leaves it open.
	/// </summary>
	public void AscReceiptValidationFailed (string error) {
		Debug.Log("AscReceiptValidationFailed: " + error);
		
		iwfReceiptValidation = false;
		
		FinishTransactions();
	}

	public void AscPurchaseFailed (string error) {
		Debug.Log("AscPurchaseFailed: " + error);
		
		iwfPurchase = false;
		
		FinishTransactions();
	}

	public void AscPurchaseCancelled (string error) {
		Debug.Log("AscPurchaseCancelled: " + error);
		
		iwfPurchase = false;
		
		FinishTransactions();
	}
	
	public void AscComsumeCancelled (string error) {
		Debug.Log("AscComsumeCancelled: " + error);
		
		iwfPurchase = false;
		
		// Takes the text before the first colon as the product id, or the whole message if there
		// is no colon. For example, "nemypowerpackgoldy: cannot consume ... not been purchased"
		// gives nemypowerpackgoldy.
		int indice = error.IndexOf(":");
		string codigo = indice >= 0 ? error.Substring(0, indice) : error;
		
		// Only a consume failure caused by the item not being owned becomes a purchase.
		// isMakingPurchases stays set, so the purchase callback finishes the transaction. Any
		// other failure ends it here.
		if( error.IndexOf("cannot consume") != -1 && error.IndexOf("not been purchased") != -1 ){
    		GoogleIAB.purchaseProduct(codigo.ToLower());
		}
		else {
			FinishTransactions();
		}
	}
	
	/// <summary>
	/// Grants the product named by productId. Unlocks are stored as preference flags and applied at
	/// once, each pack adds 50 charges to its transformation counter, and a popup flag on
	/// LevelCompletion is raised. An unknown id grants nothing but still ends the transaction.
	/// </summary>
	public void AscPurchaseSuccessful (GooglePurchase purchase) {
        string productID = purchase.productId;
        Debug.Log("AscPurchaseSuccessful!");
		Debug.Log("transaction.productIdentifier:" + productID);

		iwfPurchase = false;
		
		int oldValue = 0;

		if(productID == "nemyremoveads")
		{
			Debug.Log( "Removing All Ads!" );
			PlayerPrefs.SetInt ("PetItOut.adsRemoved", 1);
			AdBinding.destroyAdBanner();
			LevelCompletion.GetInstance().showAdsRemovedPurchasedMessage = true;
		}
		else if(productID == "nemyunlockallstages")
		{
			Debug.Log( "Unlocking All Stages!" );
			PlayerPrefs.SetInt ("PetItOut.unlockAll", 1);
			PlayerPrefs.SetInt ("PetItOut.everythingOpen", 1);
			AllMenus.everythingOpen = true;
			LevelCompletion.GetInstance().showUnlockAllPurchasedMessage = true;
		}
		else if(productID == "nemypowerpackgoldy")
		{			
			Debug.Log( "+50 Goldy Transformations!" );
			oldValue = PlayerPrefs.GetInt ("TransformInto" + "PAPER", 0);
			// A stored 12 becomes 62. The buy and use button groups are then told to redraw their
			// counts.
			PlayerPrefs.SetInt ("TransformInto" + "PAPER", oldValue + 50);
			LevelCompletion.GetInstance().showConsumablePurchasedMessage = true;
			GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("UseConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
		}
		else if(productID == "nemypowerpackstarkey")
		{
			Debug.Log( "+50 Starkey Transformations!" );
			oldValue = PlayerPrefs.GetInt ("TransformInto" + "RUBBER", 0);
			PlayerPrefs.SetInt ("TransformInto" + "RUBBER", oldValue + 50);
			LevelCompletion.GetInstance().showConsumablePurchasedMessage = true;
			GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("UseConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
		}
		else if(productID == "nemypowerpackoscar")
		{
			Debug.Log( "+50 Oscar Transformations!" );
			oldValue = PlayerPrefs.GetInt ("TransformInto" + "ZERO_GRAVITY", 0);
			PlayerPrefs.SetInt ("TransformInto" + "ZERO_GRAVITY", oldValue + 50);
			LevelCompletion.GetInstance().showConsumablePurchasedMessage = true;
			GameObject.Find("BuyConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
			GameObject.Find("UseConsumableButtons").BroadcastMessage("UpdateChargeNumbers", SendMessageOptions.DontRequireReceiver);
		}
		
		FinishTransactions();
	}
	
	public void AscConsumeSuccessful (GooglePurchase purchase) {
        // A successful consume of an owned pack grants it through the same path as a new purchase,
        // so both add 50 charges.
        AscPurchaseSuccessful(purchase);
	}

	/// <summary>
	/// Both restore outcomes clear the restore flag and end the transaction the same way.
	/// </summary>
	public void AscRestoreTransactionsFailed (string error) {
		Debug.Log("AscRestoreTransactionsFailed: " + error);
		
		iwfRestoreTransaction = false;
		FinishTransactions();
	}

	public void AscRestoreTransactionsFinished () {
		Debug.Log("AscRestoreTransactionsFinished");
		
		iwfRestoreTransaction = false;
		FinishTransactions();
	}
}
