/*
 * Handles the main menu button messages. Play loads the "Game Play" scene, rate opens
 * Variables.appStoreLink, and reset clears Game data and reloads the current scene. The reset
 * button is hidden in store builds. The remaining handlers are empty.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour {

	public static MainScreen instance;

    internal static bool isStarting = true;
	public GameObject resetButton;

	void Awake () {
		
		instance = this;
	}

	void Start () {
	
		if(Game.isReadyForAppStore && resetButton != null)
			resetButton.SetActive (false);
	}
	
	void PlayButtonClicked () {

        Application.LoadLevel("Game Play");
	}
	
	void RateButtonClicked () {
		
		Application.OpenURL (Variables.appStoreLink);
	}

	void ResetButtonClicked () {

		Game.Reset ();
		Application.LoadLevel (Application.loadedLevel);			
	}
	
	void LeaderboardButtonClicked () {
		
	}
	
	void ShowAdButtonClicked () {
		
	}
	
	void ChartBoostButtonClicked () {
		
	}
	
	void AdMobButtonClicked () {
		
	}
	
	void HeyZapButtonClicked () {
		
	}	

}
