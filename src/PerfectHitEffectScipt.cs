/*
 * Floating popup that shows "+" and the current perfect-hit bonus with its X scale mirrored. It
 * drifts upward at speed each frame and destroys itself after one second.
 */
using UnityEngine;

public class PerfectHitEffectScipt : MonoBehaviour {

	
	Transform myTransform ;
	TextMesh perfectHit ;
	
	public float speed = 1.0f ;

	
	void Awake()
	{
		perfectHit = GetComponent<TextMesh>() ;
		
		myTransform = transform ;
		
		
		myTransform.localScale = new Vector3 (-1 * myTransform.localScale.x , myTransform.localScale.y , myTransform.localScale.z);
		
		
		Destroy (gameObject ,1 );
		
		perfectHit.text = "+" + GameManager.instance.perfectHitCount ;


		if (BackgroundMovementScript.instance.oddtextureCounter >= 1) {		
		}
		
	}
	
	// Update is called once per frame
	void Update () {

		myTransform.Translate(Vector3.up * Time.deltaTime * speed);
	}
}
