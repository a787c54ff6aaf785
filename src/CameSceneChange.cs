/*
 * Fades a black overlay on this object's renderer: it fades from opaque to clear over one second
 * at start, then sits in phase 1 doing nothing. When sceneCH is called it fades back to opaque
 * over one second and then loads the named scene.
 */
using UnityEngine;

public class CameSceneChange : MonoBehaviour
{
	private int phase; //0 = noir 1 = release 2 = go scene
	private float moment;
	private float alpha;

	public string sceneN = string.Empty;

	// Use this for initialization
	void Start()
	{
		phase = 0;
		moment = 0;
	}
	
	
	// Update is called once per frame
	void Update()
	{
		if(phase == 0)
		{
			moment = moment + Time.deltaTime;

			if(moment > 1)
			{
				moment = 1;
			}

			// alpha is 1 minus moment, so at moment 0.25 the overlay is 0.75 opaque.
			alpha = -(moment - 1);

			gameObject.GetComponent<Renderer>().material.color = new Color(0, 0, 0, alpha);

			if(moment == 1)
			{
				phase = 1;
			}
		}

		if(phase == 2)
		{
			moment = moment + Time.deltaTime;

			if(moment > 1)
			{
				moment = 1;
			}

			alpha = moment;

			gameObject.GetComponent<Renderer>().material.color = new Color(0, 0, 0, alpha);
			
			if(moment == 1)
			{
				Application.LoadLevel (sceneN);
			}
		}
	}

	public void sceneCH(string niScene)
	{
		moment = 0;
		phase = 2;

		sceneN = niScene;
	}
}
