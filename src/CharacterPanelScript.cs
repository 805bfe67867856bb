/*
 * Fills the character scroll list with one BirdItemScript row per entry in Game.scoreReq when it
 * starts, then sets the scroll position to 0.1.
 */
using UnityEngine;

public class CharacterPanelScript : MonoBehaviour
{
    public static CharacterPanelScript instance;
    public UIScrollList characterScrollList;
    public GameObject birdItemPrefab;

    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        AddBirdItems();
    }
    internal void AddBirdItems()
    {
        // One row for each bird's score requirement.
        for (int i = 0; i < Game.scoreReq.Length; i++)
        {
            AddUpgradeItem(i);
        }
        characterScrollList.ScrollPosition = 0.1f;

    }

    void AddUpgradeItem(int index)
    {
        // Each row is a clone of birdItemPrefab, which must carry a BirdItemScript for
        // ApplySettings to be reached.
        UIListItem item = (UIListItem)characterScrollList.CreateItem(birdItemPrefab, "Level 1");
        BirdItemScript script = item.gameObject.GetComponent<BirdItemScript>();
        script.ApplySettings(index);
    }
    void UnlockAllBirds()
    {

    }
}
