using UnityEngine;

public class PluginPrefabScript : MonoBehaviour {

	//to access this script from any other script
	public static PluginPrefabScript instance;

	/// <summary>
	/// Only the first copy survives scene loads. Any later copy, such as one from loading its scene
	/// again, destroys itself.
	/// </summary>
	void Awake () {
	
		//if instance is null then this script is not present else remove this if present
		if(instance != null)
			Destroy (gameObject);
		else {
			//assign the instance to this script(singleton pattern)
			instance = this;

			//don't destroy this prefab so it can maintain all the prefabs appropriately
			DontDestroyOnLoad (gameObject);
		}
	}
}
