/*
 * Connects Google Play billing to InAppController. Start initializes GoogleIAB with publicKey, and
 * the manager's events set isBillingSupported. Purchase success and failure are passed to
 * InAppController.instance. Handlers are attached in OnEnable and removed in OnDisable, so a
 * disabled object gets no callbacks. Consume results are only logged.
 */
using UnityEngine;
public class InAppControllerAndroid : MonoBehaviour {

    internal static InAppControllerAndroid instance;
    /// <summary>
    /// False until billingSupportedEvent fires after GoogleIAB.init, so purchases asked for before
    /// then are ignored.
    /// </summary>
    internal bool isBillingSupported;

	
	string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	string currentDummyIdentifier = string.Empty;

    void Awake () {
		
		instance = this;
	}
	
	// Use this for initialization
	void Start () {

		GoogleIAB.init (publicKey);
	}

    void OnEnable()
    {
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.purchaseSucceededEvent += OnPurchaseSuccessful;
        GoogleIABManager.purchaseFailedEvent += OnPurchaseFailed;

        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }
    void OnDisable()
    {
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.purchaseSucceededEvent -= OnPurchaseSuccessful;
        GoogleIABManager.purchaseFailedEvent -= OnPurchaseFailed;

        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }
    void billingSupportedEvent()
    {
        isBillingSupported = true;
    }
    void billingNotSupportedEvent(string error)
    {
        isBillingSupported = false;
    }

    void OnPurchaseSuccessful(GooglePurchase purchase)
    {
        // Passes only productId. The receipt goes as empty and the quantity as 1, whatever the
        // purchase holds.
        InAppController.instance.OnPurchaseSuccessful(purchase.productId, string.Empty, 1);
    }

    void OnPurchaseFailed(string error)
    {
        InAppController.instance.OnPurchaseFailed(error);
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
    public void PurchaseProduct(string productIdentifier)
    {
        // When billing is unsupported, the request is dropped and no callback of any kind follows.
        if (isBillingSupported)
            GoogleIAB.purchaseProduct(productIdentifier);
    }
}
