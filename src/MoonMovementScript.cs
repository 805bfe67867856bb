using UnityEngine;

public class MoonMovementScript : MonoBehaviour {

	Transform myTransform ;
	
	
	public float speed = 1.0f ;
	
	// Use this for initialization
	void Start () {
		myTransform = transform ;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Drifts only while the player is climbing, in step with the background.
		if(BackgroundMovementScript.instance.startBgMovement)
		{
			myTransform.Translate(Vector3.down * Time.deltaTime * speed , Space.Self);
		}
	}
}
