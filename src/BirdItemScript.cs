/*
 * Controls one row of the bird list for the bird at playerIndex, showing its name, animation and
 * either a select button, a selected mark, or locked state with the score still required.
 * ApplySettings sets up the row, and Refresh repeats the visibility checks every 0.1 seconds from
 * Game's unlock status, requirements and current selection. Selecting saves the choice and loads
 * the gameplay scene.
 */
using UnityEngine;

public class BirdItemScript : MonoBehaviour
{

    public PackedSprite image;
    public GameObject lockedText;
    public TextMesh itemNameText;
    int coinAmount;
    public UIButton selectButton;
    public GameObject selectImage;

    /// <summary>
    /// ApplySettings indexes this by bird, so every index the panel passes needs an entry here.
    /// </summary>
    string[] birdNames = new string[]
    {
	"Robin",
	"Kingfisher",
	"Parakeet",
	"Cardinal",
	"Grosbeak",
	"Finch",
	"Rosy Finch",
	"Bluebird"
	};
    public UIButton[] buttons;

    public int playerIndex;
    public TextMesh scoreReq;
    // Use this for initialization

    void Start()
    {
        InvokeRepeating("Refresh", 0.1f, 0.1f);
    }


    void Refresh()
    {

        if (playerIndex != Game.currentPlayerIndex)
        {
            if (Game.playerUnloackStatus[playerIndex] == 1)
            {
                selectButton.gameObject.SetActive(true);
                selectImage.SetActive(false);
                scoreReq.gameObject.SetActive(false);
                lockedText.gameObject.SetActive(false);
            }
            else
            {
                selectButton.gameObject.SetActive(false);
                selectImage.SetActive(false);
                // A requirement at or below zero hides the number, though its text is still set
                // below.
                if (Game.scoreReq[playerIndex] <= 0)
                {
                    scoreReq.gameObject.SetActive(false);
                }
                scoreReq.text = Game.scoreReq[playerIndex].ToString();
            }
        }
        else
        {



            selectButton.gameObject.SetActive(false);
            selectImage.SetActive(true);

        }
        // The animation index equals the bird index, one animation per bird.
        image.PlayAnim(playerIndex);
    }

    internal void ApplySettings(int index)
    {
        image.PlayAnim(index);
        playerIndex = index;
        itemNameText.text = birdNames[index];
        scoreReq.text = Game.scoreReq[index].ToString();
        if (Game.playerUnloackStatus[index] == 0)
        {
            selectButton.gameObject.SetActive(false);
            lockedText.SetActive(true);
            selectImage.SetActive(false);
        }
        else
        {
            if (playerIndex != Game.currentPlayerIndex)
            {
                selectButton.gameObject.SetActive(true);
                selectImage.SetActive(false);
            }
            else
            {

                selectButton.gameObject.SetActive(false);
                selectImage.SetActive(true);
            }
            lockedText.SetActive(false);
            scoreReq.gameObject.SetActive(false);
        }

    }
    void SelectButtonClicked()
    {
        Game.currentPlayerIndex = playerIndex;
        ApplySettings(playerIndex);
        // Saved before LoadLevel replaces the scene.
        Game.SaveGameSettings();
        Application.LoadLevel("Game Play");
    }
}
