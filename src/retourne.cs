/*
 * Returns to TargetLevel when Escape or joystick button 2 is released. With photon set, it first
 * disconnects from Photon and loads only after the connection is down.
 */
using UnityEngine;
using System.Collections;

public class retourne : MonoBehaviour {
	
	public bool photon;
	public string TargetLevel = "acceuil";
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (photon == true)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				SwitchLevel(TargetLevel);
			}
			if (Input.GetKeyUp ("joystick button 2"))
			{
				SwitchLevel (TargetLevel);
			}
		}else{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				Application.LoadLevel(TargetLevel);
			}
			if (Input.GetKeyUp ("joystick button 2"))
			{
				Application.LoadLevel(TargetLevel);
			}
		}
	}
	
	public void SwitchLevel(string level){
		StartCoroutine(DoSwitchLevel(level));
	}
	IEnumerator DoSwitchLevel(string level){
		PhotonNetwork.Disconnect();
		// Polls once per frame until PhotonNetwork reports disconnected, so the level load never
		// runs while still connected.
		while(PhotonNetwork.connected){
			yield return null;
		}
		
		Application.LoadLevel(level);
	}
}
