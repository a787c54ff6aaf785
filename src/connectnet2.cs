/*
 * Connects to Photon, joins or creates the hidden room rooms, and on joining spawns two networked
 * objects: playerPrefabName at this object's pose and playerPrefabName2 at a fixed point 1.31
 * above the origin.
 */
using UnityEngine;

public class connectnet2 : MonoBehaviour
{
	public string rooms = "fpsmulti2";
	public string playerPrefabName = "fpsjou";
	public string playerPrefabName2 = "fpsjou2";

	void Start ()
	{
		PhotonNetwork.ConnectUsingSettings("v.3.3.2");
	}

	void OnConnectedToMaster()
	{
		RoomOptions ro = new RoomOptions ();
		ro.IsVisible = false;
		ro.MaxPlayers = 20;
		PhotonNetwork.JoinOrCreateRoom (rooms, ro, TypedLobby.Default);
		Debug.Log ("OK");
	}
	void OnJoinedRoom()
	{
		PhotonNetwork.Instantiate(playerPrefabName, this.transform.position, this.transform.rotation, 0);
		PhotonNetwork.Instantiate(playerPrefabName2, new Vector3(0 ,1.31f ,0), this.transform.rotation, 0);
	}
}
