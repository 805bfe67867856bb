/*
 * Grows the rope by stretching ropeCol on Y each frame. It grows while InputScript.extendRope is
 * set, or after a landing (ext) until the arrow tip reaches GameManager.ropeEndPoint.
 * ResetPosition restores the default scale, the starting speed and a position at the bow. After
 * game over the rope flies upward at 50 units per second.
 */
using UnityEngine;

public class RopeScript : MonoBehaviour {

	public static RopeScript instacne ;
	
	Transform myTransform ;
	
	Vector3 temp ;
	
	float tempSpeed ;
	
	Vector3 tempPos ;
	
	public float speed = 5.0f ;
	
	public Transform ropeCol ;
	public Transform arrowTip ;
	public Transform arrowTioPos ;
	
	
	internal bool ext ;
	
	void Awake()
	{
		instacne = this ;
	}

	// Use this for initialization
	void Start () {
		// Keeps the inspector speed so ResetPosition can undo the acceleration.
		tempSpeed = speed ;
		myTransform = transform ;
	}
	
	Vector3 tempTarget ;

	// Update is called once per frame
	void Update () {
	
		if(Game.gameState == Game.GameState.GameOver)
		{
			transform.Translate(Vector3.up * Time.deltaTime * 50);
			
			return ;
		}
	
	
		if(InputScript.instance.extendRope)
		{
			ShotRope();
		}
		
		if(ext)
		{
			if(arrowTioPos.position.y < GameManager.instance.ropeEndPoint.y)
			{
				ShotRope();
			}
			
		}
	}
	
	
	internal void ShotRope()
	{
		
		// Speed rises per call, not per second: at 60 frames per second it climbs by 6 for every
		// second of extension.
		speed += 0.1f ;
		
		ropeCol.localScale += new Vector3(0 , speed * Time.deltaTime , 0 );
		
		// The arrow tip follows the rope end only while extending; after a landing it stays on the
		// plank's stopper.
		if(InputScript.instance.extendRope)
			arrowTip.position = arrowTioPos.position ;

					
		temp.y = myTransform.position.y ;
		temp.z = myTransform.position.z ;
		
		// temp.x is never set, so this pins the rope to x = 0.
		myTransform.position = temp ;
		
		
	}
	
	
	internal void ResetPosition(Vector3 pos)
	{
		ropeCol.localScale = new Vector3(2.55f , 1.4f , 1);
		
		arrowTip.position = arrowTioPos.position ;
		
		
		transform.position = PlayerScript.instance.bowImage.transform.position ;
		
		
		speed = tempSpeed ;
	}
	
	
	void OnTriggerEnter(Collider other)
	{
	}
	
}
