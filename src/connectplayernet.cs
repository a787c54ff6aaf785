/*
 * Sets up a networked player on spawn by ownership. The owner's copy enables its camera, audio
 * listener, flare layer and controller, turns off gravity, and hides the waiting camera
 * "camattent" and the spectator object. Other clients' copies disable those parts, use gravity,
 * and show the spectator object unless attend is set. The first-person controller runs only on the
 * owner's copy and only when attend is false.
 */
using UnityEngine;

public class connectplayernet : MonoBehaviour
{

	public Camera PlayerCamera;
	public AudioListener PlayerAudioListener;
	public FlareLayer PlayerFlareLayer;
	public CharacterController PlayerController;

	public GameObject AttentCamera;
	public Rigidbody PlayerRigidbody;
	public GameObject SpectatorObject;

	public bool attend;

	void Start ()
	{
		PhotonView photonview = GetComponent<PhotonView>();

		AttentCamera = GameObject.Find ("camattent");

		if(photonview.isMine == true)
		{
			PlayerCamera.enabled = true;
			PlayerAudioListener.enabled = true;
			PlayerFlareLayer.enabled = true;
			PlayerController.enabled = true;
			PlayerRigidbody.useGravity = false;
			AttentCamera.SetActive(false);
			SpectatorObject.SetActive (false);

			if(attend == false)
			{
				GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = true;
			}
			else
			{
				GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
			}
		}
		
		if(photonview.isMine == false)
		{
			PlayerCamera.enabled = false;
			PlayerAudioListener.enabled = false;
			PlayerFlareLayer.enabled = false;
			PlayerController.enabled = false;
			PlayerRigidbody.useGravity = true;

			if(attend == false)
			{
				SpectatorObject.SetActive (true);
			}
			else{
				SpectatorObject.SetActive (false);
			}

			GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;
		}
	}
}
