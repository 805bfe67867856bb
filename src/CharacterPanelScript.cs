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
        // Adds items 0 to 6 only, so an eighth bird name never gets a row.
        for (int i = 0; i < 7; i++)
        {
            AddUpgradeItem(i);
        }
        characterScrollList.ScrollPosition = 0.1f;

    }

    void AddUpgradeItem(int index)
    {
        // Every item gets the same label; the index is what tells them apart.
        UIListItem item = (UIListItem)characterScrollList.CreateItem(birdItemPrefab, "Level 1");
        BirdItemScript script = item.gameObject.GetComponent<BirdItemScript>();
        script.ApplySettings(index);
    }
    void UnlockAllBirds()
    {

    }
}
