/*
 * Keeps this object alive across scene loads from its first frame on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class dontdestroy : MonoBehaviour
{

	void Start ()
	{
		DontDestroyOnLoad (transform.gameObject);
	}
}
