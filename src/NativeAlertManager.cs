/*
 * Shows native alerts and holds one pending callback in static fields: ShowAlertWindowWithButtons
 * records which button name counts as the action and which method to run on which script. When an
 * alert button event arrives, the method is invoked after 0.25 seconds only if the pressed button
 * matches, and the pending callback is cleared either way.
 */
using UnityEngine;

public class NativeAlertManager : MonoBehaviour
{

    internal static string _functionToInvoke = string.Empty;
    internal static MonoBehaviour _scriptWithFunction;
    internal static string actionButtonName = "none";


    internal static NativeAlertManager instance;
    void Start()
    {
        instance = this;
        EtceteraManager.alertButtonClicked += OnAlertButtonClicked;
        EtceteraAndroidManager.alertButtonClickedEvent += OnAlertButtonClicked;
    }
    void OnDisable()
    {
        EtceteraManager.alertButtonClicked -= OnAlertButtonClicked;
        EtceteraAndroidManager.alertButtonClickedEvent -= OnAlertButtonClicked;
    }




    void OnAlertButtonClicked(string buttonString)
    {
        if (_scriptWithFunction != null && buttonString == actionButtonName)
        {
            _scriptWithFunction.Invoke(_functionToInvoke, 0.25f);

        }

        actionButtonName = "none";
        _scriptWithFunction = null;
        _functionToInvoke = string.Empty;
    }
    internal void ShowAlertWindowWithButtons(string title, string message, string button1, string button2, string actionButton, string funtionToInvoke, MonoBehaviour scriptWithFuntion)
    {
        actionButtonName = actionButton;
        _scriptWithFunction = scriptWithFuntion;
        _functionToInvoke = funtionToInvoke;

        EtceteraAndroid.showAlert(title, message, button1, button2);
    }
    /// <summary>
    /// Sets no callback, so a click from this alert only clears whatever is pending.
    /// </summary>
    internal void ShowAlertWindowWithButton(string title, string message, string button1)
    {
        EtceteraAndroid.showAlert(title, message, button1);
    }
}
