using UnityEngine;

public class GamePlayGUI : MonoBehaviour {

	public static GamePlayGUI instance =null;
	
	public GameObject textPrefab, gameOverPopup, saveMePopup, playerSelectionScreen, startButton, 
					gameplayHud, mainMenuStuffs, homeButton;
	
	public GameObject perfectHintText;				
	public GameObject scoreTitle;							// Score title>> On top of scoreText
	
	
	public TextMesh scoreText;								// Text showing the current score and progress>> "0", "1", "2"...
	/// <summary>
	/// Static so it survives the scene reload; it decides whether Start skips the main menu.
	/// </summary>
	public static bool isRestarted =false;					// Check for restart
	public TextMesh missionText;							// Mission Text 
	
	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		gameplayHud.SetActive(false);
		
		scoreText.text = "0";
		
		UIManager.instance.blockInput = false;
	
		// After a restart the menu and hints are hidden and play starts at once.
		if(isRestarted)
		{	
			instance.perfectHintText.gameObject.SetActive(false);
			missionText.gameObject.SetActive(false);
			mainMenuStuffs.SetActive(false);
			StartButtonClicked();		// game resume after restart
		}
		
		else if((Game.addPurchasedStatus==0))		// ads should be shown from the begining
			AdSettings.ShowBannerAd(GoogleMobileAds.Api.AdPosition.Top);
		
		else AdSettings.HideBannerAd();

		// This runs right after the branch above, so it hides the banner only once ad removal is bought.
		if(Game.addPurchasedStatus!=0)				// hide if already purchased 
			AdSettings.HideBannerAd();
		
		showMissionText();

	}
	
	private void showMissionText()
	{
		string temp =  string.Empty;
		
		// Picks one of the two mission hints with equal odds each time the scene starts.
		if(Random.value <= 0.5f)
			temp = "Score "+MissionScript.instance.missionScore+"\n And \nUnloack Character";
		else
			temp = "Score "+MissionScript.instance.comboHt+" Perfect Hit"+" \n And \nUnloack Character"; 
		
		missionText.text = temp;
	}
	
	// Plaing the game, 
	internal void StartButtonClicked()
	{
		gameplayHud.SetActive(true);
		MainMenuEffect.instance.ShowEffect();
		MainMenuEffect.instance.midPart.gameObject.SetActive(false);
		
		// The banner is hidden when play begins, whatever the purchase status.
		AdSettings.HideBannerAd();
		GameManager.instance.StartGame();
	}
	
	private void LeaderboardButtonClicked()
	{
	}
	
	private void RateButtonClicked()
	{
		Application.OpenURL(Variables.appStoreLink);
	}
	
	internal void UpdateScore()
	{
		scoreText.text = GameManager.instance.score;	
	}
	
	internal void MainMenuButtonClicked()
	{
		// Reloading the current scene resets all scene objects; only static fields such as
		// isRestarted keep their values.
		isRestarted =false;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	internal void RestartButtonClicked()
	{
		isRestarted = true;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	internal void ShowGameOverPopup()
	{
		gameplayHud.SetActive(false);
		Instantiate(gameOverPopup, Vector3.zero, Quaternion.identity);
	}
	
	internal void ShowSaveMePopup()
	{
		Instantiate(saveMePopup, Vector3.zero, Quaternion.identity);
	}
	
	internal void PlayerSelectionScreen()
	{
		Instantiate(playerSelectionScreen, Vector3.zero, Quaternion.identity);
	}
	
	internal void addRemovePurchased()				// purchase ad removal pack
    {
		InAppController.instance.PurchaseProduct(InAppController.addRemoveId);
    }
    
	internal void PlayerOneSelected()				// purchase character one
    {
		InAppController.instance.PurchaseProduct(InAppController.playerFirstId);
    }
    
	internal void PlayerSecSelected()				// purchase character two
    {
        InAppController.instance.PurchaseProduct(InAppController.playerSecId);
    }

	internal void RestorePurchased()				// handling of restore product
    {
        InAppController.instance.InitiateRestoreProduct();

    }
}
