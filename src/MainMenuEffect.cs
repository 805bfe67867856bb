/*
 * Slides the upper part up and the lower part down by 5 units over 0.2 seconds when ShowEffect is
 * called.
 */
using UnityEngine;

public class MainMenuEffect : MonoBehaviour {

	public static MainMenuEffect instance ;
	
	public GameObject uperPart ;
	public GameObject lowerPart ;
	public TextMesh midPart ;

	Color tempColor ;

	void Awake()
	{
		instance = this ;
		
		tempColor = midPart.color ;
	}
	
	internal void ShowEffect()
	{
		// This sets iTween's global default, so later tweens without their own ease type also run
		// linearly.
		iTween.Defaults.easeType = iTween.EaseType.linear;
		
		iTween.MoveTo(uperPart , uperPart.transform.position + new Vector3 (0 , 5 , 0) , 0.2f); 
		
		iTween.MoveTo(lowerPart , lowerPart.transform.position + new Vector3 (0 , -5 , 0) , 0.2f); 
	}
}
