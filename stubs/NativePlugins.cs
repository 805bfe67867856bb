// Stand-ins for the native plug-ins, the device and the stores: Etcetera (toasts, alerts, activity
// views) prints what the device would show, and the host presses an alert's buttons; Google Play
// billing (GoogleIAB) reports billing supported and answers every purchase unpaid, so only a test's
// own call of purchaseSucceededEvent makes one paid; StoreKit has nothing paid to restore.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
    public static void showToast(string text, bool useShortDuration) => Debug.Log("Toast: " + text);
    public static void showAlert(string title, string message, string positiveButton) => Debug.Log($"Alert: {title} - {message} [{positiveButton}]");
    public static void showAlert(string title, string message, string positiveButton, string negativeButton) =>
        Debug.Log($"Alert: {title} - {message} [{positiveButton}] [{negativeButton}]");
}

public static class EtceteraBinding
{
    public static void showActivityView() => Debug.Log("Activity view: shown");
    public static void showBezelActivityViewWithLabel(string label) => Debug.Log("Activity view: " + label);
    public static void hideActivityView() => Debug.Log("Activity view: hidden");
    public static void showAlertWithTitleMessageAndButton(string title, string message, string buttonTitle) =>
        EtceteraAndroid.showAlert(title, message, buttonTitle);
}

public static class EtceteraManager
{
    public static Action<string> alertButtonClicked;
}

public static class EtceteraAndroidManager
{
    public static Action<string> alertButtonClickedEvent;

    /// <summary>The person presses a button of the alert on the screen.</summary>
    public static void PressAlertButton(string button)
    {
        Debug.Log("Alert: pressed " + button);
        alertButtonClickedEvent?.Invoke(button);
        EtceteraManager.alertButtonClicked?.Invoke(button);
    }
}

public class GooglePurchase
{
    public string productId;
    public override string ToString() => "purchase of " + productId;
}

public static class GoogleIABManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent;
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string> purchaseFailedEvent;
    public static Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
    public static void init(string publicKey) => GoogleIABManager.billingSupportedEvent?.Invoke();

    public static void purchaseProduct(string sku)
    {
        Debug.Log("Google Play: purchase of " + sku + " not paid");
        GoogleIABManager.purchaseFailedEvent?.Invoke("not paid");
    }
}

public static class StoreKitManager
{
    public static Action<string> restoreTransactionsFailedEvent;
    public static Action restoreTransactionsFinishedEvent;
}

public static class StoreKitBinding
{
    public static void restoreCompletedTransactions()
    {
        Debug.Log("Store: nothing paid to restore");
        StoreKitManager.restoreTransactionsFinishedEvent?.Invoke();
    }
}
