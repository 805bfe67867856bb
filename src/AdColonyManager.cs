using UnityEngine;

public class AdColonyManager : MonoBehaviour {

	public static AdColonyManager instance ;

	void Awake()
	{
		instance = this ;
	}

	// Asks the video network whether a video is ready.
	internal bool isAddAvailable()
	{
		return AdColony.IsVideoAvailable() ;
	}
}
