using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	public GameObject playerPrefab;
	
	internal string score = "0";
	
	internal int previousHighScore;
	
	public int Platform_Y_GapScore = 3;
	
	public float PLatformGapFactor = 0.5f;
	
	public float PlatformSpeedScore = 2f;
	
	public float PlatformSpeedFactor = 0.5f;
	
	public bool RandomAi;		// chooses the location randomly.
	
	public int BrokenPlatformScore = 5;
	
	public Transform currentPlank;
	
	internal string perfectHitCount = "1";
	
	public float PlayerStayTime;		// Time for which palyer waits before jumping to next plank.
	
	internal Vector3 ropeStoper;
	
	internal int comboCount;				// how many perfect hit combos .
	
	public Vector3 ropeEndPoint;
	
	internal bool saveMeSession = true;		// Enable saveme session when player dies.
	
	
	private int speedcounter =1;
	
	private int counter_Y_gap =1;		// Increase plank difficulty as the game progress
	
  	void Awake()
	{
		instance = this;
		Game.LoadGameSettings();
	}
	void Start()
	{
		previousHighScore = Game.highScore;
		Game.gameState = Game.GameState.Start;
	}
	
	internal void GameResume()
	{
		Game.gameState = Game.GameState.Playing;
		PlayerScript.instance.gameOverBreakPlat =false;
		PlayerScript.instance.ResetLineRender();
	}
	
	// The pause screen's Resume brings play back.
	internal void ShowAllPlayingObjects()
	{
		Game.gameState = Game.GameState.Playing;
	}
	
	internal void StartGame()
	{		
		if(Game.gameState ==Game.GameState.Playing)
			return;
		Game.gameState = Game.GameState.Playing;
	}
	
	internal void UpdateScore(string points)
	{
		if(Game.gameState == Game.GameState.GameOver)
			return;
		// Score is stored as a string, so every update parses and re-formats it; a non-numeric
		// points value throws FormatException here.
		int temp = int.Parse(score);
		temp += int.Parse(points);
		score =temp.ToString();
		GamePlayGUI.instance.UpdateScore();
		// Difficulty only ramps up when RandomAi is off.
		if(!RandomAi)			// ai is on the hard mode
			GameProgessionFactor();		
	}
	
	private void GameProgessionFactor()
	{
		ReducePlatformGap();
		IncreasePlankSpeed();
	}
		
  	internal void GameIsOver()
	{
		// Guards against a second game over, which would replay the sound and reschedule the
		// popup.
		if(Game.gameState == Game.GameState.GameOver )  return;
		saveMeSession = true;
		if(SoundFxManager.instance != null)
		{
			SoundFxManager.instance.gameMusic.Stop();
			SoundFxManager.instance.gameOverSound.Play();
		}
		StopAllPlank();
		// The state is set before saving so that later UpdateScore calls are ignored and the saved
		// high score cannot change.
		Game.gameState =Game.GameState.GameOver;
		Game.highScore = Mathf.Max(int.Parse(score), Game.highScore);
		Game.SaveGameSettings();
		// The popup is delayed by one second so the game-over sound and stopped planks are seen
		// first.
		GamePlayGUI.instance.Invoke("ShowGameOverPopup",1.0f);
	}

	private void StopAllPlank()
	{

		GameObject[] plankArray = GameObject.FindGameObjectsWithTag("Platform");
		for(int i =0; i<plankArray.Length; i++)
		{
			// Planks are slowed to 1 rather than 0, so they keep drifting behind the popup.
			plankArray[i].GetComponent<PlatformScript>().speed = 1f;		
		}
	}
	
	internal void IncreasePlankSpeed()
	{

		// The float division equals 1 only when the score lands exactly on
		// PlatformSpeedScore*speedcounter, so a jump past it skips the raise; each raise moves
		// speedcounter on to the next step.
		if(int.Parse(score) / (float)(PlatformSpeedScore*speedcounter) == 1 )
		{
			GameObject[] plankArray = GameObject.FindGameObjectsWithTag("Platform");
			// Only the first plank found is checked against the cap of 8, and all planks are
			// assumed to share its speed; an empty plank array throws here.
			if(plankArray[0].GetComponent<PlatformScript>().speed <8)			// target speed is 8
			{
				for(int i =0; i<plankArray.Length; i++)
				{
					plankArray[i].GetComponent<PlatformScript>().speed += PlatformSpeedFactor;
				}
				speedcounter ++;
			}
		}
		return;
	}
	internal void ReducePlatformGap()
	{

		// Integer division: the gap grows once the score reaches Platform_Y_GapScore*counter_Y_gap,
		// then counter_Y_gap moves on to the next step, until the gap reaches 7.
		if(int.Parse(score) / (Platform_Y_GapScore*counter_Y_gap) == 1  &&  PlatformManager.instance.gap <7)			// target gap is 7
		{
			PlatformManager.instance.gap += PLatformGapFactor;
			counter_Y_gap ++;
		}
	}	
}
