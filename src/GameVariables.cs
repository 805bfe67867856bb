/*
 * Holds two static tuning values: ball speed and points per coin.
 */
using UnityEngine;

public class GameVariables : MonoBehaviour {

	public static float ballSpeed = 2.0f ;
	
	public static int coinPoint = 10 ;
}
