/*
 * Moves the GUI camera between menu screens with optional fading, finding the camera and UIManager
 * by object name in Awake. Each MoveCameraTo overload looks up the named target, keeps the
 * camera's z, blocks input and jumps the camera at once, after the fade-in, or after a delay plus
 * the fade-in; _MoveCameraTo unblocks input. The fader helpers go through FaderScript and block
 * input until FadeOutFader runs.
 */
using UnityEngine;

public class MainMenuCameraMovement : MonoBehaviour
{

    internal static MainMenuCameraMovement instance;
    /// <summary>
    /// With 0.2, the camera jumps at 0.2 seconds and the fade-out starts at 0.3 seconds.
    /// </summary>
    internal static float fadeInTime = 0.2f;
    internal static Transform GUICameraTransform;
    internal static UIManager uiManager;
    public UIPanel faderPanel;

    Vector3 previousCameraPos;
    Vector3 currentCameraPos;
    Vector3 targetObjectPos;
    void Awake()
    {
        instance = this;
        GUICameraTransform = GameObject.Find("GUI Camera").transform;
        uiManager = GameObject.Find("UIManager").GetComponent<UIManager>();
    }
    // Use this for initialization
    void Start()
    {

    }
    internal void SemiFadeInFader()
    {
        uiManager.blockInput = true;
        FaderScript.instance.DismissForward();
    }
    internal void FadeInFader()
    {
        uiManager.blockInput = true;
        FaderScript.instance.BringItForward();
    }
    internal void FadeInOutFader()
    {
        uiManager.blockInput = true;
        FaderScript.instance.BringItForward();
        Invoke("FadeOutFader", fadeInTime + 0.1f);
    }
    internal void FadeOutFader()
    {
        uiManager.blockInput = false;
        FaderScript.instance.BringItBack();
    }
    /// <summary>
    /// Only schedules the parameterless overload by name.
    /// </summary>
    internal void FadeOutFader(float delay)
    {
        Invoke("FadeOutFader", delay);
    }
    internal void MoveCameraTo(string _objectName, bool dontFade)
    {
        uiManager.blockInput = true;
        targetObjectPos = GameObject.Find(_objectName).transform.position;
        targetObjectPos = new Vector3(targetObjectPos.x, targetObjectPos.y, GUICameraTransform.position.z);

        _MoveCameraTo();
    }
    internal void MoveCameraTo(string _objectName)
    {
        uiManager.blockInput = true;
        targetObjectPos = GameObject.Find(_objectName).transform.position;
        targetObjectPos = new Vector3(targetObjectPos.x, targetObjectPos.y, GUICameraTransform.position.z);
        FadeInOutFader();
        Invoke("_MoveCameraTo", fadeInTime);
    }
    /// <summary>
    /// Example with delay 1: the fade starts at 1 s, the jump at 1.2 s and the fade-out at 1.3 s.
    /// </summary>
    internal void MoveCameraTo(string _objectName, float delay)
    {
        uiManager.blockInput = true;
        targetObjectPos = GameObject.Find(_objectName).transform.position;
        targetObjectPos = new Vector3(targetObjectPos.x, targetObjectPos.y, GUICameraTransform.position.z);
        Invoke("FadeInOutFader", delay);
        Invoke("_MoveCameraTo", fadeInTime + delay);
    }

    void _MoveCameraTo()
    {
        uiManager.blockInput = false;
        // Positions recorded here come from this object's transform, while the jump is applied to
        // GUICameraTransform.
        previousCameraPos = transform.position;
        GUICameraTransform.position = targetObjectPos;
        currentCameraPos = transform.position;
    }
    internal void GoToPreviousScreen()
    {
        FadeInOutFader();
        Invoke("_GoToPreviousScreen", fadeInTime);


    }
    void _GoToPreviousScreen()
    {
        Vector3 pos = new Vector3(previousCameraPos.x, previousCameraPos.y, GUICameraTransform.position.z);
        previousCameraPos = transform.position;
        GUICameraTransform.position = pos;
        currentCameraPos = transform.position;
    }
}
