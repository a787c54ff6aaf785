/*
 * On its first frame starts loading scene after a two-second wait, then pulses the loading text's
 * alpha and fills slid1 with load progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class chargescene : MonoBehaviour {
	
	private bool loadScene = false;

	[SerializeField]
	private string scene;

	[SerializeField]
	private TextMesh loadingText;
	
	public Slider slid1;
	
	void Update () {
		
		if (loadScene == false) 
		{
			loadScene = true;
			loadingText.text = "Chargement...";
			StartCoroutine(LoadNewScene());
			
		}
		
		if(loadScene == true)
		{
			loadingText.color = new Color(loadingText.color.r, loadingText.color.g, loadingText.color.b, Mathf.PingPong(Time.time, 1));
		}
		
	}
	
	IEnumerator LoadNewScene() {
		
		yield return new WaitForSeconds(2);
		
		AsyncOperation operation = SceneManager.LoadSceneAsync(scene);
		
		while(!operation.isDone)
		{
			// Loading reports progress up to 0.9 before activation, so dividing by 0.9 maps that
			// to a full bar; a progress of 0.45 shows 0.5.
			float progression = Mathf.Clamp01(operation.progress / 0.9f);
			
			slid1.value = progression;
			
			Debug.Log(progression);
			
			yield return null;
		}
	}
	
}
