/*
 * When a collider tagged recharge enters and Owner's PhotonView is mine, adds 20 to Owner's balles
 * and destroys the pickup.
 */
using UnityEngine;

public class trigA : MonoBehaviour {
	public GameObject Owner;
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter(Collider other ){

		if( other.gameObject.tag == "recharge" ){

			PhotonView recupereUser = Owner.GetComponent<PhotonView>();
	        if (recupereUser.isMine)
	        {
	        	Owner.GetComponent<WeaponController>().balles+=20;
				Destroy(other.gameObject);
			}
		}
	}
}
