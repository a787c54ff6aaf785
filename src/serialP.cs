/*
 * Carries per-player state through transform.localScale. The owned copy packs the weapon's val,
 * pistoletType+1 and a moving flag into x, y and z. Every other copy unpacks them into a detect
 * component, a WeaponController and an Animator. Example: val 1001, type 3 and moving give scale
 * (1001, 4, 2).
 */
using UnityEngine;

public class serialP : MonoBehaviour {
	
	public float serial1;
	public float serial2;
	public GameObject PlayerWeapon;
	public GameObject serialTrans;
	public GameObject monFPS;
	public bool nviwe = false;
	public int test1 = 0;
	public float temp1 = 0;
	public bool jevraietplus = false;
    public int tempDeplacement = 1;
    public Animator animationAUN;
    // Use this for initialization
    void Start () {
		PhotonView recupereUser = GetComponent<PhotonView>();
		nviwe = recupereUser.isMine;
	}
	
	// Update is called once per frame
	void Update () {
		test1 = PlayerWeapon.GetComponent<WeaponController>().val;
		if (jevraietplus)
		{
			serialTrans = GameObject.Find("fpsJEU(Clone)");
		}else{
			serialTrans = GameObject.Find("fpsJEU2(Clone)");
		}
		if (nviwe == true)
		{
            if (PlayerWeapon.GetComponent<WeaponController>().deplacementObj)
            {
                tempDeplacement = 2;
            }else{
                tempDeplacement = 1;
            }
            transform.localScale = new Vector3(test1,PlayerWeapon.GetComponent<WeaponController>().pistoletType+1, tempDeplacement);
		}else{
			serial1 = transform.localScale.x;
			serial2 = transform.localScale.y;
            serial2 = serial2 - 1;
		    // z is 2 only while the owner moves, and that is what enables the animation.
		    if (transform.localScale.z == 2)
		    {
		        animationAUN.enabled = true;   
            }else{
                animationAUN.enabled = false;
		    }
			if (serial1 != 0)
			{
				serialTrans.GetComponent<detect>().seria = serial1;
			}
			// This is checked besides the nonzero case so that a drop back to 0 is still forwarded
			// once.
			if (serial1 != temp1)
			{
				serialTrans.GetComponent<detect>().seria = serial1;
			}
			monFPS.GetComponent<WeaponController>().pistoletType = Mathf.RoundToInt(serial2);
			temp1 = serial1;
		}
	}
}
