/*
 * Owns the full-screen fader panel and loads game settings in Awake. Start fixes camera aspect,
 * unblocks input, hides the activity view, sets the fade-out duration and sends the panel back
 * after 0.1 seconds; other scripts call it to move the panel forward or back.
 */
using UnityEngine;

public class FaderScript : MonoBehaviour
{
    public static FaderScript instance;
    internal UIPanel faderPanel;
    public Camera[] cameras;
    public float fadeOutTime = 0.5f;
    void Awake()
    {
        instance = this;
        faderPanel = GetComponent<UIPanel>();
        Game.LoadGameSettings();
    }
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < cameras.Length; i++)
        {
            // 0.5625 is 9 divided by 16, a portrait ratio forced on every listed camera.
            cameras[i].aspect = 0.5625f;
        }

        UIManager.instance.blockInput = false;
        EtceteraBinding.hideActivityView();

        faderPanel.transitions.list[1].animParams[0].duration = fadeOutTime;
        faderPanel.renderer.enabled = true;
        Invoke("SendFaderBack", 0.1f);
    }
    void SendFaderBack()
    {
        faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
    }
    internal void DismissForward()
    {
        faderPanel.StartTransition(UIPanelManager.SHOW_MODE.DismissForward);
    }
    internal void BringItForward()
    {
        faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInForward);
    }
    internal void BringItBack()
    {
        faderPanel.StartTransition(UIPanelManager.SHOW_MODE.BringInBack);
    }
}
