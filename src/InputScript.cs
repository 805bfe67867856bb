using UnityEngine;

public class InputScript : MonoBehaviour {

	public static InputScript instance;				// Make it singleton
	
	public Transform ropeArrow;						// direction line for rope

	internal bool extendRope;						// To extende the rope
	
	private int counter =0;
	
	void Awake()
	{
		instance = this;
	}
	
	void Update()
	{
		if(Game.gameState != Game.GameState.Playing)
			return;
		
		// Taps are ignored while the player is moving between planks, so no rope is fired
		// mid-jump.
		if(PlayerScript.instance.startMovement)
			return;
		
		if(Input.GetMouseButtonDown(0))
		{
			ShotRope();
		}
	}
	
	internal void ShotRope()
	{
		// The first shot hides both hint texts for the rest of the round.
		GamePlayGUI.instance.perfectHintText.gameObject.SetActive(false);
        GamePlayGUI.instance.missionText.gameObject.SetActive(false);
		PlayerScript.instance.reached =false;
		extendRope = true;
        RopeScript.instacne.ext = false;		// condition to expand the rope
		
		//rope release animation
        PlayerScript.instance.playerImage[Game.currentPlayerIndex].PlayAnim(1);
		SoundFxManager.instance.ropeReleaseSound.Play();
	}
}
