/*
 * Connects to Photon and joins or creates a hidden room of up to 20 players named rooms, then
 * shows a team picker in the GUI. Picking red or blue spawns that team's prefab at its own spawn
 * point over the network and sets mort to false, which hides the picker. Until the room is joined
 * the GUI shows "Attendez ..." instead.
 */
using UnityEngine;
using System.Collections;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;

public class connectnet : MonoBehaviour
{
	public Transform spawnpoint;
	public Transform spawnpoint2;
	public bool joinroomyou;
	public string rooms = "fpsmulti";
	public string playerPrefabName = "fpsjou";
	public string playerPrefabNameRouge = "fpsjourouge";
	public string playerPrefabNameBleu = "fpsjoubleu";

	public string equipe = string.Empty;

	public bool mort = true;

	void Start ()
	{
		// The string passed is the game version; Photon only groups clients that use the same one.
		PhotonNetwork.ConnectUsingSettings("v.3.3.2");
	}

	void OnConnectedToMaster()
	{
		RoomOptions ro = new RoomOptions ();
		// A hidden room can't be found by a random join, only by this exact name.
		ro.IsVisible = false;
		ro.MaxPlayers = 20;
		PhotonNetwork.JoinOrCreateRoom (rooms, ro, TypedLobby.Default);
		Debug.Log ("OK");
	}
	void OnJoinedRoom()
	{
		joinroomyou = true;
	}

	void OnGUI()
	{
		if(mort == true)
		{
			if(joinroomyou == true)
			{
				if(equipe == string.Empty)
				{

					GUI.Box(new Rect((Screen.width / 2) - 125, (Screen.height / 2) - 50, 250, 75), "Choisissez votre équipe");

					if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) - 15, 75, 30), "Rouge")) 
					{
						equipe = "rouge";
						mort = false;

						PhotonNetwork.Instantiate(playerPrefabNameRouge, spawnpoint.position, spawnpoint.rotation, 0);
					}
					
					if (GUI.Button(new Rect((Screen.width / 2) + 25, (Screen.height / 2) - 15, 75, 30), "Bleu")) 
					{
						equipe = "bleu";
						mort = false;

						PhotonNetwork.Instantiate(playerPrefabNameBleu, spawnpoint2.position, spawnpoint2.rotation, 0);
					}
				}
			}
			else
			{
				GUI.Box(new Rect((Screen.width / 2) - 125, (Screen.height / 2) - 50, 250, 75), "Attendez ...");
			}
		}
	}
}
