/*
 * Each frame turns this object's world x and z into map coordinates and passes them, with its y
 * rotation, to the MiniMapObjet in core. quatresj picks between two sets of offsets and divisors,
 * one per map.
 */
using UnityEngine;

public class minimap : MonoBehaviour {

    public MiniMapObjet core;

    private float posx;
    private float posy;

    private float tempx;
    private float tempy;

    public float valX;
    public float valY;

    public bool quatresj;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
        if(quatresj == false)
        {

            posx = transform.position.x;
            posy = transform.position.z;

            // Offset then divide: with the first set, world x -962.0859 gives 0 and world x
            // 920.7581 gives 1.
            tempx = posx + 962.0859f;
            tempy = posy + 753.813f;

            tempx = tempx / 1882.844f;
            tempy = tempy / 1664.1709f;

            valX = tempx;
            valY = tempy;

            core.posx = valX;
            core.posy = valY;

            core.voila = transform.eulerAngles.y;
        }

        if(quatresj == true)
        {
            posx = transform.position.x;
            posy = transform.position.z;

            tempx = posx + 183.124f;
            tempy = posy + 334.79f;

            tempx = tempx / 456.98398f;
            tempy = tempy / 667.50305f;

            valX = tempx;
            valY = tempy;

            core.posx = valX;
            core.posy = valY;

            core.voila = transform.eulerAngles.y;
        }
	}
}
