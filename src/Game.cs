/*
 * Holds the game's shared static state (current game state, high score, purchase and character
 * flags, per-character unlock flags and unlock score thresholds) and persists it through
 * PlayerPrefs. LoadGameSettings reads each value back, falling back to the field's current value,
 * and seeds the thresholds on the first run. SaveGameSettings writes the same keys. Reset wipes
 * storage, zeros the fields and saves. Other scripts read and write these fields directly, so Load
 * or Reset must run before playerUnloackStatus is indexed, because it is null until then.
 */
using UnityEngine;

public class Game : MonoBehaviour {

	public enum GameState
	{
		None ,
		Start ,
		Playing ,
		Pause ,
		AutoMode ,
		GameOver
	}
	
	public static GameState gameState ;



	public static int highScore ;

	public static bool isReadyForAppStore = true ;

	public static int isToughPurchased = 1 ;
	public static int addPurchasedStatus = 0 ;
	
	public static int defaultPlayer = 1 ;
	public static int playerOneStatus= 0 ;

	public static int videoAddCounter = 0 ;
    
    public static int playerSecStatus = 0 ;


	public static int currentPlayerIndex = 0 ;

	public static int[] playerUnloackStatus ;

	public static int totalPlayer = 11 ;
	
	public static int[] scoreReq  = new int[] { 0 , 100 , 150 , 200 , 250 , 300 , 350 , 400};

	public static int currentUnloackIndex = 1 ;

	public static void Reset()
	{
		// Also removes the ScoreArrayTest flag, so the next load reseeds the thresholds.
		PlayerPrefs.DeleteAll() ;

		// A fresh array is all zeros, so every character is locked; the next load re-unlocks slot
		// 0.
		playerUnloackStatus = new int[totalPlayer] ;

		highScore = 0 ;

		addPurchasedStatus = 0 ;

		playerOneStatus = 0 ;
        
        playerSecStatus = 0 ;
	
		isToughPurchased = 1 ;

		currentPlayerIndex = 0 ;


		SaveGameSettings() ;
	}
	
	
	
	
	internal static void LoadGameSettings()
	{
		highScore 				= 	PlayerPrefs.GetInt("High Score" , highScore);

		addPurchasedStatus 		= 	PlayerPrefs.GetInt("Add Purchased" , addPurchasedStatus);
		playerOneStatus 		= 	PlayerPrefs.GetInt("Character one" , playerOneStatus);
		playerSecStatus 		= 	PlayerPrefs.GetInt("Character Sec" , playerSecStatus);
		
		playerUnloackStatus 	= 	PlayerPrefsX.GetIntArray("Player Unloack Status" , 0 , totalPlayer);

		// A missing key reads as 0, so only the first load seeds thresholds: i=0 gives 50, i=1
		// gives 100, up to i=7 giving 400.
		if(PlayerPrefs.GetInt("ScoreArrayTest") == 0)
		{
			for(int i = 0 ; i < scoreReq.Length ; i ++)
				scoreReq[i] = 50 * i + 50 ;
			
			PlayerPrefs.SetInt("ScoreArrayTest" , 1) ;
			
			PlayerPrefsX.SetIntArray("Player Score Status" , scoreReq ) ;

		}

		scoreReq 				=        PlayerPrefsX.GetIntArray("Player Score Status") ;
		
		// Forced after every load so the default character stays available whatever was stored.
		playerUnloackStatus[0] 	= 		 1 ;
	}
	
	

	internal static void SaveGameSettings()
	{
		PlayerPrefs.SetInt("High Score" , highScore);

		PlayerPrefs.SetInt("Add Purchased" , addPurchasedStatus);
		PlayerPrefs.SetInt("Character one" , playerOneStatus);
		PlayerPrefs.SetInt("Character Sec" , playerSecStatus);
		
		PlayerPrefsX.SetIntArray("Player Unloack Status" , playerUnloackStatus) ;

		PlayerPrefsX.SetIntArray("Player Score Status" , scoreReq ) ;
		
	}
}
