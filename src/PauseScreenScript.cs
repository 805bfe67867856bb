/*
 * Slides the pause screen with tweens, all at z 2: BringItForward resets it to (6, 0), moves it to
 * (-20, 20) and sets the state to Pause, and SendItBack moves it to (-14, 20). Resume sends it
 * back and shows playing objects after 0.5 seconds; restart and main menu slide it to (-26, 20)
 * and call GamePlayGUI once the 0.8 second tween ends.
 */
using UnityEngine;

public class PauseScreenScript : MonoBehaviour
{
    public static PauseScreenScript instance;


    public UIButton[] buttons;
    // Use this for initialization
    void Start()
    {
        instance = this;
        transform.localPosition = new Vector3(6, 0, 2);
        AssignAudioToButtons();
    }
    void AssignAudioToButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].soundOnClick = SoundFxManager.instance.buttonTapSound;
        }
    }
    internal void BringItForward()
    {
        iTween.Defaults.easeType = iTween.EaseType.easeOutBack;
        transform.localPosition = new Vector3(6, 0, 2);
			iTween.MoveTo(gameObject, new Vector3(-20, 20, 2), 0.8f);
        Game.gameState = Game.GameState.Pause;
			
        
    }
    internal void SendItBack()
    {

        iTween.Defaults.easeType = iTween.EaseType.easeInBack;
        iTween.MoveTo(gameObject, new Vector3(-14, 20, 2), 0.8f);
    }
    void ResumeButtonClicked()
    {
        SendItBack();

        GameManager.instance.Invoke("ShowAllPlayingObjects", 0.5f);

    }
    void RestartButtonClicked()
    {
        iTween.Defaults.easeType = iTween.EaseType.easeInBack;
        iTween.MoveTo(gameObject, new Vector3(-26, 20, 2), 0.8f);
        GamePlayGUI.instance.Invoke("RestartButtonClicked", 0.8f);
    }
    void MainMenuButtonClicked()
    {
        iTween.Defaults.easeType = iTween.EaseType.easeInBack;
        iTween.MoveTo(gameObject, new Vector3(-26, 20, 2), 0.8f);
        GamePlayGUI.instance.Invoke("MainMenuButtonClicked", 0.8f);

    }
}
