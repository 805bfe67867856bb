/*
 * Drives one platform. While visible and not yet hit, it slides sideways at speed, reverses when
 * it touches a wall, and snaps to the origin if it drifts past ±500. RopeRayCastScript calls
 * PlatformFound when the arrow lands on it. That call freezes the platform, sends the player up,
 * spawns the next platform, checks unlocks and adds score. When it leaves view it destroys itself,
 * but only if it has been on screen before.
 */
using UnityEngine;

public class PlatformScript : MonoBehaviour {

	public static PlatformScript instance ;
	Transform myTransform ;

	public float speed = 5.0f ;
	float tempSpeed = 2.0f ;
	int dir = 1 ;
	
	public bool hit ;
	
	GameObject platformImage ;
	
	
	Vector3 temp ;

	Vector3 targetVector ;

	internal string Plank_name;

	RaycastHit hitWithWall ;

	Vector3 rayCastDir ;

	bool inScene ;

	void Awake()
	{
		instance = this ;
		myTransform = transform ;
		
		platformImage = transform.GetChild(0).gameObject ;
		
		
		targetVector = new Vector3 (tempSpeed , myTransform.position.y , myTransform.position.z);
	}
	
	// Use this for initialization
	void Start () {
	
		Plank_name = name;

		if(GameManager.instance.RandomAi)
		{
			// Gives speed 5 to 7, except that platforms spawned while the score is below 5 keep
			// speed 5.
			speed = UnityEngine.Random.Range(5 , 8);
			
			if (int.Parse(GameManager.instance.score) < 5) {
					speed = 5 ;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Game.gameState == Game.GameState.Start)
			return ;

		// Platforms spawned above the view stay still until they are visible.
		if(!platformImage.renderer.isVisible)
			return ;
		
		if(!hit)
		{
			myTransform.Translate(Vector3.left * Time.deltaTime * speed * dir) ;
			
			if(transform.position.x > 3.0f)
			{
				if(transform.position.x > 500)
					transform.position = Vector3.zero ;
			}
			
			
			if(transform.position.x < -3.0f)
			{
				if(transform.position.x < -500)
					transform.position = Vector3.zero ;
			}
		}
		

		if(RopeScript.instacne.arrowTioPos.position.y >= transform.position.y)
		{
			
			if(transform.position.x == 0)
				dir *= -1 ;
		}
	}
	
	
	 void OnTriggerEnter(Collider other)
	{
		if(other.collider.CompareTag("Arrow"))
		{
		} 
		
		if(other.collider.CompareTag("MyPlayer"))
		{
		}
		

		if(other.collider.CompareTag("Walls"))
		{
			dir *= -1 ;
			tempSpeed *= -1 ;
			
			targetVector.x = tempSpeed ;
		}
	}
	
	
	internal void PlatformFound(Transform other , bool perfect)
	{
		
		// Setting hit stops the sideways sliding in Update for good.
		hit = true ;
		
		PlayerScript.instance.updateTarget(other.position);
		
		
		PlatformManager.instance.GenerateObstacle();
		
		
		MissionScript.instance.CheckForMission();
		
		if(perfect)
		{
			// A perfect landing adds the bonus already doubled by RopeRayCastScript; any other
			// landing adds 1.
			GameManager.instance.UpdateScore(GameManager.instance.perfectHitCount);
		}else
		{	
			GameManager.instance.UpdateScore("1");
		}
	}
	
	
	void OnBecameVisible ()
	{
		// Set on first appearance so OnBecameInvisible removes only platforms that have actually
		// been shown.
		passed = true ;
	}
	
	bool passed ;
	
	void OnBecameInvisible () {
		
		if(!passed)
			return ;
			
		Destroy (gameObject);
	}
}
