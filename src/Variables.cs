/*
 * Static strings for an analytics key and for store and share links.
 */
using UnityEngine;

public class Variables : MonoBehaviour {

	public static string flurryID = "YOUR_FLURRY_API_KEY" ;
	
	public static string appStoreLink = "https://play.google.com/store/apps/details?id=com.example.games.climber" ;
	
	public static string appShareLink = "https://play.google.com/store/apps/details?id=com.example.games.climber" ;
}
