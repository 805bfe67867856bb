/*
 * Holds two prefab references, reachable through a static instance set in Awake.
 */
using UnityEngine;

public class GamePrefabs : MonoBehaviour {

	public static GamePrefabs instance;
	public GameObject plankDestPfx;
	public GameObject perfectHitPfx;
	
	void Awake()
	{
		instance = this;
	}
	
}
