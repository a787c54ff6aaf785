/*
 * Swaps a 3D button's material between normal, hover and pressed states from mouse events. On
 * release it plays its sound and asks the CameSceneChange on the object named "ChargeScene" to
 * fade out to the scene in scene.
 */
using UnityEngine;

public class GameUIButton : MonoBehaviour {

	public Material NormalMat;
	public Material ClickMat;
	public Material PRESELECTION;

	private bool click;
	private bool hover;

	public string scene = string.Empty;

	void Start () 
	{
		click = false;
		GetComponent<Renderer>().material = NormalMat;
	}

	/// <summary>
	/// While click is true the pressed material wins over hover.
	/// </summary>
	void Update () 
	{
		if(click == false)
		{
			if(hover == true)
			{
				GetComponent<Renderer>().material = PRESELECTION;
			}
			else
			{
				GetComponent<Renderer>().material = NormalMat;
			}
		}
		else
		{
			GetComponent<Renderer>().material = ClickMat;
		}
	}

	void OnMouseDown()
	{
		click = true;
	}

	void OnMouseOver()
	{
		hover = true;
	}

	void OnMouseExit()
	{
		hover = false;
	}

	void OnMouseUp()
	{
		click = false;

		AudioSource audio = GetComponent<AudioSource>();
		audio.Play();

		GameObject.Find ("ChargeScene").GetComponent<CameSceneChange>().sceneCH(scene);
	}
}
