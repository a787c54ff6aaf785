/*
 * On Awake, destroys the scene object named SceneName, "theme1" by default.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class destroy : MonoBehaviour
{
	public string  SceneName = "theme1";

	void Awake ()
	{
        Destroy(GameObject.Find(SceneName));
	}
}
