/*
 * Lets only the owning client press t or joystick button 7 to replace this networked object with
 * playerPrefabName at the same position and rotation, then remove it over the network.
 */
using UnityEngine;

public class bombeee : MonoBehaviour {


	public bool moi;
    public string playerPrefabName;
	
	void Start () 
	{
		moi = false;
		
		PhotonView photonview = GetComponent<PhotonView>();
		
		if(photonview.isMine == true)
		{
			moi = true;
		}
		
		if(photonview.isMine == false)
		{
			moi = false;
		}
	}
	
	void Update () 
	{	
		if(moi == true)//si le joueur est un joueur
		{
			if(Input.GetKeyDown("t") || Input.GetKeyDown("joystick button 7"))
			{
				PhotonNetwork.Instantiate(playerPrefabName, this.transform.position, this.transform.rotation, 0);
				PhotonNetwork.Destroy(gameObject);
			}
		}
	}
}
