using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;

public class number : MonoBehaviour
{
	private float clock;
	private float clock2;

    public float decompte = 20;

	private bool switching;

	void Start ()
	{
		clock = 0;

        // Counts down from decompte for display. Rounding means 19.6 shows "20".
        clock2 = decompte;
	}
	
	void Update () 
	{
		clock = clock + Time.deltaTime;

		clock2 = clock2 - Time.deltaTime;

		// Once decompte seconds have passed, disconnects and loads "JeuCharg", once.
		if(clock > decompte && switching == false)
		{
			switching = true;
			SwitchLevel("JeuCharg");
		}

		
		// Requires a PhotonView on the parent. Only its owner sees the text, which counts the
		// objects tagged "joueurAtt".
		if(gameObject.transform.parent.gameObject.GetComponent<PhotonView>().isMine == true)
		{
			GetComponent<TextMesh>().text = GameObject.FindGameObjectsWithTag("joueurAtt").Length + " joueurs en attente. " + "\n La partie commence dans " + Mathf.RoundToInt(clock2).ToString () + " secondes.";
		}
		else
		{
			GetComponent<TextMesh>().text = string.Empty;
		}
	}

	public void SwitchLevel(string level) {
		StartCoroutine(DoSwitchLevel(level));
		
	}
	
	// note: we are using a coroutine here because "PhotonNetwork.Disconnect()" is asynchronous.
	// in other words, Unity will wait until we're really disonnected, which can come at least
	// one frame later.
	IEnumerator DoSwitchLevel(string level) {
		PhotonNetwork.Disconnect();
		while (PhotonNetwork.connected) {
			yield return null;
		}
		
		Application.LoadLevel(level);
	}
}
