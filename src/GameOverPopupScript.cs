/*
 * Shows the game-over popup: on start it vibrates, slides its two halves in, fills score and high
 * score, and picks an ad. A new high score makes the "new" label blink and shows an interstitial;
 * otherwise the label is hidden and addCounter's parity picks an interstitial or a top banner. The
 * counter is incremented in both cases, and the buttons pass their actions on to GamePlayGUI.
 */
using UnityEngine;
using System.Collections;

public class GameOverPopupScript : MonoBehaviour
{
    Vector3 displayPosition;

    public static GameOverPopupScript instance;
    public UIButton[] buttons;
    public TextMesh scoreText;
    public TextMesh highScoreText;
    public GameObject newText;

    public GameObject uperPart;
    public GameObject lowerPart;


    void Awake()
    {
        instance = this;
    }
    void AssignAudioToButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {

            buttons[i].soundOnClick = SoundFxManager.instance.buttonTapSound;

        }
    }
    // Use this for initialization
    void Start()
    {
        AssignAudioToButtons();

        Handheld.Vibrate();
        displayPosition = new Vector3(-20, 0, 3);

        transform.position = displayPosition;

        iTween.Defaults.easeType = iTween.EaseType.linear;
        // Each half animates from five units off its rest position back into place over 0.2
        // seconds.
        iTween.MoveFrom(uperPart, uperPart.transform.position + new Vector3(0, 5, 0), 0.2f);
        iTween.MoveFrom(lowerPart, lowerPart.transform.position + new Vector3(0, -5, 0), 0.2f);
        scoreText.text = GameManager.instance.score;
        highScoreText.text = Game.highScore.ToString();
        // The score arrives as a string and is parsed for the comparison with previousHighScore.
        if (int.Parse(GameManager.instance.score) > GameManager.instance.previousHighScore)
        {

            StartCoroutine(startBlinking());
            AdSettings.ShowInterstial();

        }
        else
        {
            newText.SetActive(false);
            // Example: with addCounter at 4 an interstitial shows, at 5 a banner shows, and the
            // increment below alternates the next popup.
            if (AdSettings.instance.addCounter % 2 == 0)
            {
                AdSettings.ShowInterstial();
            }
            else
            {
                AdSettings.ShowBannerAd(GoogleMobileAds.Api.AdPosition.Top);
            }
        }
        AdSettings.instance.addCounter++;

    }
    internal void RestartButtonClicked()
    {
        GamePlayGUI.instance.Invoke("RestartButtonClicked", 0f);
    }
    void MainMenuButtonClicked()
    {
        SendItBack();
        GamePlayGUI.instance.Invoke("MainMenuButtonClicked", 0.5f);

    }

    internal void PlayerSelectionScreen()
    {
        GamePlayGUI.instance.PlayerSelectionScreen();
        Destroy(gameObject);
    }

    internal void addRemovePurchased()
    {
        GamePlayGUI.instance.addRemovePurchased();
    }

    void RateButtonClicked()
    {
        Application.OpenURL(Variables.appStoreLink);
    }

    void ShareButtonClicked()
    {
        NativeSocialScript.instance.Share(Variables.appShareLink);
    }

    void SendItBack()
    {
    }
    IEnumerator startBlinking()
    {
        // Toggles every 0.2 seconds until the coroutine is stopped or the object goes away.
        while (true)
        {
            newText.SetActive(false);
            yield return new WaitForSeconds(0.2f);
            newText.SetActive(true);
            yield return new WaitForSeconds(0.2f);

        }
    }
}
