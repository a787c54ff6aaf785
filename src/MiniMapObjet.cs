/*
 * Places a minimap marker from the coordinates posx and posy that minimap writes, scaling and
 * offsetting them into local space, and turns it by voila.
 */
using UnityEngine;

public class MiniMapObjet : MonoBehaviour {

    public float posx;
    public float posy;

    public float posFinX;
    public float posFinY;

    public float voila;

	void Start () 
	{
		
	}
	
	void Update () 
	{
        posFinX = posx * (0.995f);
        posFinY = posy * (0.954f);

        posFinX = posFinX - 0.482f;
        posFinY = posFinY - 0.471f;

        transform.localPosition = new Vector3(posFinX, posFinY, transform.localPosition.z);

        // voila of 0 gives a z rotation of -90.
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, -(voila + 90));
	}
}
