/*
 * Save-me prompt that counts down from 5 once per second; running out acts like Cancel. Saving
 * removes the "SaveMe" object, shows a video ad and resumes. Cancelling sets the state to Playing,
 * breaks the plank if the player was caught on a broken one, and ends the game.
 */
using UnityEngine;

public class SaveMeScript : MonoBehaviour {


	public static SaveMeScript instance ;

	public TextMesh Timer ;
	
	int timeCounter = 5 ;
	
	void Awake()
	{
		instance = this ;
	}
	
	
	// Use this for initialization
	void Start () {
		
		transform.position =  new Vector3 (-20 , 0 , 3);
		
		Timer.text = timeCounter.ToString();
		
		
		InvokeRepeating("ShowTimer" , 1 , 1);
	}
	
	
	public void SaveMeButtonClicked()
	{
		Destroy( GameObject.FindGameObjectWithTag("SaveMe"));
		
		AdSettings.ShowVedioAdd();
		
		GameManager.instance.GameResume();
	}
	
	
	void ShowTimer()
	{
		// The display steps 5, 4, 3, 2, 1, 0 and cancels on the next tick, about six seconds after
		// Start.
		if(timeCounter <= 0)
		{
			CancelButtonClicked();
		
			return ;
		}
		
		timeCounter -- ;
		
		Timer.text = timeCounter.ToString();
		
	}
	
	
	public void CancelButtonClicked()
	{
		Destroy (  GameObject.FindGameObjectWithTag("SaveMe"));
		
		Game.gameState = Game.GameState.Playing ;
		
		
		if(PlayerScript.instance.gameOverBreakPlat)
				PlayerScript.instance.ForBrokenPlatform();
		
		GameManager.instance.GameIsOver();
	}
}
