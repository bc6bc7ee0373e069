/*
 * Uses the same pooled endless-road scheme as the game road generator, but with three active
 * blocks, no padding of the pool and no game-state or boundary checks, so it scrolls whenever the
 * player object moves forward.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadGeneratorTitle : MonoBehaviour
{
	
	Transform player;
	
	/// <summary>
	/// Needs at least three entries, since initialisation draws three distinct blocks without
	/// refilling the pool.
	/// </summary>
	public GameObject[] roadPrefabs;
	List<GameObject> roadInstanceList = new List<GameObject>();
	
	List<int> roadIdsOriginal = new List<int>();
	List<int> roadIdsForRandom = new List<int>();
	int[] roadIdsCurrent = new int[3]; 

	int numRoadsActive = 3; 

	bool roadMoved = false;
	float blockSize;
	float halfSize;
	float nextPositionZ;
	
	void Awake()
	{
		InitRoads();
	}
	
	void InitRoads()
	{
		GameObject tempGo;
		int numPrefab = roadPrefabs.Length;
		
		for (int i=0; i<numPrefab; i++)
		{
			tempGo = Instantiate(roadPrefabs[i]);
			tempGo.name = "Road_"+i;
			
			tempGo.SetActive(false);
			roadInstanceList.Add(tempGo);
			roadIdsOriginal.Add(i);
		}


		roadIdsForRandom.AddRange(roadIdsOriginal);
		
		GameObject roadInstanceZero = roadInstanceList[0];
		roadInstanceZero.SetActive(true);
		// Block length comes from the first instance's BoxCollider; with length 100 the three
		// blocks start at -100, 0 and 100.
		blockSize = roadInstanceZero.GetComponent<BoxCollider>().bounds.size.z;
		nextPositionZ = blockSize*(-1);
		halfSize = blockSize/2.0f;
		roadInstanceZero.SetActive(false);
		
		
		//活动背景数
		for (int i=0; i<numRoadsActive; i++)
		{
			int randomIndex = Random.Range(0, roadIdsForRandom.Count);
			int  roadIndex = roadIdsForRandom[randomIndex];
			roadIdsCurrent[i] = roadIndex;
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
		
		// Recycles when the player passes the middle block's position plus half a block length.
		if (player.transform.position.z >= (roadInstanceList[roadIdsCurrent[1]].transform.position.z + halfSize) && roadMoved == false)
		{
			roadMoved = true;
			
			SetNextRoad();
			
			roadMoved = false;
		}
	}
	
	void SetNextRoad()
	{
		
		int firstRoadId = roadIdsCurrent[0];
		
		// The retired block is returned before the draw; with exactly three prefabs it is the only
		// choice, so it moves straight to the front.
		roadIdsForRandom.Add(firstRoadId);

		roadInstanceList[firstRoadId].SetActive(false);
		
		roadIdsCurrent[0] = roadIdsCurrent[1];
		roadIdsCurrent[1] = roadIdsCurrent[2];
		
		int randomIndex = Random.Range(0, roadIdsForRandom.Count);
		int roadIndex = roadIdsForRandom[randomIndex];
		roadIdsCurrent[2] = roadIndex;
		
		roadIdsForRandom.Remove(roadIndex);

		roadInstanceList[roadIndex].transform.position = new Vector3(0, 0, nextPositionZ);
		roadInstanceList[roadIndex].SetActive(true);

		nextPositionZ += blockSize;
	}
}
