/*
 * Unlocks characters in order as the score reaches each threshold in Game.scoreReq, saving after
 * every change.
 */
using UnityEngine;

public class MissionScript : MonoBehaviour {

	public static MissionScript instance;
	public int missionScore = 750;
	
	public int comboHt = 12 ;

	void Awake()
	{
		instance = this ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// The score is parsed from GameManager's string. At most one slot unlocks per call: at index 1
	/// (threshold 100), a score of 160 unlocks slot 1 only, and slot 2 (150) waits for the next
	/// call.
	/// </summary>
	internal void CheckForMission()
	{
		int localScore = int.Parse(GameManager.instance.score);

		if (Game.currentUnloackIndex < Game.scoreReq.Length) {
				
			if (localScore >= Game.scoreReq [Game.currentUnloackIndex]) {
				Game.playerUnloackStatus [Game.currentUnloackIndex] = 1;
				Game.currentUnloackIndex++;
				Game.SaveGameSettings();
			}

		}

		return;
	
	}
	
	/// <summary>
	/// Counter 1 unlocks slot 3 and counter 2 unlocks slot 4. videoAddCounter is cleared only if
	/// that slot was still locked, and settings are saved either way.
	/// </summary>
	void PlayerUnlockWithAdd(int counter)
	{
		switch(counter)
		{
		case 1 :
			if(Game.playerUnloackStatus[3] == 0)
				{
				Game.playerUnloackStatus[3] = 1 ;
				
				Game.videoAddCounter = 0 ;
				}
			
			break ;
			
		case 2 :
				if(Game.playerUnloackStatus[4] == 0)
				{
						Game.playerUnloackStatus[4] = 1 ;
						
						Game.videoAddCounter = 0 ;
				}
	
				break ;
		}

		Game.SaveGameSettings();
	
	}
}
