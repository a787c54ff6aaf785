using UnityEngine;
using UnityEngine.UI;

public class AudioMusAPLY : MonoBehaviour
{
	public AudioSource m_MyAudioSource;
	public bool constantApplication;
	public string nomDuCham;

	// Use this for initialization
	void Start()
	{
		// When off, the saved volume is applied once. When on, it is re-read every frame, so
		// changes saved elsewhere take effect at once. A missing key gives 0.
		if(constantApplication == false)
		{
			m_MyAudioSource.volume = PlayerPrefs.GetFloat(nomDuCham);
		}
	}
	
	
	// Update is called once per frame
	void Update()
	{
		if(constantApplication == true)
		{
			m_MyAudioSource.volume = PlayerPrefs.GetFloat(nomDuCham);
		}
	}
}
