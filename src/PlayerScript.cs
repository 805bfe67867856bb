/*
 * Moves the player up the platform column and handles reaching, breaking and falling.
 * updateTarget, called from PlatformScript.PlatformFound, starts a climb toward the hit plank.
 * Update moves toward it each frame, and once the player's y reaches GameManager.currentPlank,
 * ResetLineRender re-arms the bow and rope. On a broken plank, ResetLineRender also schedules
 * CheckPlayerPos after PlayerStayTime. If the player is still standing there by then,
 * ForBrokenPlatform hides the plank, spawns debris and, 0.2 seconds later, sets deathByFall for
 * one second, which PlayerFallScript uses to drop its object.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public static PlayerScript instance ;

	Transform myTransform ;

	public GameObject bowImage ;

	Vector3 target ;

	public bool startMovement ;

	Vector3 temp ;

	public PackedSprite[] playerImage ;

	public GameObject eye1 ;
	public GameObject eye2 ;

	Vector3 tempAdd ;

	internal bool firstHit ;
	internal bool deathByFall ;
	internal bool platfromBreak ;
	internal bool gameOverBreakPlat ;
	internal bool reached ;

	public float speed = 5.0f ;

	void Awake()
	{
		instance = this ;

		Application.targetFrameRate = 60 ;
	}

	// Use this for initialization
	void Start () {

		// Parenting the camera to the player makes the view follow the climb.
		Camera.main.transform.parent = transform ;

		myTransform = transform ;

		temp.x = 0 ;
		temp.z = 0 ;

		for(int i = 0 ; i < playerImage.Length ; i ++)
			playerImage[i].gameObject.SetActive(false);

		// Only the selected character's sprite is shown; Game.currentPlayerIndex must be within
		// playerImage.
		playerImage[Game.currentPlayerIndex].gameObject.SetActive(true);
	}

	// Update is called once per frame
	void Update () {

		if(Game.gameState == Game.GameState.AutoMode)
		{
			// In auto mode the rope is grown every frame the player is within 0.3 of y = 0.
			if(myTransform.position.y >= -0.3f && myTransform.position.y <= 0.3f)
				InputScript.instance.ShotRope();
		}

		if(Game.gameState == Game.GameState.GameOver)
			return ;

		if(!startMovement)
			return ;

		myTransform.position = Vector3.MoveTowards(myTransform.position , target , speed * Time.deltaTime);

		// Only the y from MoveTowards is kept; temp pins x and z to 0.
		temp.y = myTransform.position.y ;

		myTransform.position = temp ;

		if(GameManager.instance.currentPlank == null)
			return ;

		// The reached flag keeps ResetLineRender from firing again on later frames.
		if(myTransform.position.y >= GameManager.instance.currentPlank.position.y && !reached)
		{
			ResetLineRender();

			reached = true ;
		}
	}


	internal void updateTarget(Vector3 pos)
	{
		bowImage.SetActive(false);

		startMovement = true ;

		BackgroundMovementScript.instance.startBgMovement = true ;

		// The target is centred because the plank may be mid-slide.
		pos.x = 0 ;

		target = pos ;

		instance.playerImage[Game.currentPlayerIndex].PlayAnim(3);

		// Leaving a plank cancels any pending broken-platform check.
		CancelInvoke("CheckPlayerPos");
	}


	internal void ResetLineRender()
	{
		if(GameManager.instance.currentPlank.CompareTag("BrockenPlatform"))
			GameManager.instance.currentPlank.FindChild("Floor").GetComponent<PackedSprite>().PlayAnim(0);

		SoundFxManager.instance.playerReached.Play();

		playerImage[Game.currentPlayerIndex].PlayAnim(0);

		bowImage.SetActive(true);

		BackgroundMovementScript.instance.startBgMovement = false ;

		startMovement = false ;

		RopeScript.instacne.ResetPosition(target);

		if(GameManager.instance.currentPlank.CompareTag("BrockenPlatform"))
			Invoke("CheckPlayerPos" , GameManager.instance.PlayerStayTime);
	}


	internal void StopBrokenPlatformTimer()
	{
		CancelInvoke("CheckPlayerPos");
	}


	void CheckPlayerPos()
	{
		if(Game.gameState == Game.GameState.GameOver)
			return ;

		// MoveTowards stops exactly on the target, whose y is the plank's, so equality means the
		// player never left this plank.
		if(transform.position.y == GameManager.instance.currentPlank.position.y)
		{
			gameOverBreakPlat = true ;

			ForBrokenPlatform();

			GameManager.instance.GameIsOver();
		}
	}


	internal void ForBrokenPlatform()
	{
		platfromBreak = true ;

		gameOverBreakPlat = false ;

		SoundFxManager.instance.platformBreack.Play();

		GameManager.instance.currentPlank.gameObject.SetActive(false);

		// The plank vanishes first and the fall starts 0.2 seconds later.
		Invoke("FallPlayer" , 0.2f);

		Instantiate(GamePrefabs.instance.plankDestPfx , GameManager.instance.currentPlank.position , Quaternion.identity);
	}


	void FallPlayer()
	{
		deathByFall = true ;

		Invoke("resetFallBool" , 1);
	}


	void resetFallBool()
	{
		deathByFall = false ;
	}
}
