/*
 * Spawns platforms in a vertical column. Start places one a gap above the scene's "Platform"
 * object and then three more. Each later GenerateObstacle call, made when a platform is reached,
 * stacks another platform a gap above the last. With RandomAi the gap is 4 to 7 and the prefab is
 * one of the first five. Otherwise prefab 0 is used until the score exceeds BrokenPlatformScore,
 * after which any prefab can appear.
 */
using UnityEngine;

public class PlatformManager : MonoBehaviour {

	public static PlatformManager instance ;

	public GameObject[] pillerObject ;
	
	Vector3 tempXOffest ;
	
	Vector3 lastObstaclePos ;

	public float gap = 6.0f ;
	
	void Awake()
	{
		instance = this ;
	}
	
	// Use this for initialization
	void Start () {
		
		if(GameManager.instance.RandomAi)
		{
			gap = 5.0f ;
		}
		
		lastObstaclePos = GameObject.Find ("Platform").transform.position ;
		
		// Random.Range with ints excludes the upper bound, so this picks prefab 0 to 4.
		GameObject obstacle = (GameObject)Instantiate(pillerObject[UnityEngine.Random.Range(0 , 5)]  , lastObstaclePos  + new Vector3 (0, gap , 0), Quaternion.identity) ;
		
		lastObstaclePos = obstacle.transform.position ;
		
		
		GenerateObstacle();
		GenerateObstacle();
		GenerateObstacle();

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	internal void GenerateObstacle()
	{
		int random = 0 ;
		
		if(GameManager.instance.RandomAi)
		{
			gap = UnityEngine.Random.Range(4 , 8);
			
			random = UnityEngine.Random.Range(0 , 5);
			
		}
		
		if(int.Parse(GameManager.instance.score) > GameManager.instance.BrokenPlatformScore)
		{
			random = UnityEngine.Random.Range(0 , pillerObject.Length);
		}
		
		// Pins every new platform to x = 0, even if the starting "Platform" object was off-centre.
		lastObstaclePos.x = 0 ;
		
		tempXOffest = lastObstaclePos + new Vector3(0 , gap , 0);
		
		GameObject obstacle = (GameObject)Instantiate(pillerObject[random] , tempXOffest ,Quaternion.identity);
		
		lastObstaclePos = obstacle.transform.position ;
		
	
	}
	
	
	internal void DestroyPiller()
	{
		if(int.Parse(GameManager.instance.score) <= 1)
			return ;

		
	}
}
