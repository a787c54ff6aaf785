/*
 * Watches the quality dropdown each frame and, when its value changes, saves it under "qualite"
 * and applies a quality level.
 */
using UnityEngine;
using UnityEngine.UI;

public class valuecinq : MonoBehaviour
{
    public Dropdown drop;
    public int choix;
    public int staticChoix;

    // Use this for initialization
    void Start()
    {
        choix = 0;
        staticChoix = 0;
    }
    // Update is called once per frame
    void Update()
    {
        choix = drop.value;
      
        // staticChoix holds last frame's value and starts at 0, so a selection of 0 on the first
        // frame is never applied.
        if(choix != staticChoix)
        {

				Debug.Log(choix);

				PlayerPrefs.SetInt("qualite", choix);

                // Dropdown choices 0, 1, 2 and 3 map to quality levels 0, 2, 3 and 5; any other
                // value is saved but changes no level.
                if (choix == 0)
                {
                    QualitySettings.SetQualityLevel(0);
                }
                if (choix == 1)
                {
                    QualitySettings.SetQualityLevel(2);
                }
                if (choix == 2)
                {
                    QualitySettings.SetQualityLevel(3);
                }
                if (choix == 3)
                {
                    QualitySettings.SetQualityLevel(5);
                }

        }
        
        staticChoix = choix;
    }
}
