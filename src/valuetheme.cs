/*
 * Saves the theme dropdown's value under "theme2" on its first frame and again whenever it
 * changes; theme reads that key to switch panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class valuetheme : MonoBehaviour
{
	public Dropdown drop;
	public int choix;
	public int staticChoix;

	public int privateyou;

	// Use this for initialization
	void Start()
	{
		choix = 0;
		staticChoix = 0;
		privateyou = 0;
	}
	// Update is called once per frame
	void Update()
	{
		choix = drop.value;

		// privateyou makes this first save happen only once.
		if(privateyou == 0)
		{
			privateyou = 1;
			choix = drop.value;
			PlayerPrefs.SetInt("theme2", choix);
		}

		if(choix != staticChoix)
		{
			
			Debug.Log(choix);
			
			choix = drop.value;
			
			PlayerPrefs.SetInt("theme2", choix);

		}
		
		staticChoix = choix;
	}
}
