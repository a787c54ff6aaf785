/*
 * Reads the saved "qualite" level at start, and each frame sets the camera's far clip to 400 and
 * turns on height fog with fixed density and height.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class cmrquality : MonoBehaviour {

	public int QualityLevel;

	public Camera TargetCamera;

	public GlobalFog GlobalFogEffect;

	public GameObject hand;

	void Start () 
	{
		QualityLevel = PlayerPrefs.GetInt("qualite");
	}
	
	void Update () 
	{
		TargetCamera.farClipPlane = 400;
		GlobalFogEffect.heightDensity = 0.001f;
		GlobalFogEffect.height = 0;
		GlobalFogEffect.enabled = true;
	}
}
