/*
 * Every temp seconds spawns SpawnPrefab at a random x and z between the two marker objects, at
 * SpawnMin's height.
 */
using UnityEngine;
using System;


public class MASTERivo : MonoBehaviour {

	public GameObject SpawnMin;
	public GameObject SpawnMax;
	public Transform SpawnPrefab;
	
	private float clock;
    public float temp = 7;

	void Start () 
	{
		
	}

	void Update () 
	{
        clock += Time.deltaTime;

        if(clock > temp)
        {
            // clock resets to zero rather than subtracting temp, so leftover time is dropped.
            clock = 0;

            Instantiate(SpawnPrefab, new Vector3(UnityEngine.Random.Range(SpawnMin.transform.position.x, SpawnMax.transform.position.x), SpawnMin.transform.position.y, UnityEngine.Random.Range(SpawnMin.transform.position.z, SpawnMax.transform.position.z)), Quaternion.identity);
        }
	}
}
