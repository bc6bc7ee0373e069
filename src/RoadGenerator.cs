/*
 * Streams an endless road along Z from a pool of pre-instantiated road blocks. Four blocks are
 * active at a time; when the player passes the middle of the second block, the rearmost block goes
 * back to the pool and a randomly drawn pooled block is placed after the frontmost. While playing,
 * it also ends the game when the player leaves the allowed X range or falls below the Y limit.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadGenerator : MonoBehaviour
{

	Transform player;
	
	public List<GameObject> roadPrefabs;
	List<GameObject> roadInstanceList = new List<GameObject>();
	
	List<int> roadIdsOriginal = new List<int>(); //原始存放背景列表
	/// <summary>
	/// Indices into roadInstanceList of blocks that are currently inactive and can be drawn next.
	/// </summary>
	List<int> roadIdsForRandom = new List<int>(); //可随机出现的背景列表
	/// <summary>
	/// Indices of the active blocks, ordered from rear (slot 0) to front (slot 3).
	/// </summary>
	int[] roadIdsCurrent = new int[4]; //当前出现的背景列表

	int numRoadsActive = 4; //活动背景数
	int minRoads = 9; //最少背景数
	float blockSize = 100.0f;

	bool roadMoved = false; //背景是否运动条件
	
	float maxPositionX = 8f; //玩家x轴的最大限制
	float minPositionX = -8f; //玩家x轴的最小限制
    float minPositionY = -5f; //玩家y轴的最小限制

	float halfSize; //节点半宽度
	float nextPositionZ; //下一节点Z的位置

	void Awake()
	{
		InitRoads();
	}
	
	void InitRoads()
	{
		GameObject tempGo;
		
		for (int i=0; i<roadPrefabs.Count; i++)
		{
			tempGo = Instantiate(roadPrefabs[i]);
			tempGo.name = "Road_"+roadInstanceList.Count.ToString();
			
			tempGo.SetActive(false);
			roadInstanceList.Add(tempGo);
			roadIdsOriginal.Add(roadInstanceList.Count - 1);
		}

		if (roadInstanceList.Count < minRoads)
		{
			int minInstantiateRoads = minRoads - roadInstanceList.Count;
			
			// Pads the pool with copies of the first prefab; the loop runs minInstantiateRoads + 1
			// times, so 3 prefabs give 6 + 1 = 7 copies and 10 instances in all.
			for (int i=0; i <= minInstantiateRoads; i++)
			{
				tempGo = Instantiate(roadPrefabs[0]);
				tempGo.name = "Road_"+roadInstanceList.Count.ToString();
				
				tempGo.SetActive(false);
				roadInstanceList.Add(tempGo);
				roadIdsOriginal.Add(roadInstanceList.Count - 1);
			}
		}
		
		roadIdsForRandom.AddRange(roadIdsOriginal); 

		// add road_0
		GameObject roadInstanceZero = roadInstanceList[0];
		roadInstanceZero.SetActive(true);
		// Block length is read from road 0's BoxCollider while it is briefly active; every block
		// is placed using this one length.
		blockSize = roadInstanceZero.GetComponent<BoxCollider>().bounds.size.z;
		roadInstanceZero.SetActive(false);


		// start road position
		nextPositionZ = blockSize*(-1);
		// The first block starts one length behind the origin, so with length 100 the four blocks
		// sit at -100, 0, 100 and 200 and nextPositionZ ends at 300.
		halfSize = blockSize/2.0f;

		for (int i=0; i<numRoadsActive; i++)
		{
			
		
			int randomIndex = Random.Range(0, roadIdsForRandom.Count);
		
			int roadIndex = roadIdsForRandom[randomIndex];
			roadIdsCurrent[i] = roadIndex;
			// Removing the drawn index from the pool keeps the four active blocks distinct.
			roadIdsForRandom.Remove(roadIndex);
	
			roadInstanceList[roadIndex].transform.position = new Vector3(0, 0, nextPositionZ);
			roadInstanceList[roadIndex].SetActive(true);
	
			nextPositionZ += blockSize;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (GameController.instance.gameState == GameController.GameState.Playing)
		{
			// move road_0 to top
			if (player.transform.position.z >= (roadInstanceList[roadIdsCurrent[1]].transform.position.z + halfSize) && roadMoved == false)
			{
				// Reached once the player's Z passes the second block's position plus half a
				// length; e.g. that block at 0 with length 100 triggers at 50.
				roadMoved = true;
				
				SetNextRoad();
				
				roadMoved = false;
			}

            //en caso de choque contra las paredes
            if (player.transform.position.x < minPositionX || 
                player.transform.position.x > maxPositionX || 
                player.transform.position.y < minPositionY)
			{
				// Leaving the allowed area also switches gameState away from Playing, so this
				// branch runs once per run.
				PlayerSoundManager.instance.Pause();

				SoundManager.instance.PlayClipCrash();
								
				GameController.instance.gameState = GameController.GameState.GameOver;

				ScoreManager.instance.SetGameOver();
			}			

		}
	}
	
	void SetNextRoad()
	{
		//desactiva la primera casilla de la pista mientras se produce la siguiente
		int firstRoadId = roadIdsCurrent[0];
						
		// The retired block is returned to the pool before the draw, so it can be picked again
		// right away.
		roadIdsForRandom.Add(firstRoadId);
				
		roadInstanceList[firstRoadId].SetActive(false);
		
				
		// Shifts the active window one slot toward the rear, freeing slot 3 for the new front
		// block.
		roadIdsCurrent[0] = roadIdsCurrent[1];
		roadIdsCurrent[1] = roadIdsCurrent[2];
		roadIdsCurrent[2] = roadIdsCurrent[3];
		
		int randomIndex = Random.Range(0, roadIdsForRandom.Count);
		int roadIndex = roadIdsForRandom[randomIndex];
		roadIdsCurrent[3] = roadIndex;
		
		roadIdsForRandom.Remove(roadIndex);	

		roadInstanceList[roadIndex].transform.position = new Vector3(0, 0, nextPositionZ);
		roadInstanceList[roadIndex].SetActive(true);

		nextPositionZ += blockSize;
	}
}
