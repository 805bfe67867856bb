/*
 * Shares through an Android send intent: Start builds one intent with the send action, and Share
 * fills in subject, text and type and starts it from the current Unity activity.
 */
using UnityEngine;

public class NativeSocialScript : MonoBehaviour
{
    private AndroidJavaClass intentClass;
    private AndroidJavaObject intentObject;
    internal static NativeSocialScript instance;
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
        instance = this;
        intentClass = new AndroidJavaClass("android.content.Intent");
        intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
    }
    internal void Share(string URL, string text = "")
    {
        // Any text passed in is replaced; the message carries Game.highScore, and the body becomes
        // the URL, a newline, then that message.
        text = " I scored " + Game.highScore + " in Reach The Sky. Can you beat my score? ";
        URL = URL + "\n" + text;
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), text);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), URL);
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
