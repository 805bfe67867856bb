/*
 * While the rope extends, casts a 3-unit ray up from the rope tip each frame and acts only on hits
 * closer than 0.5. Landing on a platform stops extension and stores the plank (the collider's
 * root) in GameManager along with its "RopeStoper" and "Perfect Point" positions. It then moves
 * the arrow tip there and passes control to PlatformScript.PlatformFound. Hitting "UpWall" ends
 * the game, and so does the tip leaving the camera view.
 */
using UnityEngine;

public class RopeRayCastScript : MonoBehaviour {

	RaycastHit  hit ;
	

	bool perfectHit ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Debug.DrawLine(transform.position  , transform.position +  new Vector3 (0 , 3 , 0) , Color.green);
	
		if(!InputScript.instance.extendRope)
			return ;
		
		if(Game.gameState == Game.GameState.GameOver)
			return ;
		

		
		if(Physics.Raycast(transform.position , Vector3.up , out hit , 3))
		{
			
			if(hit.distance < 0.5f)
			{
				// Plain, perfect-zone and broken platforms all count as a landing.
				if(hit.collider.CompareTag("Platform") || hit.collider.CompareTag("Perfect") || hit.collider.CompareTag("BrockenPlatform"))
				{
					InputScript.instance.extendRope = false ;

					Transform plank = hit.collider.transform.root;
					GameManager.instance.currentPlank = plank;

					GameManager.instance.ropeStoper = plank.FindChild("RopeStoper").position ;
					GameManager.instance.ropeEndPoint = plank.FindChild("Perfect Point").position;
					
					// ext lets RopeScript keep growing the rope until the tip reaches
					// ropeEndPoint.
					RopeScript.instacne.ext = true ; 
					
					// Zeroing x keeps the arrow tip on the centre line, whatever the plank's
					// sideways position.
					GameManager.instance.ropeStoper.x = 0 ;
					
					RopeScript.instacne.arrowTip.position = GameManager.instance.ropeStoper ;

					if(hit.collider.CompareTag("Perfect"))
					{
							perfectHit = true ;

							
							SoundFxManager.instance.perfectHitSound.Play();

							// The bonus is a string that doubles on each consecutive perfect: "1"
							// becomes "2", so the first perfect scores 2 and the next 4. Any
							// ordinary landing resets it to "1" and the combo to 0.
							int tempScoreHolder = int.Parse(GameManager.instance.perfectHitCount);

							tempScoreHolder *= 2 ;

							GameManager.instance.perfectHitCount = tempScoreHolder.ToString();
							
							
							GameManager.instance.comboCount ++ ;
							
							Instantiate(GamePrefabs.instance.perfectHitPfx , plank.position , Quaternion.identity);
					}else
					{	
						GameManager.instance.perfectHitCount = "1";		
						GameManager.instance.comboCount = 0 ;
						perfectHit = false ;
					}
							
					plank.GetComponent<PlatformScript>().PlatformFound (plank , perfectHit);
					

					if(!PlayerScript.instance.firstHit)
					{
						PlayerScript.instance.firstHit = true ;
					}
				}
				
				
				if(hit.collider.CompareTag("UpWall"))
				{
					InputScript.instance.extendRope = false ;
					
					
					GameManager.instance.GameIsOver();
				
				}
				
				
				
					
			}
		}
	}
	

	
	void TestCode()
	{
		RopeScript.instacne.ext = false ;
	}
		
  
	void OnBecameInvisible()
    {
		InputScript.instance.extendRope = false ;
		
		
		if(!PlayerScript.instance.platfromBreak)
			PlayerScript.instance.playerImage[Game.currentPlayerIndex].PlayAnim(2);

		GameManager.instance.GameIsOver();
    }
}
