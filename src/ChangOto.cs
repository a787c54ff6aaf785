using UnityEngine;

public class ChangOto : MonoBehaviour {

	private float temp;
	public float tempAh;

	public string sceneLoad;

	private int verou;

	// Use this for initialization
	void Start () {
		temp = 0;

		verou = 0;
	}
	
	// Update is called once per frame
	void Update () {

		temp = temp + Time.deltaTime;

		// Asks for the scene change once, after tempAh seconds. verou blocks repeat requests. This
		// needs an object named "ChargeScene" that has CameSceneChange.
		if(temp > tempAh)
		{
			if(verou == 0)
			{
				GameObject.Find ("ChargeScene").GetComponent<CameSceneChange>().sceneCH(sceneLoad);

				verou = 1;
			}
		}
	}
}
