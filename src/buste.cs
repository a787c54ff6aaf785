/*
 * Rotates the object around its local z axis at tourner degrees per second.
 */
using UnityEngine;

public class buste : MonoBehaviour {


	
	public float tourner = 40;
	
	void Update () 
	{
		transform.Rotate (Vector3.forward * tourner * Time.deltaTime);
	}
}
