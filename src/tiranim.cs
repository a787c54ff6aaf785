/*
 * On every frame the parent WeaponController's tirer is set, restarts the aktir animation from its
 * start unless nonanim is set, and replays this object's AudioSource.
 */
using UnityEngine;

public class tiranim : MonoBehaviour
{
	public Animator anim;
	public bool nonanim = false;
    public float tempTir = 1;
	
	// Use this for initialization
	void Start ()
    {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (gameObject.transform.parent.gameObject.GetComponent<WeaponController>().tirer)
        {
			if (nonanim == false)
			{
				anim.Play("aktir", -1, 0f);
			}
            AudioSource audio1 = GetComponent<AudioSource>();
            audio1.Play();

        }
	}
}
