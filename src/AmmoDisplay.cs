/*
 * Shows the parent WeaponController's balles, latetatoto and a hit count, but only on the owner's
 * copy of the parent player; other copies get blank text.
 */
using UnityEngine;

public class AmmoDisplay : MonoBehaviour {

	/// <summary>
	/// Raised by WeaponController on each new hit.
	/// </summary>
	public int killstot=0;
	// Use this for initialization
	void Start () {
		killstot = 0;
	}
	
	// Update is called once per frame
	void Update () {
		PhotonView recupereUser = gameObject.transform.parent.gameObject.GetComponent<PhotonView>();
		
        if (recupereUser.isMine)
        {
		    GetComponent<TextMesh>().text = "Balles : "+this.gameObject.transform.parent.gameObject.GetComponent<WeaponController>().balles.ToString()+", Chargeur : "+this.gameObject.transform.parent.gameObject.GetComponent<WeaponController>().latetatoto+" Touche : "+killstot+".";
        }else{
		    GetComponent<TextMesh>().text = "";
		}
	}
}
