using UnityEngine;

public class PlayerFallScript : MonoBehaviour {

	public float fallSpeed = 10.0f ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The player drops only during the one-second window FallPlayer opens.
		if(PlayerScript.instance.deathByFall)
		{
			transform.Translate(Vector3.down * Time.deltaTime * fallSpeed);
		}
	}
}
