/*
 * Moves forward 50 units per second in local space. On the owner's client, touching a collider
 * named barrier, "Terrain (1)", tour or maisonA spawns a networked "explode" at its pose and
 * removes the projectile over the network.
 */
using UnityEngine;

public class projectile : MonoBehaviour {
	
	
	void Update () 
	{
		
		transform.Translate (Vector3.forward * Time.deltaTime * 50);
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Only the owner's copy acts; the network removal takes the other clients' copies.
		if(GetComponent<PhotonView>().isMine == false)
		{
			return;
		}

		// Names must match exactly, so an object named with a "(Clone)" suffix is not caught.
		if(other.gameObject.name == "barrier")
		{
			PhotonNetwork.Instantiate("explode", this.transform.position, this.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
		
		if(other.gameObject.name == "Terrain (1)")
		{
			PhotonNetwork.Instantiate("explode", this.transform.position, this.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
		
		if(other.gameObject.name == "tour")
		{
			PhotonNetwork.Instantiate("explode", this.transform.position, this.transform.rotation, 0);
			PhotonNetwork.Destroy (gameObject);
		}
		
		if(other.gameObject.name == "maisonA")
		{
			PhotonNetwork.Instantiate("explode", this.transform.position, this.transform.rotation, 0);
			PhotonNetwork.Destroy(gameObject);
		}
	}
}
