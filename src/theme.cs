using UnityEngine;
using UnityEngine.UI;

public class theme : MonoBehaviour
{
	public GameObject fonce;
	public GameObject claire;

	public int ThemeIndex;

	// Use this for initialization
	void Start()
	{

	}
	
	
	// Update is called once per frame
	void Update()
	{
		// Polled every frame. A missing key reads 0, which selects fonce. Values other than 0 or 1
		// leave both objects as they are.
		ThemeIndex = PlayerPrefs.GetInt("theme2");

		if(ThemeIndex == 0)
		{
			fonce.SetActive(true);
			claire.SetActive(false);
		}
		if(ThemeIndex == 1)
		{
			fonce.SetActive(false);
			claire.SetActive(true);
		}
	}
}
