using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using PhotonHashtable = ExitGames.Client.Photon.Hashtable;

public class detect : MonoBehaviour
{
	public float seria;
	public int serialzization;
	public int vie;
	public bool touchermoi;

	public GameObject viemoi;

	public viescriptobj vieact;

	public bool modes;

	public string sceneLoadMort = "mort";

	/// <summary>
	/// Health starts at 100. This requires an object named "MANAGER" that has viescriptobj.
	/// </summary>
	void Start()
	{
		vie = 100;

		viemoi = GameObject.Find ("MANAGER");

		vieact = viemoi.GetComponent<viescriptobj> ();
	}
	
	void OnTriggerEnter(Collider other)
	{
		Debug.Log (other.gameObject.name);

		// A remote player's copy ignores explosions: only the owner's player dies.
		if(GetComponent<PhotonView>().isMine == false)
		{
			return;
		}

		// Touching an explosion, whether a scene copy or a spawned clone, ends play at once,
		// whatever the health.
		if(other.gameObject.name == "explode")
		{
			Debug.Log ("Vous êtes mort");

			SwitchLevel(sceneLoadMort);
		}
		
		if(other.gameObject.name == "explode(Clone)")
		{
			Debug.Log ("Vous êtes mort");

			SwitchLevel(sceneLoadMort);
		}
	}
	
	void Update () 
	{
        // In the scene "modejeu1", death loads "mortnonoff" instead.
        if(SceneManager.GetActiveScene().name == "modejeu1")
        {
            sceneLoadMort = "mortnonoff";
        }

		// Health is capped at 100.
		if(vie > 100)
		{
			vie = 100;
		}
		
		PhotonView photonview = GetComponent<PhotonView>();

		if(photonview.isMine == true)
		{
			// When the rounded seria equals this view's ID, the player loses 30 health once.
			// touchermoi blocks repeats until seria changes. From 100, health goes to 70, 40, 10,
			// and the fourth hit reaches −20, which is death.
			serialzization = Mathf.RoundToInt(seria);
			
			if(GetComponent<PhotonView>().viewID == serialzization)
			{
				if(touchermoi == false)
				{
					touchermoi = true;
					
					vie = vie - 30;
					if(vie < 1)
					{
						Debug.Log ("Vous êtes mort");
						
						SwitchLevel(sceneLoadMort);
					}
				}
			}

			if(GetComponent<PhotonView>().viewID != serialzization)
			{
				touchermoi = false;
			}

			// Only the owner pushes its health to the manager.
			vieact.vie = vie;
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
