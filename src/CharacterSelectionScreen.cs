/*
 * Backs the character selection screen: it places itself at a fixed spot, gives its buttons the
 * tap sound, and routes choices to GamePlayGUI. Each buy method calls the matching GamePlayGUI
 * selection when that player's status is 0, or else sets the current player and restarts. The
 * video button shows an ad when one is available and lowers the score needed for the current
 * unlock.
 */
using UnityEngine;

public class CharacterSelectionScreen : MonoBehaviour
{
    public UIButton[] buttons;
    public GameObject[] buyButtons;
    public GameObject vedioAddButton;
    // Use this for initialization
    void Start()
    {
        transform.position = new Vector3(-20, 0, 4);
        AssignAudioToButtons();
    }



    void AssignAudioToButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].soundOnClick = SoundFxManager.instance.buttonTapSound;
        }
    }

    public void buyPlayerOne()
    {


        if (Game.playerOneStatus == 0)
        {
            GamePlayGUI.instance.PlayerOneSelected();

        }
        else
        {
            Game.currentPlayerIndex = 1;
            // Calls RestartButtonClicked on GamePlayGUI by name through Invoke with no delay.
            GamePlayGUI.instance.Invoke("RestartButtonClicked", 0f);
        }
    }
    public void buyPlayerTwo()
    {


        if (Game.playerSecStatus == 0)
        {
            GamePlayGUI.instance.PlayerSecSelected();

        }
        else
        {
            Game.currentPlayerIndex = 2;
            GamePlayGUI.instance.Invoke("RestartButtonClicked", 0f);
        }

    }
    internal void RestartButtonClicked()
    {
        GamePlayGUI.instance.Invoke("RestartButtonClicked", 0f);
    }

    internal void ShowVedioAdd()
    {
        if (AdColonyManager.instance.isAddAvailable())
        {
            AdSettings.ShowVedioAdd();
        }

        if (!Game.isReadyForAppStore)
        {
            iTween.PunchScale(vedioAddButton, new Vector3(0.2f, 0.2f, 0.2f), 0.2f);


            // Example: a requirement of 100 at the current unlock index becomes 80 and is saved
            // before MissionScript checks missions.
            int playerCounter = Game.scoreReq[Game.currentUnloackIndex];
            playerCounter = playerCounter - 20;
            Game.scoreReq[Game.currentUnloackIndex] = playerCounter;
            Game.SaveGameSettings();

            MissionScript.instance.CheckForMission();

        }
    }
    void ShareButtonClicked()
    {
        NativeSocialScript.instance.Share(Variables.appShareLink);
    }
}
