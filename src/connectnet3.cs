/*
 * Connects to Photon, joins or creates a hidden room with maxplayer slots, and on joining spawns
 * playerPrefabName over the network. With pasaleatoire true it spawns at this object's pose;
 * otherwise at a random x and z between n1 and n2, at n1's height. joueurInstance becomes true
 * after either spawn.
 */
using UnityEngine;
using System;

public class connectnet3 : MonoBehaviour
{
	public GameObject n1;
	public GameObject n2;

	public bool pasaleatoire;
	public bool joueurInstance;

	public string rooms = "fpsmulti2";
	public string playerPrefabName = "fpsjou";

	public byte maxplayer = 20;

	void Start ()
	{
		joueurInstance = false;
		PhotonNetwork.ConnectUsingSettings("v.3.3.2");
	}

	void OnConnectedToMaster()
	{
		RoomOptions ro = new RoomOptions ();
		ro.IsVisible = false;
		ro.MaxPlayers = maxplayer;
		PhotonNetwork.JoinOrCreateRoom (rooms, ro, TypedLobby.Default);
		Debug.Log ("OK");
	}
	void OnJoinedRoom()
	{
		if (pasaleatoire == true)
		{
			PhotonNetwork.Instantiate(playerPrefabName, transform.position, transform.rotation, 0);
			
			joueurInstance = true;
		}

		if (pasaleatoire == false)
		{
			PhotonNetwork.Instantiate(playerPrefabName, new Vector3(UnityEngine.Random.Range(n1.transform.position.x, n2.transform.position.x), n1.transform.position.y, UnityEngine.Random.Range(n1.transform.position.z, n2.transform.position.z)), transform.rotation, 0);
			
			joueurInstance = true;
		}
	}

	/// <summary>
	/// Tries a second room name, rooms followed by "vdeuxvalue", with the same options.
	/// </summary>
	void OnPhotonRandomJoinFailed(){
		RoomOptions ro = new RoomOptions ();
		ro.IsVisible = false;
		ro.MaxPlayers = maxplayer;
		PhotonNetwork.JoinOrCreateRoom (rooms + "vdeuxvalue", ro, TypedLobby.Default);
		Debug.Log ("OK");
	}
}
