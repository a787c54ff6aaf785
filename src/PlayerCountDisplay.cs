/*
 * Every frame, on the owner's copy of the parent player, shows the number of objects tagged
 * joueurPrincipalé and, when grenades is set, the parent WeaponController's grenade count; other
 * copies show nothing.
 */
using UnityEngine;

public class PlayerCountDisplay : MonoBehaviour {

	public int killstot=0;
    public bool grenades=true;
	// Use this for initialization
	void Start () {
		killstot = 0;
	}
	
	// Update is called once per frame
	void Update () {
		PhotonView recupereUser = gameObject.transform.parent.gameObject.GetComponent<PhotonView>();
		
        if (recupereUser.isMine)
        {
            if (grenades == true)
            {
                // FindGameObjectsWithTag rescans the scene every frame, so the player count stays
                // current.
                GetComponent<TextMesh>().text = "Joueurs : " + GameObject.FindGameObjectsWithTag("joueurPrincipalé").Length.ToString() + " Grenades : " + this.gameObject.transform.parent.gameObject.GetComponent<WeaponController>().grenade.ToString();
            }else{
				GetComponent<TextMesh>().text = "Joueurs : " + GameObject.FindGameObjectsWithTag("joueurPrincipalé").Length.ToString();
            }
        }else{
		    GetComponent<TextMesh>().text = "";
		}
	}
}
