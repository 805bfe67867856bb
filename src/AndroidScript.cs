/*
 * Maps the back key (Escape) to navigation: in the "Game Play" scene it restarts from the
 * game-over popup or asks for a double press to quit, and in any other scene it goes to the main
 * menu.
 */
using UnityEngine;

public class AndroidScript : MonoBehaviour
{
    bool clicked;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ShowQuitGamePopup();
        }
    }

    internal void ShowQuitGamePopup()
    {
        if (Application.loadedLevelName == "Game Play")
        {
            if (GameOverPopupScript.instance)
            {
                GameOverPopupScript.instance.RestartButtonClicked();
            }
            else if (!clicked)
            {
                EtceteraAndroid.showToast("Press again to quit", true);
                // Clears clicked after three seconds, so a second press reaches QuitGame only
                // inside that window.
                Invoke("resetQuitBool", 3);
                clicked = true;
            }
            else
            {
                QuitGame();
            }
        }
        else
        {
            if (GamePlayGUI.instance)
            {
                GamePlayGUI.instance.MainMenuButtonClicked();
            }
        }
    }

    internal void QuitGame()
    {
        Application.Quit();
    }

    void resetQuitBool()
    {
        clicked = false;
    }
}
