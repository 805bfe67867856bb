/*
 * Sends purchase requests either to a delayed dummy purchase or to the Android billing controller,
 * and applies a successful purchase by setting Game status flags, saving settings and reloading
 * the current scene. The purchaseUnderProcess flag blocks new requests until a success or failure
 * callback clears it. Restores go through StoreKit events, which are attached only while the
 * component is enabled, and the Etcetera plugin shows the alerts. Awake sets the static instance,
 * which the other scripts call.
 */
using UnityEngine;

public class InAppController : MonoBehaviour {

	internal static InAppController instance;
	
	public static string addRemoveId = "com.ssa.games.rts.addremove0";
	public static string playerFirstId = "com.ssa.games.rts.player1";
	public static string playerSecId = "com.ssa.games.rts.player2";
	
	bool purchaseUnderProcess = false;
	
	public static int hasDoneIap = 0;

	bool isRestoreShown = false;
	
	////Dummy Testing required
	internal bool isTesting = true;
	/// <summary>
	/// Delay in seconds before Invoke runs DummyPurchase.
	/// </summary>
	float dummyTestingTime = 3f;
	/// <summary>
	/// Carries the product id from PurchaseProduct to the delayed DummyPurchase, which takes no
	/// arguments.
	/// </summary>
	string currentDummyIdentifier = string.Empty;
	void Awake () {
	
		instance = this;
	
		if(Game.isReadyForAppStore)
			isTesting = false;
		else 
			print ("Purchased Enable");
	}

	void Start () {
	
		// The current field value is the default when the key has never been saved.
		hasDoneIap = PlayerPrefs.GetInt ("Has Done IAP", hasDoneIap);
	}
	
	void OnEnable () {

		StoreKitManager.restoreTransactionsFailedEvent += restoreTransactionsFailed;
		StoreKitManager.restoreTransactionsFinishedEvent += restoreTransactionsFinished;
	}
	
	void OnDisable () {
	
		StoreKitManager.restoreTransactionsFailedEvent -= restoreTransactionsFailed;
		StoreKitManager.restoreTransactionsFinishedEvent -= restoreTransactionsFinished;
	}
	
	/// <summary>
	/// Compares the id with the three known ids. An unknown id sets no flag but is still saved,
	/// hides the activity view, clears the guard and reloads the scene.
	/// </summary>
	internal void OnPurchaseSuccessful (string productIdentifier, string receipt, int quantity) {

		if(productIdentifier == addRemoveId)
			Game.addPurchasedStatus = 1;
		if(productIdentifier == playerFirstId)
			Game.playerOneStatus = 1;
		if(productIdentifier == playerSecId)
			Game.playerSecStatus = 1;

		print ("SuccessFully Purchased");
		
		Game.SaveGameSettings ();
		
		EtceteraBinding.hideActivityView ();
		
		purchaseUnderProcess = false;
		
		if(isTesting) {
		}
		
		if(productIdentifier == addRemoveId)
			Game.addPurchasedStatus = 1;
		if(productIdentifier == playerFirstId)
			Game.playerOneStatus = 1;
		if(productIdentifier == playerSecId)
			Game.playerSecStatus = 1;

		Game.SaveGameSettings();
		// Reloading the loaded scene lets its screens start again and read the updated Game flags.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	internal void OnPurchaseFailed (string error) {

		Debug.Log("purchase failed with error: " + error);
		
		purchaseUnderProcess = false;
	}
	
	void DummyPurchase () {
		
		OnPurchaseSuccessful(currentDummyIdentifier,string.Empty,1);
	}

	/// <summary>
	/// A request made while another is pending is dropped with no message.
	/// </summary>
	public void PurchaseProduct (string productIdentifier) {

		if(purchaseUnderProcess)
			return;
		
		print ("productid :" + productIdentifier);
		
		purchaseUnderProcess = true;
		
		if(isTesting) {
			
			EtceteraBinding.showBezelActivityViewWithLabel ("Test Purchase");
			
			currentDummyIdentifier = productIdentifier;
			
			// Invoke finds the method by its name as a string, so renaming DummyPurchase stops the
			// test path without a compile error.
			Invoke ("DummyPurchase",dummyTestingTime);
			
			EtceteraAndroid.showToast("Dummy Test",true);
			return;
		}

		InAppControllerAndroid.instance.PurchaseProduct(productIdentifier);

	}
	
	void RemoveActivityView () {
		
		EtceteraBinding.hideActivityView ();
	}

	internal void InitiateRestoreProduct () {

		// Reset on each restore attempt so the failure alert shows at most once per attempt, even
		// if the failed event fires more than once.
		isRestoreShown = false;
		EtceteraBinding.showActivityView ();
		
		StoreKitBinding.restoreCompletedTransactions ();
	}

	void restoreTransactionsFailed( string error )
	{
		Debug.Log( "restoreTransactionsFailed: " + error );

		EtceteraBinding.hideActivityView ();

		if(!isRestoreShown) {
			
			EtceteraBinding.showAlertWithTitleMessageAndButton ("Restore Failed","Please try again later !!! ","OK");
			isRestoreShown = true;
		}
	}
	/// <summary>
	/// Always shows the success alert, because this handler does not check isRestoreShown.
	/// </summary>
	void restoreTransactionsFinished()
	{
		Debug.Log( "restoreTransactionsFinished" );
		EtceteraBinding.hideActivityView ();
		
		EtceteraBinding.showAlertWithTitleMessageAndButton ("Restore Successful",string.Empty,"OK");
	}
}
