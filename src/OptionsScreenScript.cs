/*
 * Back returns to the previous menu screen through MainMenuCameraMovement. Restore starts the
 * InAppController restore flow.
 */
using UnityEngine;

public class OptionsScreenScript : MonoBehaviour {
	
	public static OptionsScreenScript instance;
	
	// Use this for initialization
	void Start () {
		
		instance = this;
	}
	
	void BackButtonClicked () {
		
		MainMenuCameraMovement.instance.GoToPreviousScreen();
	}
	
	void RestorePurchasesButtonClicked () {
		
		InAppController.instance.InitiateRestoreProduct();
	}
}
