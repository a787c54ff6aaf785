/*
 * Each frame shows or hides obj to match netGest's networkViewBool flag.
 */
using UnityEngine;

public class desactivenetworkview : MonoBehaviour {

    public WeaponController netGest;

    public GameObject obj;

	void Update ()
    {
        obj.SetActive(netGest.networkViewBool);
	}
}
