/*
 * Destroys its own object once more than clockFin seconds, five by default, have passed.
 */
using UnityEngine;

public class destruction : MonoBehaviour {

    private float clock;
    public float clockFin = 5;
	
	void Start ()
	{

	}
	
	
	void Update () 
	{
		clock += Time.deltaTime;

		if(clock > clockFin)
		{
			Destroy(gameObject);
		}
	}
}
